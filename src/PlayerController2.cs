/*
 * Slides the object along X from Horizontal input within ±boundary, keeping a score that Obstacle
 * raises per passed obstacle and each hit here lowers.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController2 : MonoBehaviour
{
    public int cubeSpeed = 10;
    public int boundary = 20;

    public Text scoreText;
    public Text gameOver;

    public int score;

    // Update is called once per frame
    void Update()
    {
        float MovimentoOrizzontale = Input.GetAxis("Horizontal");

        Vector3 Movimento = new Vector3(MovimentoOrizzontale, 
            0, 0);

        transform.Translate(Movimento * cubeSpeed * Time.deltaTime);

        // Clamped after the move, so with boundary 20 a step to x = 20.3 lands at 20.
        float clampedPos = Mathf.Clamp(transform.position.x, -boundary, boundary);
        transform.position = new Vector3(clampedPos, transform.position.y, transform.position.z);
    }

    private void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.CompareTag("Obstacle"))
        {
            score--;

            // A hit at score 0 gives -1, freezing time with Score: -1 shown.
            if(score < 0)
            {
                gameOver.text = "You Died!";
                Time.timeScale = 0f; //stoppa il gioco
            }

            scoreText.text = "Score: " + score;
            
            Destroy(collider.gameObject);
        }
    }
}
