using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts coins up with B and down with C, shown on the Text component on this object.
/// </summary>
public class TextScript : MonoBehaviour
{
    private int count;
    
    private Text startText;

    // Start is called before the first frame update
    void Start()
    {
        startText = GetComponent<Text>();
        startText.text = "START";
    }

    // Update is called once per frame
    void Update()
    {
        // count is incremented before it is printed, so the first B press shows "Coin 1" and the
        // count stops at 10.
        if (Input.GetKeyDown(KeyCode.B) && count < 10)
        {
            startText.text = "Coin " + ++count;
        }
        else if (Input.GetKeyDown(KeyCode.C) && count > 0)
        {
            // This is a pre-decrement, so the label matches count, which never goes below 0.
            startText.text = "Coin " + --count;
        }
    }
}
