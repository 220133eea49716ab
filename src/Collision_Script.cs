using UnityEngine;

public class Collision_Script : MonoBehaviour
{
    // Funzione che si attiva quando l'oggetto collpisce con un altro oggetto
    private void OnCollisionEnter(Collision collision)
    {
        // Runs only for non-trigger colliders, and only when the contact begins.
        string nomeOggetto = collision.gameObject.name;
        Debug.Log("Hai urtato con " + nomeOggetto);
    }
}
