using UnityEngine;

[System.Serializable]
public class Interactible
{
    public enum InteractionType
    { 
        None,
        Default,
        Pickup,
        Carry
    }

    [Tooltip("Can the player interact with this object")]
    public bool isInteractable;
    [Tooltip("reference to the Main Player")]
    public GameObject playerReference;
    public InteractionType interactionType;
    public Interactible instance;


    //Constructors
    public Interactible()
    {
        isInteractable = false;
        playerReference = null;
        instance = this;
        interactionType = InteractionType.None;
    }
    public Interactible(InteractionType interaction_type)
    {
        interactionType = interaction_type;
    }
    public Interactible(bool is_interactable, GameObject player_reference, InteractionType interaction_type)
    {
        isInteractable = is_interactable;
        playerReference = player_reference;
        interactionType = interaction_type;
    }

    //Functions 

    public void Interact(GameObject player, GameObject this_object, bool is_interactable, InteractionType interactionType)
    {
        //If it's not interactable we return
        if (is_interactable == false)
        { return; }

        switch (interactionType)
        {
            //We just have some nice little default check. 
            case InteractionType.None:
                Debug.LogWarning("No interaction type set for gameobject: " + this_object.name);
                return;

            //Just the default Interactible option. It just disables the game object.
            case InteractionType.Default:
                this_object.SetActive(false);
                break;

            //Destroys the selected gameobject and removes it from existance within the Scene.
            case InteractionType.Pickup:
                MonoBehaviour.Destroy(this_object);
                break;

            case InteractionType.Carry:
                //This is the Interaction Type we are using the most. 
                //Child 3 is being passed in, as it's the fire extinguisher this SHOULD always be.
                player.transform.GetChild(3).GetComponent<Weapons>().Activate(player.transform.GetChild(3).GetComponent<Weapons>().fireExtinguisher);
                //We destroy the base object, as we activated it in our weapon list. 
                MonoBehaviour.Destroy(this_object);
                break;


            default:
                break;
        }
    }
}
