/*
 * Tracks which weapon the player holds and maps keys to it: H holsters the fire extinguisher and 1
 * brings it out. Both work by toggling the child named Fire Extinguisher through the Weapons
 * component on the same object. The type starts as None, and TargetingSystem sets it to
 * FireExtinguisher on pickup.
 */
using UnityEngine;

public class Weapon : MonoBehaviour {
    public enum WeaponType
    {
        None = 0, FireExtinguisher = 1
    }

    public WeaponType weaponType;

    public bool hasFireExtinguisher = false;

    // Use this for initialization
    void Awake () {
        weaponType = WeaponType.None;
    }

    // Update is called once per frame
    void Update () {
        KeepTrackOfWeapon();
        SwitchWeapons();
	}

    void KeepTrackOfWeapon()
    {
        switch (weaponType)
        {
            case WeaponType.None:
                break;
            case WeaponType.FireExtinguisher:
                if (Input.GetKeyUp(KeyCode.H)) // weapon is not being held
                    HolsterFireExtinguisher();
                // SwitchWeapons also handles key 1, so one press can call Activate twice;
                // SetActive(true) twice has the same effect as once.
                if (Input.GetKeyUp(KeyCode.Alpha1))
                    ActivateFireExtinguisher();
                break;
        }
    }
    //gameobject weapon
    void HolsterFireExtinguisher()
    {
        gameObject.GetComponent<Weapons>().HolsterWeapon(transform.Find("Fire Extinguisher").gameObject);
    }

    void ActivateFireExtinguisher()
    {
        gameObject.GetComponent<Weapons>().Activate(transform.Find("Fire Extinguisher").gameObject);
    }
    void SwitchWeapons()
    {
        if (Input.GetKeyUp(KeyCode.Alpha1) && hasFireExtinguisher)
            ActivateFireExtinguisher();
    }
}
