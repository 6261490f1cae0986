/*
 * Moves the player with a CharacterController that it adds at Start. It turns to the camera's yaw,
 * walks on the vertical and horizontal axes, jumps and applies gravity. All of this happens only
 * while b is false; Cameras.mouseOn sets b true to freeze the player.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{

    public float playerSpeed = 2.0f;    
    public float jumpHeight = 1.0f;     
    public float gravityValue = -9.81f; 
    public bool b;

    private CharacterController controller;
    public GameObject Camera;

    private Vector3 playerVelocity;

    private bool groundedPlayer;

    private void Start()
    {
        controller = gameObject.AddComponent<CharacterController>();
    }

    void Update()
    {
        if (b == false)
        {
            transform.rotation = Quaternion.Euler(new Vector3(transform.eulerAngles.x, Camera.transform.eulerAngles.y, Camera.transform.eulerAngles.z));

            // Movement mechanics code block
            groundedPlayer = controller.isGrounded;

            // Clearing downward velocity on the ground stops gravity from piling up across frames
            // while grounded.
            if (groundedPlayer && playerVelocity.y < 0)
            {
                playerVelocity.y = 0f;
            }

            Vector3 move = Input.GetAxis("Vertical") * transform.forward;
            controller.Move(move * Time.deltaTime * playerSpeed);
            move = Input.GetAxis("Horizontal") * transform.right;
            controller.Move(move * Time.deltaTime * playerSpeed);

            // Only the horizontal input is checked here, so strafing turns the body to face the
            // strafe direction until the next frame sets rotation back to the camera yaw.
            if (move != Vector3.zero)
            {
                gameObject.transform.forward = move;
            }

            // Changes the height position of the player..
            if (Input.GetButtonDown("Jump") && groundedPlayer)
            {
                // Gives the initial jump speed; with jumpHeight 1 and gravity -9.81 this is
                // sqrt(29.43), about 5.42.
                playerVelocity.y += Mathf.Sqrt(jumpHeight * -3.0f * gravityValue);
            }

            playerVelocity.y += gravityValue * Time.deltaTime;
            controller.Move(playerVelocity * Time.deltaTime);
        }
    }
}
