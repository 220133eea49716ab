using UnityEngine;

/// <summary>
/// Removes this object as soon as the Player tagged object enters its trigger.
/// </summary>
public class Trigger_Script : MonoBehaviour
{
    // Funzione che si attiva quando l'oggetto collpisce con un altro oggetto
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Destroy(gameObject);
        }
    }
}
