/*
 * Holds the two on-screen prompts for interacting and holstering, hides both at startup, and
 * exposes show and hide methods that TargetingSystem calls.
 */
using UnityEngine;

public class PlayerHelper : MonoBehaviour
{
    public GameObject pressEToInteract;
    public GameObject pressHToHolster;
	void Awake ()
    {
        // If either reference is unassigned, both are replaced by scene lookups by exact name.
        // GameObject.Find only returns active objects, so the prompts must start active for this
        // lookup to work.
        if(pressEToInteract == null || pressHToHolster == null)
        {
            pressEToInteract = GameObject.Find("Press E To Interact");
            pressEToInteract.SetActive(false);
            pressHToHolster = GameObject.Find("Press H To Holster");
            pressHToHolster.SetActive(false);
        }
        else
        {
            pressEToInteract.SetActive(false);
            pressHToHolster.SetActive(false);
        }
	}

    public void PressENowToInteract()
    {
        pressEToInteract.SetActive(true);
    }

    public void DisableInteraction()
    {
        pressEToInteract.SetActive(false);
    }
    public void PressHToHolster()
    {
        pressHToHolster.SetActive(true);
    }
    public void DisableHToHolsterText()
    {
        pressHToHolster.SetActive(false);
    }
}
