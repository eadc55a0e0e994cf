/*
 * Turns on a waiting panel, then loads the SurvivalScene scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSurvivalScene : MonoBehaviour
{
    public GameObject waitPanel;

    public void ToSurvivalScene ()
    {
        waitPanel.SetActive(true);
        SceneManager.LoadScene("SurvivalScene");
    }
}
