/*
 * Rolls this object around its local Z axis by vertical mouse motion, without any clamp, and logs
 * the resulting Z Euler angle whenever it moves.
 */
using UnityEngine;

public class LabTest : MonoBehaviour
{
    public Camera playerCamera;

    public float defaultPlayerCameraRotationX;
    public float playerCameraRotationX;
    float mouseSensitivity = 150f;
    float xRot;
    public Transform thisTransform;
    public float value;

    public Quaternion lowestRotation;
    public Quaternion highestRotation;
    void Start()
    {

    }
    private void Awake()
    {
        // This is the y component of the rotation quaternion, not an angle in degrees.
        value = transform.rotation.y;
        lowestRotation = Quaternion.Euler(0, 267.45f, 0);
        highestRotation = Quaternion.Euler(0, 267.45f, 0);
        // Awake runs before any Start, so this reads the camera as assigned in the Inspector, not
        // the one FireExtinguisher.Start looks up.
        playerCamera = GetComponent<FireExtinguisher>().playerCamera;
        defaultPlayerCameraRotationX = playerCamera.transform.localRotation.eulerAngles.x;
    }

    void Update()
    {
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

        if (mouseY > 0 || mouseY < 0)
        {
            transform.Rotate(new Vector3(0f, 0f, mouseY));
            Debug.Log(transform.rotation.eulerAngles.z);
        }
    }
}
