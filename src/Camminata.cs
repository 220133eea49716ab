/*
 * Each frame, moves the object in its local X-Z plane from Horizontal and Vertical input, at
 * velocita units per second.
 */
using UnityEngine;

public class Camminata : MonoBehaviour {

    public float velocita = 10.0f;

    void Update() {
        float muoviOrizzontale = Input.GetAxis("Horizontal");
        float muoviVerticale = Input.GetAxis ("Vertical");

        Vector3 movimento = new Vector3(muoviOrizzontale, 0.0f,muoviVerticale);
        transform.Translate(movimento * velocita * Time.deltaTime);
    }
}
