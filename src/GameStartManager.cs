using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pauses the game at load and resumes it with Space while it is paused.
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
        // Space also resumes after a win or loss pause, because every one of those pauses also
        // uses a timeScale of 0.
        if(Time.timeScale == 0 && Input.GetKeyDown(KeyCode.Space))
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
