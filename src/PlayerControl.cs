/*
 * Moves the player from the Horizontal and Vertical axes in physics steps, switches between normal
 * and running speed on Shift with W, drives the animator's walking, running and jumping flags, and
 * jumps by an upward force when a downward ray finds ground.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {

    public float Speed;
    public float NormalSpeed;
    public float RunningSpeed;
    public float JumpHeight;
    //jumping variables
    public float disToGround;

    private float _runSpeed;
    private Animator animator;
    private bool isRunning;
    private bool isGrounded;
    private bool isJumpPressed;

    //Controlling the roll function
    public float rollForward;
    public Rigidbody rb;

    // Use this for initialization
    void Start () {
        animator = GetComponent<Animator>();
        isRunning = false;
        // Overwritten on the first physics step by NormalSpeed or RunningSpeed.
        Speed = 3;
        rb = GetComponent<Rigidbody>();
        

    }
	
	void FixedUpdate () {
        PlayerMovement();
    }

    // Input is read once a frame, so the press is kept until the next physics step takes it.
    void Update () {
        if (Input.GetKeyDown("space"))
            isJumpPressed = true;
    }

    private void PlayerMovement()
    {
        float horizontalInput = Input.GetAxis("Horizontal");
        float forwardInput = Input.GetAxis("Vertical");

        // Normalising keeps diagonal input such as (1, 0, 1) from moving faster than straight
        // input; inside FixedUpdate, Time.deltaTime gives the fixed step length.
        Vector3 velocity = new Vector3(horizontalInput,0f, forwardInput) .normalized * Time.deltaTime;
        transform.Translate(velocity * Speed, Space.Self);

        if (forwardInput > 0)
        {
            animator.SetBool("WalkingFwBw", true);
        }
        else if (forwardInput < 0)
        {
            animator.SetBool("WalkingFwBw", true);
        }
        else
        {
            animator.SetBool("WalkingFwBw", false);
        }

        if (horizontalInput > 0)
        {
            animator.SetBool("WalkingRgLf", true);
        }
        else if (horizontalInput < 0)
        {
            animator.SetBool("WalkingRgLf", true);
        }
        else
        {
            animator.SetBool("WalkingRgLf", false);
        }

        // Running needs W held; Shift alone, or Shift with only S, A or D, keeps normal speed.
        if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.LeftShift))
        {
            animator.SetBool("isRunning", true);
            Speed = RunningSpeed;
        }
        else
        {
            animator.SetBool("isRunning", false);
            Speed = NormalSpeed;
        }

        //Jumping contoller using raycast
        Vector3 Down = transform.TransformDirection(Vector3.down);

        // Grounded means something lies within disToGround along the player's local down from its
        // pivot.
        if (Physics.Raycast(transform.position, Down, disToGround))
        {
            isGrounded = true;
        }
        else
        {
            isGrounded = false;
        }

        if (isJumpPressed && isGrounded)
        {
            Debug.Log("Yes, it's jumping");
            // AddForce defaults to ForceMode.Force, so JumpHeight acts as a force over one physics
            // step rather than as a height.
            GetComponent<Rigidbody>().AddForce(0, JumpHeight, 0);
            animator.SetBool("isJumping", true);
        }

        else
        {
            Debug.Log("No, it's not jumping");
           
            animator.SetBool("isJumping", false);
        }
        // Cleared every step, so one press jumps at most once, and a press made while airborne is
        // dropped.
        isJumpPressed = false;
    }
}
