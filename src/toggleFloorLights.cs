/*
 * Holds only a static flag shared between scripts; no behaviour.
 */
using UnityEngine;

public class toggleFloorLights : MonoBehaviour
{
    public static bool temp;
}
