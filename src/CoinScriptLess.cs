/*
 * A losing coin: when a Player-tagged object enters its trigger, it hides itself, lowers the
 * shared PlayerController coin count by one, shows Game Over and freezes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinScriptLess : MonoBehaviour
{
    public PlayerController controller;
    public Text textScore;
    public Text gameOver;

    void Start()
    {
        textScore.text = "Punteggio: " + controller.coinsCollected;
   
    }

    private void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.CompareTag("Player"))
        {
            gameObject.SetActive(false);
            textScore.text = "Punteggio: " + --controller.coinsCollected;
            gameOver.text = "Game Over";
            Time.timeScale = 0;
        }
    }
}
