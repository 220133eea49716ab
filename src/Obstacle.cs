using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scrolls the obstacle toward negative z and awards one point for each obstacle that gets past the
/// player.
/// </summary>
public class Obstacle : MonoBehaviour
{
    public int obstacleSpeed = 10;
    public PlayerController2 player;

    // Start is called before the first frame update
    void Start()
    {
        // Finds the first PlayerController2 in the scene, which overrides any reference set in the
        // Inspector.
        player = FindObjectOfType<PlayerController2>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.back * obstacleSpeed * Time.deltaTime);

        // Destroy obstacle when it goes off screen on the back side
        if (transform.position.z <= -20)
        {
            player.scoreText.text = "Score: " + ++player.score;
            Destroy(gameObject);

            // Win only triggers when the score equals exactly 100, and the check runs after
            // Destroy, which completes at the end of the frame.
            if(player.score == 100)
            {
                player.gameOver.text = "You Win!";
                Time.timeScale = 0f;
            }
        }
    }
}
