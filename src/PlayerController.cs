/*
 * Drives first-person movement through the CharacterController each frame: Left Control toggles
 * crouching, Shift+W sprints when the HealthSystem allows it, and the player walks otherwise, with
 * gravity and jumping on top. Horizontal motion and vertical velocity are applied in two separate
 * Move calls. Footstep audio on AudioManager source 2 starts and stops with the WASD keys, and its
 * pitch follows the current gait.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public Transform jumpCollider;

    private float speed = 4f;
    private float gravity = -15f;
    private float groundDistance = 0.4f;

    public LayerMask groundObjects;

    private CharacterController controller;
    private Vector3 velocity;

    private bool grounded;

    private bool crouching;

    public AudioManager audioManager;

    public HealthSystem healthSystem;

    private void Start()
    {
        controller = GetComponent<CharacterController>();
        crouching = false;
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown fires once per press, so crouching is a toggle rather than a hold.
        if (Input.GetKeyDown(KeyCode.LeftControl))
        {
            if (crouching)
                crouching = false;
            else
                crouching = true;
        }
        // Crouching takes priority over sprinting and sets height 1, speed 1 and pitch 1.
        // Sprinting gives speed 4 and pitch 2, and walking gives speed 2 and pitch 1.25.
        if (crouching)
        {
            controller.height = 1.0f;
            speed = 1f;
            audioManager.ChangePitch(2, 1f);
        }
        else if (Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.W) && healthSystem.canSprint)
        {
            controller.height = 2.0f;
            speed = 4f;
            audioManager.ChangePitch(2, 2.0f);
        }
        else
        {
            controller.height = 2.0f;
            speed = 2f;
            audioManager.ChangePitch(2, 1.25f);
        }

        grounded = Physics.CheckSphere(jumpCollider.position, groundDistance, groundObjects);

        // Resetting to -2 rather than 0 keeps a small downward push, so the controller stays
        // pressed to the ground. This is also where the slope and step limits go back from their
        // jump values.
        if(grounded && velocity.y < 0)
        {
            controller.slopeLimit = 45f;
            controller.stepOffset = .5f;
            velocity.y = -2f;
        }

        float x = Input.GetAxisRaw("Horizontal");
        float z = Input.GetAxisRaw("Vertical");

        // transform.right is red
        // transform.forward is blue

        // need to make sure vector is in the right-hand of player at all times, and not geometrically going in one direction
        Vector3 move = Vector3.Normalize(transform.right * x + transform.forward * z);
        controller.Move(move * speed * Time.deltaTime); // transofmr.right/forward is local

        //audio
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D))
        {
            if (!audioManager.sources[2].isPlaying)
                audioManager.PlaySound(2);
        }
        else
            audioManager.StopSound(2);


        if (Input.GetButtonDown("Jump") && grounded && !crouching)
        {
            controller.slopeLimit = 100f;
            controller.stepOffset = .01f;
            // From v² = 2·h·|g| with h = 0.8, the take-off speed is sqrt(-1.6 × -15) = sqrt(24),
            // about 4.9 units per second. The raised slope limit and tiny step offset stay in
            // place until the next grounded frame resets them.
            velocity.y = Mathf.Sqrt(-1.6f * gravity);
        }

        // Gravity is added to velocity once per frame, and the Move below multiplies by deltaTime
        // again, which turns acceleration into distance.
        velocity.y += gravity * Time.deltaTime;

        controller.Move(velocity * Time.deltaTime);

        // Hitting a ceiling replaces any upward velocity with a small downward one, so the jump
        // stops rising.
        if ((controller.collisionFlags & CollisionFlags.Above) != 0)
            velocity.y = -2f;
    }
}
