/*
 * L toggles every light in lightScript, with interruttore holding whether they are on; messages
 * are also logged at start and each frame.
 */
using UnityEngine;

public class Script_faretti : MonoBehaviour
{
    public Light[] lightScript = new Light[4];
    public bool interruttore = true;

    private int count;

    // Start is called before the first frame update
    void Start()
    {
        count = 1;
        Debug.Log("Ciao sono nello start");
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("Ciao sono nell' update");
        // The else keeps one L press to one flip; two plain ifs would clear interruttore and then
        // relight all lights in the same frame.
        if(Input.GetKeyDown(KeyCode.L) && interruttore == true)
        {
            for (int i = 0; i < lightScript.Length; ++i)
            {
                lightScript[i].enabled = false;
                interruttore = false;
            }
        }

        else if(Input.GetKeyDown(KeyCode.L) && interruttore == false)
        {
            for (int i = 0; i < lightScript.Length; ++i)
            {
                lightScript[i].enabled = true;
                interruttore = true;
            }
        }
    }
}
