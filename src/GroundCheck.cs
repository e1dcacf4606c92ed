using UnityEngine;

public class GroundCheck : MonoBehaviour
{
    public bool isGrounded;

    private void OnTriggerStay2D(Collider2D collision)
    {
        // Stays grounded only while touching a collider on the "Platform" layer.
        isGrounded = collision != null && collision.gameObject.layer == LayerMask.NameToLayer("Platform");
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving any trigger clears the flag, even when another platform is still being touched.
        isGrounded = false;
    }
}
