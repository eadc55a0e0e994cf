/*
 * Loads the MainMenu scene and sets Time.timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMainMenu : MonoBehaviour
{
   public void LoadMainMenuScene ()
    {
        SceneManager.LoadScene("MainMenu");

        Time.timeScale = 1;
    }

}
