/*
 * First-person look: mouse Y pitches this camera locally, clamped to ±90 degrees, while mouse X
 * yaws the player body, both scaled by frame time.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public Transform playerTransform;
    float mouseSensitivity = 150f;
    float xRot;
    // Start is called before the first frame update
    void Start()
    {
        // Resets the time scale to 1, which PauseManager leaves at 0 when a restart is chosen from
        // the pause menu.
        Time.timeScale = 1f;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

        xRot -= mouseY;
        xRot = Mathf.Clamp(xRot, -90f, 90f);
        transform.localRotation = Quaternion.Euler(xRot, 0, 0);
        playerTransform.Rotate(Vector3.up * mouseX);
    }
}
