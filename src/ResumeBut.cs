/*
 * Closes both shop panels, shows the fire, bomb and shield buttons again, and restores normal time
 * after a pause.
 */
using UnityEngine;

public class ResumeBut : MonoBehaviour
{
    public GameObject shopPanel;
    public GameObject lFireBut;
    public GameObject bombBut;
    public GameObject shieldBut;
    public GameObject diamondSopPanel;
    public void Resume()
    {
        Time.timeScale = 1;
        shopPanel.SetActive(false);
        lFireBut.SetActive(true);
        bombBut.SetActive(true);
        shieldBut.SetActive(true);
        diamondSopPanel.SetActive(false);
    }
}
