using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Chases the Player on the xz plane within plus or minus boundary, and each hit costs one star.
/// </summary>
public class GhostEnemy : MonoBehaviour
{
    public float ghostSpeed = 5;
    public int boundary = 10;
    public PlayerControllerSfera player;
    public RestartScene restartScene;
    public Transform followerTarget;
    public Text gameOver;
    public Text score;
    public GameObject ghostPreFab;

    // Start is called before the first frame update
    void Start()
    {
        // The first object tagged Player becomes the target, and Start throws if there is none.
        followerTarget = GameObject.FindWithTag("Player").transform;   
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 vectorToFollow = followerTarget.position - transform.position;
        // Flattening the vector keeps the ghost level while it turns and moves.
        vectorToFollow.y = 0;
        Vector3 direction = vectorToFollow.normalized;
        // find the relative rotation from this to the target and smooth it from the original rotation
        Quaternion relativeRotation = Quaternion.LookRotation(vectorToFollow);
        // The slerp factor is ghostSpeed times deltaTime. At 5 and 60 frames per second it is
        // about 0.083 per frame.
        transform.rotation = Quaternion.Slerp((transform.rotation), relativeRotation, ghostSpeed * Time.deltaTime);

        // The direction is world based and is applied in world space, so the ghost heads straight
        // for the player.
        transform.Translate(direction * ghostSpeed * Time.deltaTime, Space.World);

        float clampedX = Mathf.Clamp(transform.position.x, -boundary, boundary);
        float clampedZ = Mathf.Clamp(transform.position.z, -boundary, boundary);

        transform.position = new Vector3(clampedX, 
            transform.position.y, clampedZ);
    }

     private void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.CompareTag("Player"))
        {
            Destroy(gameObject);
            // Losing a star before any are collected drops the count to -1, which means Game Over.
            score.text = "Stelle Raccolte: " + --player.stelleRaccolte;
            if(player.stelleRaccolte < 0)
            {
                gameOver.text = "Game Over \n   press 'A' \nto play again";
                score.text = "Stelle Raccolte: 0!";
                // Reloading happens at once, so the Game Over text is barely seen.
                restartScene.RestartMyScene();
            }
            else
            {
                GhostGenerator();
            }
        }
    }
    
    void GhostGenerator()
    {
        // Spawns at integer coordinates from -10 to 9 on x and z, which can land right on the
        // player.
        Vector3 position = new Vector3(Random.Range(-10, 10), 0, Random.Range(-10, 10));        
        var clone = Instantiate(ghostPreFab, position, transform.rotation);
        // These fields are copied, because a prefab holds no scene references.
        var myScriptComponent = clone.GetComponent<GhostEnemy>();
        myScriptComponent.player = player;
        myScriptComponent.restartScene = restartScene;
        myScriptComponent.ghostPreFab = ghostPreFab;
        myScriptComponent.gameOver = gameOver;
        myScriptComponent.score = score;
    }
}
