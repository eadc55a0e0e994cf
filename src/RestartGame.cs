/*
 * Reloads the active scene by name, restarting the current level.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;


public class RestartGame : MonoBehaviour
{
    public void RestartTheGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }
}
