using UnityEngine;

public class CameraFollowPlayer : MonoBehaviour
{
    public GameObject player;
    Vector3 camerePosition;

    // Start is called before the first frame update
    void Start()
    {
        // Stores the camera offset from the player once, so the camera follows without turning.
        camerePosition = transform.position - player.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = player.transform.position + camerePosition;
    }
}
