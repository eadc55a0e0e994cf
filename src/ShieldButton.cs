/*
 * Spends 3 diamonds saved in PlayerPrefs to turn on the shield of whichever player ship is in the
 * scene. With fewer diamonds it opens the shop, hides the action buttons and pauses the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShieldButton : MonoBehaviour
{
    public Image shieldPanel;
    public GameObject shopPanel;
    public GameObject lFireBut;
    public GameObject bombBut;


    FreeShipArmor freeArmor;
    SecondShip secArmor;
    ThirdShip thirdArmor;
    RaptorArmor raptorArmor;

    public void ShieldOn()
    {
        // A missing key reads as 0, so a player with no saved diamonds is sent to the shop.
        if (PlayerPrefs.GetInt("Diamante") >= 3)
        {
            shieldPanel.enabled = true;
            PlayerPrefs.SetInt("Diamante", PlayerPrefs.GetInt("Diamante") - 3);

            // Each ship type is found by its own tag, and only the ships present receive
            // ActivateShield.
            GameObject ship1 = GameObject.FindGameObjectWithTag("FreeShip");
            if (ship1 != null)
            {
                freeArmor = ship1.GetComponent<FreeShipArmor>();
                freeArmor.ActivateShield();
            }

            GameObject ship2 = GameObject.FindGameObjectWithTag("SecondShip");
            if (ship2 != null)
            {
                secArmor = ship2.GetComponent<SecondShip>();
                secArmor.ActivateShield();
            }

            GameObject ship3 = GameObject.FindGameObjectWithTag("TridentShip");
            if (ship3 != null)
            {
                thirdArmor = ship3.GetComponent<ThirdShip>();
                thirdArmor.ActivateShield();
            }

            GameObject ship4 = GameObject.FindGameObjectWithTag("Raptor");
            if (ship4 != null)
            {
                raptorArmor = ship4.GetComponent<RaptorArmor>();
                raptorArmor.ActivateShield();
            }
        }
        else
        {
            //shop
            shopPanel.SetActive(true);

            //interfata dispare
            lFireBut.SetActive(false);
            bombBut.SetActive(false);
            // This button hides itself as well. ResumeBut.Resume shows its assigned buttons again
            // and sets timeScale back to 1.
            gameObject.SetActive(false);

            //timp stop
            Time.timeScale = 0;
        }
    }
}
