using UnityEngine;

/// <summary>
/// Applies an upward force on Space with no ground check, so repeated presses keep pushing up in
/// midair.
/// </summary>
public class Jump : MonoBehaviour
{
    public Rigidbody rb;
    public int salto = 200;
    
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            // The default force mode is used, so salto is applied as a force for a single step and
            // its effect depends on the body's mass.
            rb.AddForce(Vector3.up * salto);
        }
    }
}
