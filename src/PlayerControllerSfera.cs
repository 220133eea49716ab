using UnityEngine;

/// <summary>
/// Moves the sphere in local space, and holds the star count shared by stars and ghosts.
/// </summary>
public class PlayerControllerSfera : MonoBehaviour
{
    public int playerSpeed = 10;
    public int stelleRaccolte;
    // Start is called before the first frame update
    void Start()
    {
              
    }

    // Update is called once per frame
    void Update()
    {
        float MuoviOrizzontale = Input.GetAxis("Horizontal");
        float MuoviVerticale = Input.GetAxis ("Vertical");

        Vector3 Movimento = new Vector3(MuoviOrizzontale, 
            0, MuoviVerticale);
        // At the default speed of 10, a full axis input moves 10 units per second.
        transform.Translate(Movimento * playerSpeed * Time.deltaTime);
    }
}
