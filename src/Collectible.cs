/*
 * Each Player trigger entry raises the shared MovimentoSfera sphere count, updates the score text
 * and hides this object; the entry that reaches limit shows the win text and freezes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Collectible : MonoBehaviour
{
    public MovimentoSfera controller;
    public int limit = 8;
    public GameObject prefab;
    public Text textScore;
    public Text gameOver;

    // Start is called before the first frame update
    void Start()
    {
        textScore.text = "Score: " + controller.sphereCollected; 
    }

    private void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.CompareTag("Player"))
        {
            textScore.text = "Score: " + ++controller.sphereCollected;
            gameObject.SetActive(false);
            // Exact match: with limit 8, the eighth sphere wins.
            if(controller.sphereCollected == limit) 
            {
                gameOver.text = "YOU WIN!";
                Time.timeScale = 0;
            }
        }
    }
}
