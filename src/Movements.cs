/*
 * Moves the player's rigidbody from held keys at every physics step. Left and right set horizontal
 * speed, and up jumps only when the GroundCheck object reports ground. The animator's isWalking
 * flag and the sprite's facing follow the movement.
 */
using UnityEngine;

public class Movements : MonoBehaviour
{
    private float xSpeed = 2f;
    private float ySpeed = 5;
    Rigidbody2D rb;
    public GameObject groundCheck;
    private Animator animator;
    private SpriteRenderer spriteRenderer;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void FixedUpdate()
    {
        Move();
    }

    public void Move()
    {
        if (Input.GetKey(Controls.right))
        {
            // Keeps the vertical velocity so walking doesn't cancel a jump or fall; holding right
            // gives an x speed of 2.
            rb.velocity = new Vector3(xSpeed, rb.velocity.y, 0);
            animator.SetBool("isWalking", true);
            spriteRenderer.flipX = false;
        }
        else if (Input.GetKey(Controls.left))
        {
            rb.velocity = new Vector3(-xSpeed, rb.velocity.y, 0);
            animator.SetBool("isWalking", true);
            // flipX true makes the sprite face left.
            spriteRenderer.flipX = true;
        }
        else
        {
            // With no horizontal key held, horizontal motion stops at once.
            rb.velocity = new Vector3(0, rb.velocity.y, 0);
            animator.SetBool("isWalking", false);
        }

        if (Input.GetKey(Controls.up))
        {
            if (groundCheck.GetComponent<GroundCheck>().isGrounded)
            {
                // Sets the vertical speed to 5 rather than adding to it, so the jump is the same
                // whatever the current fall speed.
                rb.velocity = new Vector3(rb.velocity.x, ySpeed, 0);
            }
        }

        // While airborne, walking is switched off even if a direction key set it true above.
        if (!groundCheck.GetComponent<GroundCheck>().isGrounded)
        {
            animator.SetBool("isWalking", false);
        }
        

    }

}
