/*
 * Holds only a static flag shared between scripts; no behaviour.
 */
using UnityEngine;

public class GamesReturnSwitchCanvas : MonoBehaviour
{
    public static bool flag;
}
