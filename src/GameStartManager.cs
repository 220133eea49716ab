using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pauses the game at load and resumes it with Space while the start text is shown.
/// </summary>
public class GameStartManager : MonoBehaviour
{
    public GameObject startText;

    // Start is called before the first frame update
    void Start()
    {
        startText.SetActive(true);
        Time.timeScale = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // A win or loss pause also uses a timeScale of 0, so only the start pause, with its text
        // shown, is resumed.
        if(startText.activeSelf && Time.timeScale == 0 && Input.GetKeyDown(KeyCode.Space))
        {
            StartGame();
        }
    }

    void StartGame()
    {
        startText.SetActive(false);
        Time.timeScale = 1;
    }
}
