using UnityEngine;

/// <summary>
/// Moves the sphere in local space, while sphereCollected is the score that Collectible writes.
/// </summary>
public class MovimentoSfera : MonoBehaviour
{
    public int speed = 10;
    public int sphereCollected;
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
        // Translate uses local axes, so turning the sphere would also turn the input directions.
        transform.Translate(Movimento * speed * Time.deltaTime);
    }
}
