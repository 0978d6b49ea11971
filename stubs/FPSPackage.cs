// Stand-in for the first-person controller package the game is built on (Realistic FPS Prefab): only the
// members the project, the example and the tests call, written from those callers. A weapon fires one
// round of its clip a shot and, once the clip is empty, reloads from its reserve by itself.
using System;
using System.Collections;
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100;
    public float maximumHitPoints = 100;
}

public class FPSRigidBodyWalker : MonoBehaviour
{
    public float inputY;
}

public class SmoothMouseLook : MonoBehaviour
{
    public static float rotationX;
    public static float rotationY;
    public static bool newValue;
}

public class CameraKick : MonoBehaviour
{
    public static bool playerIsDead;
    public static bool fireRectDisable;
}

public class PlayerWeapons : MonoBehaviour
{
    public GameObject[] weaponOrder;
    public int childNum;

    public IEnumerator SelectWeapon(int index)
    {
        if (weaponOrder[index].GetComponent<WeaponBehavior>().haveWeapon)
        {
            for (int i = 0; i < weaponOrder.Length; i++)
            {
                weaponOrder[i].SetActive(i == index);
            }
            childNum = index;
        }
        yield break;
    }
}

public class WeaponBehavior : MonoBehaviour
{
    public static bool noAmmo;
    public int ammo;
    public int bulletsLeft;
    public int bulletsPerClip;
    public float reloadTime = 1.5f;
    public bool haveWeapon;
    bool reloading;

    public bool Fire()
    {
        if (bulletsLeft == 0)
        {
            return false;
        }
        bulletsLeft--;
        return true;
    }

    void Update()
    {
        noAmmo = bulletsLeft == 0;
        if (noAmmo && ammo > 0 && !reloading)
        {
            reloading = true;
            Invoke("Reload", reloadTime);
        }
    }

    void Reload()
    {
        int loaded = Math.Min(bulletsPerClip - bulletsLeft, ammo);
        bulletsLeft += loaded;
        ammo -= loaded;
        reloading = false;
    }
}
