/*
 * Loads the GameMods scene when ToGameModsScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadGameMods : MonoBehaviour
{

   public void ToGameModsScene ()
    {
        SceneManager.LoadScene("GameMods");
    }
}
