using UnityEngine;
using UnityEngine.UI;

public class StartTextManager : MonoBehaviour
{
    public GameObject startText;

    // Start is called before the first frame update
    void Start()
    {
        startText.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // The text is hidden only, and time is left running.
        if(Input.GetKeyDown(KeyCode.Space))
        {
            startText.SetActive(false);
        }
    }
}
