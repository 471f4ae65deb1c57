/*
 * Casts a ray each frame to find the fire extinguisher, highlighting it and showing the E prompt
 * while the player aims at it. Releasing E picks it up through PlayerCollision, sets the Weapon to
 * the fire extinguisher and shows the H prompt. The last object aimed at is remembered, so its
 * halo and the prompt can be cleared when the ray hits something else or nothing. Once the
 * extinguisher is held, a coroutine hides the H prompt after secondsToWait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TargetingSystem : MonoBehaviour {

    private Pickup pickup;
    [SerializeField] private float max_distance; // the maximum distance the ray is going to cast
    GameObject interactableObject;
    GameObject Player;
    [SerializeField] float secondsToWait;
    [SerializeField] Weapon playerWeapon;
 
	void Awake()
    {
        // Settings of zero or below fall back to 1 unit of distance and 2 seconds of delay.
        if(max_distance == 0 || max_distance < 0)
        {
            Debug.LogWarning("Distance value is not supported.....Fixing");
            max_distance = 1.0f;
        }
        pickup = new Pickup();
        Player = gameObject;
        if (secondsToWait == 0 || secondsToWait < 0)
            secondsToWait = 2.0f;      
    }

    private void Update()
    {
        Target();
    }

    void Target()
    {
        RaycastHit hit;
        // The ray starts at the Main Camera child's position but points along this object's
        // forward direction, not the camera's.
        if (Physics.Raycast(new Ray(transform.Find("Main Camera").position, transform.forward), out hit, max_distance))
        {
            if (hit.collider.tag == "Interactable")
            {
                switch(hit.collider.gameObject.name)
                {
                    // Only an Interactable named exactly Fire Extinguisher is handled. Any other
                    // Interactable just hides the E prompt and leaves any halo as it was.
                    case "Fire Extinguisher": // if we are hovering ONLY on the fire extinguisher object

                        interactableObject = hit.collider.gameObject;
                        interactableObject.GetComponent<Pickup>().ActivateHalo();
                        Player.GetComponent<PlayerHelper>().PressENowToInteract();

                        // GetKeyUp fires on release, once per press.
                        if(Input.GetKeyUp(KeyCode.E))
                        {
                            gameObject.GetComponent<PlayerCollision>().InteractWithObject(hit); //interacts with the object
                            Player.GetComponent<PlayerHelper>().DisableInteraction();

                            //weapons
                            playerWeapon.weaponType = Weapon.WeaponType.FireExtinguisher;
                            playerWeapon.hasFireExtinguisher = true;

                            Player.GetComponent<PlayerHelper>().PressHToHolster();
                        }
                        break;
                    default:
                        Player.GetComponent<PlayerHelper>().DisableInteraction();
                        break;
                }

            }
            else
            {
                // player is not looking at an interactable object
                if(interactableObject == null)
                    return;
                // Clears the halo of the last object aimed at. Until something has been aimed at,
                // the return above skips this and also skips HelpDisplayTutorial for that frame.
                interactableObject.GetComponent<Pickup>().DeactivateHalo();
                Player.GetComponent<PlayerHelper>().DisableInteraction();
            }
        }
        else
        {
            // player is not looking at an interactable object
            if (interactableObject == null)
                return;
            interactableObject.GetComponent<Pickup>().DeactivateHalo();
            Player.GetComponent<PlayerHelper>().DisableInteraction();
        }
        HelpDisplayTutorial();
    }

    public void HelpDisplayTutorial()
    {
        // This runs every frame once the extinguisher is held, so a new delayed coroutine starts
        // each frame. Each one hides the H prompt if it is still showing, and later ones find it
        // already hidden.
        if (playerWeapon.hasFireExtinguisher)
            StartCoroutine(TurnOffHolsterTextAfterFewSeconds()); 
    }

    IEnumerator TurnOffHolsterTextAfterFewSeconds()
    {
        // WaitForSeconds uses scaled time, so the delay stops while the quiz canvas holds
        // timeScale at 0.
        yield return new WaitForSeconds(secondsToWait);
        if (Player.GetComponent<PlayerHelper>().pressHToHolster.activeInHierarchy)
            Player.GetComponent<PlayerHelper>().DisableHToHolsterText();
    } 
}
