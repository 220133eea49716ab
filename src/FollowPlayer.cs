using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public GameObject player;
    Vector3 cameraLocation;
    // Start is called before the first frame update
    void Start()
    {
        //trovare la distanza iniziale tra player e camera
        cameraLocation = transform.position - player.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        //aggiornare la posizione della camera con la posizione del player e aggiungergli la distanza iniziale
        transform.position = player.transform.position + cameraLocation;
    }
}
