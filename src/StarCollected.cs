/*
 * Each Player trigger entry raises the shared PlayerControllerSfera count, updates the score text
 * and hides the star, then either freezes time with a win at ten stars or spawns a replacement.
 * Clones receive this star's references, so every star updates the same player and texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarCollected : MonoBehaviour
{
    public PlayerControllerSfera player;
    public Vector3 rotationSpeed = new Vector3(0, 100, 0);
    public GameObject starPreFab;
    public Text scoreStar;
    public Text gameOver;

    // Start is called before the first frame update
    void Start()
    {
        scoreStar.text = "Stelle Raccolte: " + player.stelleRaccolte;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(rotationSpeed * Time.deltaTime);
    }

    private void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.CompareTag("Player"))
        {
            scoreStar.text = "Stelle Raccolte: " + ++player.stelleRaccolte;
            gameObject.SetActive(false); // rende la stella inattiva/distrutta quando il game object collide col player
            if(player.stelleRaccolte == 10) 
            {
                gameOver.text = " You Win ";
                Time.timeScale = 0;
            }
            else
            {
                StarGenerator();
            }
        }
    }

    void StarGenerator()
    {
        // Integer Random.Range excludes its maximum, so X and Z fall between -10 and 9.
        Vector3 position = new Vector3(Random.Range(-10, 10), 1.38f, Random.Range(-10, 10));        
        var clone = Instantiate(starPreFab, position, transform.rotation);
        var myScriptComponent = clone.GetComponent<StarCollected>();
        myScriptComponent.player = player;
        myScriptComponent.gameOver = gameOver;
        myScriptComponent.scoreStar = scoreStar;
        myScriptComponent.starPreFab = starPreFab;
        // Instantiate copies the source's active state, which may be off, so the clone is switched
        // on.
        clone.SetActive(true);
    }
}
