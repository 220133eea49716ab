using UnityEngine;

/// <summary>
/// Holds coinsCollected, which CoinScript, CoinScriptLess and Enemy all change.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public int speed = 10;
    public int coinsCollected;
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
            0.0f, MuoviVerticale);
        // This moves in local space, and with no Rigidbody here it does not respond to physics.
        transform.Translate(Movimento * speed * Time.deltaTime);
    }
}
