using UnityEngine;

/// <summary>
/// Yaw follows mouse X, while pitch follows inverted mouse Y and is limited to the range from -80
/// to 80.
/// </summary>
public class CameraController : MonoBehaviour
{
    public float rotationSpeed = 5f;
    public float rotationNegative = -80f;
    public float rotationPositive = 80f;

    // Update is called once per frame
    //Inverto i valori quando il mouse si muove in direzione X o Y il mouse si muove
    void Update()
    {
        float mouseX = Input.GetAxis("Mouse X") * rotationSpeed;
        float mouseY = Input.GetAxis("Mouse Y") * rotationSpeed;

        transform.Rotate(Vector3.up, mouseX);

        // eulerAngles.x reads from 0 to 360, so looking up gives values like 350: read it as -10
        // before the clamp.
        float rotationX = transform.eulerAngles.x;
        if (rotationX > 180) rotationX -= 360;
        float newRotationX = rotationX - mouseY;
        newRotationX = Mathf.Clamp(newRotationX, rotationNegative, rotationPositive);

        transform.rotation = Quaternion.Euler(newRotationX, transform.eulerAngles.y, 0f);
    }

}
