using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The z offset of -10 keeps the camera in front of the 2D sprites.
        transform.position = player.transform.position + new Vector3(0, 0, -10);
    }
}
