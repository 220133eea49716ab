using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each coin counts itself, respawns a copy elsewhere, and stops the game once limit coins are
/// collected.
/// </summary>
public class CoinScript : MonoBehaviour
{
    public PlayerController controller;
    public int limit = 10;
    public GameObject prefab;
    public Text textScore;
    public Text gameOver;

    void Start()
    {
        textScore.text = "Punteggio: " + controller.coinsCollected;
    }


    //quando si viene a contatto con la moneta si attiva un segnale
    private void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.CompareTag("Player"))
        {
            // coinsCollected lives on the shared PlayerController and is pre-incremented, so the
            // text and the check agree.
            textScore.text = "Punteggio: " + ++controller.coinsCollected;
            gameObject.SetActive(false);
            if(controller.coinsCollected == limit)
            {
                gameOver.text = "You Win";
                Time.timeScale = 0;
            }
            else
            {
                CoinGenerator();
            }
        }
    }

    private void CoinGenerator()
    {
        //definire una posizione randomica ai prossimi coins che saranno generati ed essere utilizzati
        Vector3 position = new Vector3(Random.Range(-12, 13), 0.6f,
            Random.Range(-12, 13));
        
        //clonare l'oggetto, trovare il suo componente e restituendolo ad un'altra variabile
        var clone = Instantiate(prefab, position, transform.rotation);
        // These references are copied because Instantiate keeps the prefab's own values, not this
        // object's fields.
        var myScriptComponent = clone.GetComponent<CoinScript>();
        myScriptComponent.controller = this.controller;
        myScriptComponent.textScore = this.textScore;
        myScriptComponent.gameOver = this.gameOver;
        myScriptComponent.prefab = this.prefab;
        // This activates the clone, because the prefab may be stored inactive.
        clone.SetActive(true);
    }
}
