/*
 * Turns mouse motion into an orbit camera: accumulated yaw and pitch rotate the Target pivot each
 * frame, and the camera looks at it, while the player body follows the yaw unless F is held.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public float RotationSpeed;
    public Transform Target, Player;
    private float mouseX, mouseY;

    // Use this for initialization
    void Start()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    void Update()
    {
        

        CameraControls();
    }

    
    private void CameraControls()
    {
        mouseX += Input.GetAxis("Mouse X") * RotationSpeed;
        mouseY -= Input.GetAxis("Mouse Y") * RotationSpeed;
        // Pitch accumulates inverted and stays between -10 and 30 degrees; yaw is unbounded.
        mouseY = Mathf.Clamp(mouseY, -10, 30);

        this.transform.LookAt(Target);

        if (Input.GetKey(KeyCode.F))
        {
            Target.rotation = Quaternion.Euler(mouseY, mouseX, 0); 
        }
        else
        {
            Target.rotation = Quaternion.Euler(mouseY, mouseX, 0);
            Player.rotation = Quaternion.Euler(0, mouseX, 0);
        }
    }
}
