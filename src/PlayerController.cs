/*
 * Jet actions: cycle the current weapon, fire it, and cycle the active camera.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public bool Active;
    public GameObject[] Cameras;
    int currentCamera;

    public void changeWeapon()
    {
        WeaponController weapon = GetComponent<WeaponController>();
        weapon.CurrentWeapon = (weapon.CurrentWeapon + 1) % weapon.WeaponLists.Length;
    }

    public void launchWeapon()
    {
        WeaponController weapon = GetComponent<WeaponController>();
        Weapon inHand = weapon.WeaponLists[weapon.CurrentWeapon];
        // A shot needs Active and ammo; the shot that empties the weapon sets ReloadingProcess to
        // 1 for WeaponController.Update to count down.
        if (!Active || inHand.Ammo <= 0)
            return;
        inHand.Ammo--;
        if (inHand.Ammo == 0)
            inHand.ReloadingProcess = 1;
    }

    public void changeCamera()
    {
        // Hides the current camera and shows the next; with two cameras, the index goes 0, 1, 0.
        Cameras[currentCamera].SetActive(false);
        currentCamera = (currentCamera + 1) % Cameras.Length;
        Cameras[currentCamera].SetActive(true);
    }
}
