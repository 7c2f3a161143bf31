/*
 * Per-weapon ammo and reload state, with a controller whose Update counts each running reload down
 * by deltaTime / ReloadTime and refills ammo to MaxAmmo when it reaches zero.
 */
using UnityEngine;

public class Weapon
{
    public int Ammo;
    public int MaxAmmo;
    public float ReloadTime;
    public float ReloadingProcess;
}

public class WeaponController : MonoBehaviour
{
    public Weapon[] WeaponLists;
    public int CurrentWeapon;

    void Update()
    {
        foreach (Weapon weapon in WeaponLists)
        {
            if (weapon.ReloadingProcess <= 0)
                continue;
            weapon.ReloadingProcess -= Time.deltaTime / weapon.ReloadTime;
            if (weapon.ReloadingProcess <= 0)
                weapon.Ammo = weapon.MaxAmmo;
        }
    }
}
