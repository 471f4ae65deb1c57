using UnityEngine;
using UnityEngine.Experimental.VFX;

public class FireExtinguisher : MonoBehaviour
{
    public Camera playerCamera;
    float mouseSensitivity = 150f;

    [SerializeField]
    private float cameraZoomValue;

    Vector3 defaultPosition;
    Quaternion defaultRotation;
    public bool isGasBeingSprayed;
    public float maxRotation = 0;

    //Reference to the AudioManger of the player
    public AudioManager audioManager;
    public GameObject crosshair;

    private void Awake()
    {
        TrackAllFireExtinguishers();


        // Set the default Zoom Value if not set by the developer
        if (cameraZoomValue == 0)
        {
            Debug.LogWarning("Camera Zoom Value not supported..... Setting value to default value");
            cameraZoomValue = 30;
        }
    }
    void Start()
    {
        //Camera
        playerCamera = transform.parent.parent.Find("Main Camera").GetComponent<Camera>();
        //child game object for extinguisher spray
        defaultPosition = transform.GetChild(0).position;

        defaultRotation = transform.GetChild(0).rotation;
    }

    // Update is called once per frame
    void Update()
    {
        Target();
        FireExtinguisherRotation();
    }

    public void FireExtinguisherRotation()
    {
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

        maxRotation -= mouseY;
        maxRotation = Mathf.Clamp(maxRotation, -90f, 80);

        if (mouseY > 0 || mouseY < 0)
        {
            if (maxRotation == -90f || maxRotation == 80f)
            {
                transform.Rotate(new Vector3(0f, 0f, (mouseY * 0)));
                return;
            }
            
            transform.Rotate(new Vector3(0f, 0f, mouseY));
        }
    }

    //Fire extinguishers can either be in the Weapons or Pickups folder 
    private void TrackAllFireExtinguishers()
    {
        //Handles the fire extinguishers that can be picked up
        if (transform.parent == null || transform.parent.name == "Pickups")
        {
            DeactivateHalo();
            Destroy(this);
            Destroy(transform.GetChild(0).gameObject);
        }

        //Handles the fire extinguishers that can be carried
        else if (transform.parent.name == "Weapons" || transform.parent.CompareTag("Weapons"))
        {
            transform.GetChild(0).GetComponent<VisualEffect>().Stop();
            DestroyHalo();
            this.gameObject.tag = "Weapon";
            Destroy(GetComponent<Pickup>());


            if (isActiveAndEnabled == false)
            {
                enabled = true;
            }
            return;
        }
    }

    //Deactivates the halo of pickups when they turn into carrying pick ups
    private void DeactivateHalo()
    {
        ((Behaviour)gameObject.GetComponent("Halo")).enabled = false;
    }

    //Demonstrates the pickups are being used not just carried
    private void DestroyHalo()
    {
        //Destroys the actual component of the halo 
        Destroy(gameObject.GetComponent("Halo"));
    }

    private void Target()
    {
        if (Input.GetMouseButton(1))
        {
            ChangeCrosshair();
            ZoomCam(cameraZoomValue);
            if (Input.GetMouseButton(0))
            {
                SprayGas();
            }
            else
            {
                isGasBeingSprayed = false;
                audioManager.StopSound(1);
                transform.GetChild(0).GetComponent<BoxCollider>().enabled = false;
                transform.GetChild(0).GetComponent<BoxCollider>().size = new Vector3(0, 0, 0);
                transform.GetChild(0).GetComponent<VisualEffect>().Stop();
            }

        }
        else if (Input.GetMouseButton(0) && Time.timeScale > 0)
        {
            SprayGas();
            if (!audioManager.sources[1].isPlaying)
            {
                audioManager.PlaySound(1);
            }
        }
        else
        {
            isGasBeingSprayed = false;
            audioManager.StopSound(1);
            ChangeCrosshair();
            transform.GetChild(0).GetComponent<BoxCollider>().enabled = false;
            transform.GetChild(0).GetComponent<BoxCollider>().size = new Vector3(0, 0, 0);
            transform.GetChild(0).GetComponent<VisualEffect>().Stop();
            if(playerCamera.fieldOfView != 60)
            {
                ZoomCam(60f);
            }
        }
    }

    /// <summary>
    /// Activates the players camera to a certain
    /// zoom value
    /// </summary>
    /// <param name="zoom_value">Zoom Value</param>
    private void ZoomCam(float zoom_value)
    {
        playerCamera.fieldOfView = zoom_value;
    }

    private void SprayGas()
    {
        Debug.Log("Gas being sprayed");
        isGasBeingSprayed = true;
        transform.GetChild(0).GetComponent<VisualEffect>().Play();
        transform.GetChild(0).GetComponent<BoxCollider>().enabled = true;
        transform.GetChild(0).GetComponent<BoxCollider>().size = new Vector3(1.2f, 3, 1.2f);
    }

    void ChangeCrosshair()
    {
        crosshair.SetActive(Input.GetMouseButton(1));
    }
}
