/*
 * Loads the LevelSelectionScene scene when LoadLevelSelectionScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadTheLevels : MonoBehaviour
{


    public void LoadLevelSelectionScene ()
    {
        SceneManager.LoadScene("LevelSelectionScene");
    }

    
}
