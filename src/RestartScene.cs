using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RestartScene : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.A))
        {
            RestartMyScene();
        }
    }

    /// <summary>
    /// Reloads the current scene from its build index. Time.timeScale is not reset by this.
    /// </summary>
    public void RestartMyScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
