using UnityEngine;

public class OpenDrawer : MonoBehaviour
{
    Animator anim;

    bool isOpeningDrawer;


    // Start is called before the first frame update
    void Start()
    {
        // get animation attached to the object
        anim = this.gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            isOpeningDrawer = !isOpeningDrawer;
            openTheDrawer(); 
        }
    }
    void openTheDrawer()
    {
        if (isOpeningDrawer == true)
        {
            anim.SetBool("IsOpening", true);
        }
        else
        {
            anim.SetBool("IsOpening", false);
        }
    }
}
