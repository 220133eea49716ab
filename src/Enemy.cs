using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Chases the Player on the xz plane, takes one coin on contact, and respawns until the score hits
/// zero.
/// </summary>
public class Enemy : MonoBehaviour
{
    public float speedEnemy = 5;
    public PlayerController controller;
    public Text gameOver;
    public Text punteggio;
    private Transform followerTarget;
    public GameObject enemyPreFab;
    
    // all'avvio, viene identificato il player 
    void Start()
    {
        // This needs an object tagged Player, otherwise Start throws.
        followerTarget = GameObject.FindWithTag("Player").transform;   
    }

    //viene aggiornata la sua 'vista' e grazie a LookRotation a 
    //quest'ultimo viene indicato dove guardare e quanto velocemente farlo 
    void Update()
    {
        Vector3 vectorToFollow = followerTarget.position - transform.position;
        // Flattening removes height, so the enemy turns only around y.
        vectorToFollow.y = 0;
        Vector3 direction = vectorToFollow.normalized;
        // trova la rotazione relativa rispetto alla posizione del player e la smussa dalla sua rotazione originale
        Quaternion relativeRotation = Quaternion.LookRotation(vectorToFollow);
        // The turn factor speedEnemy times deltaTime is about 0.083 at 5 and 60 frames per second,
        // so turning is smooth.
        transform.rotation = Quaternion.Slerp((transform.rotation), relativeRotation, speedEnemy * Time.deltaTime);

        // The world direction is applied in world space, so the path leads straight to the player.
        transform.Translate(direction * speedEnemy * Time.deltaTime, Space.World);
    }
    
    //collisione tra il nemico e il player
    //viene distrutto il nemico e in caso di punteggio <=0
    //richiama i metodi TimeScale per fermare il tempo 
    private void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.CompareTag("Player"))
        {
            Destroy(gameObject);
            // The count is decremented before the check. A hit at 1 coin brings it to 0 and ends
            // the game.
            punteggio.text = "Punteggio: " + --controller.coinsCollected;
            
            // At zero or below there is no respawn, so the enemies run out.
            if(controller.coinsCollected <= 0)
            {
                gameOver.text = "GAME OVER";
                punteggio.text = "Punteggio 0!";
                Time.timeScale = 0f;
            }
            else
            {
                EnemyGenerator();
            }
        }
    }
    
    private void EnemyGenerator()
    {
        // The spawn can land next to the player and cause an immediate hit.
        Vector3 position = new Vector3(Random.Range(-12, 13), 0,
            Random.Range(-12, 13));
        var clone = Instantiate(enemyPreFab, position, transform.rotation);
        // Only these references are copied onto the clone, and followerTarget is found again in
        // the clone's Start.
        var myScriptComponent = clone.GetComponent<Enemy>();
        myScriptComponent.controller = this.controller;
        myScriptComponent.enemyPreFab = this.enemyPreFab;
        myScriptComponent.punteggio = this.punteggio;
        myScriptComponent.gameOver = this.gameOver;
    }

}
