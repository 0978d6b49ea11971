/*
 * When weapon_Change is set, clears it and searches forward from the drawn slot, wrapping around,
 * for the next weapon the player owns. It selects that weapon through the coroutine and shows its
 * sprite. With seven slots and childNum 2, it tries 3, 4, 5, 6, 0 and 1, and changes nothing if
 * none is owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class weapon_Img_chang : MonoBehaviour
{
    public static bool weapon_Change;
    public PlayerWeapons playerWeapon;
    public Sprite[] weaponSprites;

    void Update()
    {
        if (weapon_Change)
        {
            weapon_Change = false;
            for (int i = 1; i < playerWeapon.weaponOrder.Length; i++)
            {
                int next = (playerWeapon.childNum + i) % playerWeapon.weaponOrder.Length;
                if (playerWeapon.weaponOrder[next].GetComponent<WeaponBehavior>().haveWeapon)
                {
                    playerWeapon.StartCoroutine(playerWeapon.SelectWeapon(next));
                    GetComponent<Image>().sprite = weaponSprites[next];
                    break;
                }
            }
        }
    }
}
