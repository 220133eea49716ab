using UnityEngine;

/// <summary>
/// Switches between two cameras with V, keeping exactly one of them enabled.
/// </summary>
public class FP_TP : MonoBehaviour
{
    public bool isFirstPerson = true;
    public Camera primaPersona, terzaPersona;

    private void Start()
    {
        // The starting state is always first person here, whatever isFirstPerson holds in the
        // Inspector.
        primaPersona.enabled = true;
        terzaPersona.enabled = false;
    }

    private void Update()
    {
        //Controllo se il pulsante "V" è stato premuto
        if (Input.GetKeyDown(KeyCode.V))
        {
            isFirstPerson = !isFirstPerson; // Inverte il valore di isFirstPerson

            primaPersona.enabled = isFirstPerson;
            terzaPersona.enabled = !isFirstPerson;
        }
    }
}
