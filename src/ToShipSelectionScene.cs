/*
 * Shows a waiting indicator, then loads the ship selection scene in place of the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToShipSelectionScene : MonoBehaviour
{
    public GameObject pleaseWait;

    public void LoadShipSelectionScene()
    {
        pleaseWait.SetActive(true);
        SceneManager.LoadScene("ShipSelection");
    }
}
