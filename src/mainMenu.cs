/*
 * Menu handlers: one loads GameScene in place of all open scenes, and the other quits the
 * application.
 */
using UnityEngine;

public class mainMenu : MonoBehaviour
{
    public void startNewGame()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("GameScene", UnityEngine.SceneManagement.LoadSceneMode.Single);
    }

    public void quitGame()
    {
        Application.Quit();
    }
}
