/*
 * Shows and hides a weapon object by switching its active state. The fireExtinguisher reference is
 * hidden at Start so it stays out of view before pickup.
 */
using UnityEngine;

public class Weapons : MonoBehaviour {

    public GameObject fireExtinguisher;

	// Use this for initialization
	void Start () {
        fireExtinguisher.SetActive(false);
    }
	
    public void Activate(GameObject game_object)
    {
        game_object.SetActive(true);
    }

    public void HolsterWeapon(GameObject game_object)
    {
        game_object.SetActive(false);
    }
}
