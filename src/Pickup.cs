using UnityEngine;

[RequireComponent(typeof(Collider))]
public class Pickup : MonoBehaviour
{
    //Default Implementation of how we 
    //handle making interactables pickups/interact
    //with the player. 
    public Interactible pickup;

    //Add other components that are needed. 
    public Behaviour halo;

    // Start is called before the first frame update
    void Start()
    {

    }

    // calls Setup() method.
    void Awake()
    {
        Setup();
    }

    void Setup()
    {
        halo = (Behaviour)gameObject.GetComponent("Halo");
        if (tag == "Interactable")
        { halo = (Behaviour)GetComponent("Halo"); }
        else
        {
            return;
        }

        //We set pickup and the player reference. 
        if (pickup.playerReference == null && pickup.isInteractable == false)
        {
            pickup = new Interactible();
            pickup.playerReference = GameObject.FindGameObjectWithTag("Player");
            pickup.isInteractable = true;
            pickup.interactionType = Interactible.InteractionType.Default;
        }
        else
        {
            pickup = new Interactible(pickup.isInteractable, pickup.playerReference, pickup.interactionType);
        }
    }

    void Collision(CharacterController character)
    {
        if (character.gameObject.tag == "Player")
        {
            pickup.Interact(character.gameObject, gameObject, pickup.isInteractable, pickup.interactionType);
        }
    }

    public void DeactivateHalo()
    {
        halo.enabled = false;
    }

    public void ActivateHalo()
    {
        halo.enabled = true;
    }
}
