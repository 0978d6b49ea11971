/*
 * Holds only a static flag shared between scripts; no behaviour.
 */
using UnityEngine;

public class ZooZooo_StampSoundScript : MonoBehaviour
{
    public static bool isDoneZooZooo;
}
