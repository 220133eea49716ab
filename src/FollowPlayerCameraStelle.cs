using UnityEngine;

public class FollowPlayerCameraStelle : MonoBehaviour
{
    public GameObject player;
    Vector3 cameraLocation;

    // Start is called before the first frame update
    void Start()
    {
        // The offset is taken once, so the camera keeps a fixed distance without rotating.
        cameraLocation = transform.position - player.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = player.transform.position + cameraLocation;
    }
}
