/*
 * Each frame shows hurt image noOfPicDisplay and hides the other one, so the index must be 0 or 1.
 */
using UnityEngine;

public class switch_Hurt_img : MonoBehaviour
{
    public static int noOfPicDisplay;
    public GameObject[] hurtImages;

    void Update()
    {
        hurtImages[noOfPicDisplay].SetActive(true);
        hurtImages[1 - noOfPicDisplay].SetActive(false);
    }
}
