using UnityEngine;

// script scheletro dell'obiettivo.
public class scriptProva : MonoBehaviour
{
    public PlayerControllerSfera player;
    // Start is called before the first frame update
    void Start()
    {
        // This replaces any Inspector reference with the first PlayerControllerSfera found in the
        // scene.
        player = FindObjectOfType<PlayerControllerSfera>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.CompareTag("Player"))
        {
            // The counter changes but no text is updated and no win is checked.
            player.stelleRaccolte++;
        }
    }
}
