/*
 * Handles armor, shield and destruction for the second player ship, with the same flow as
 * RaptorArmor. Awake finds the managers and HUD objects by tag, bolt triggers lower either the
 * shield charge or the armor, Update drives the hit flash and refills the spent shield, and
 * contact with a hazard or armor at or below zero wrecks the ship and calls the current scene's
 * GameOver. Start also writes the shield label, and a small bolt on the shield also redraws the
 * armor label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SecondShip : MonoBehaviour
{
    /// <summary>
    /// Hull points, set from the Inspector. Bolt hits lower them while the shield is off, and they
    /// are forced to 0 when the ship is wrecked.
    /// </summary>
    public int armor;
    int enemySmallBolt;
    int bigEnBolt;
    /// <summary>
    /// Shield charge, 50 after Start and after each refill in Update. Hits clamp it at 0 and never
    /// let it go below.
    /// </summary>
    int shieldArmor;
    Image demageImage;
    /// <summary>
    /// Scales the per-frame fade of the overlay: the fraction per frame is flashSpeed times
    /// Time.deltaTime.
    /// </summary>
    public float flashSpeed = 5f;
    public Color flashColour = new Color(1f, 0f, 0f, 0.1f);
    Image shieldPanel;
    Text armorText;
    Text shieldT;
    GameObject armorTextObject;
    GameObject shieldTObj;
    /// <summary>
    /// One-frame hit flag: set by an armor hit, then read and cleared by the next Update.
    /// </summary>
    bool demaged;
    bool shield;
    /// <summary>
    /// Set when the ship is wrecked so that later trigger calls return at once.
    /// </summary>
    bool destroyed;

    GameObject shieldButton;

    public GameObject playerExplosion;
    public GameObject hitEffect;
    public GameObject hitVFX;

    /// <summary>
    /// Only the references whose tags exist in the loaded scene get filled, and the rest stay null.
    /// The crush branch uses the one that matches the scene name.
    /// </summary>
    GameController gameController;
    Level2Manager level2Manager;
    Level3Manager level3Manager;
    Level4Manager level4Manager;
    Level5Manager level5Manager;
    Level6Manager level6Manager;
    Level7Man level7Man;
    Level8Man level8Man;
    Level9Man level9Man;
    Level10Man level10Man;
    SurvivalManager survivalMan;

    private void Awake()
    {

        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<GameController>();
        }


        GameObject level2Man = GameObject.FindWithTag("Level2Manager");
        if (level2Man != null)
        {
            level2Manager = level2Man.GetComponent<Level2Manager>();
        }

        GameObject level3ManObject = GameObject.FindWithTag("Level3Manager");
        if (level3ManObject != null)
        {
            level3Manager = level3ManObject.GetComponent<Level3Manager>();
        }

        GameObject level4ManObject = GameObject.FindWithTag("Level4Manager");
        if (level4ManObject != null)
        {
            level4Manager = level4ManObject.GetComponent<Level4Manager>();
        }

        GameObject level5ManObject = GameObject.FindWithTag("Level5Manager");
        if (level5ManObject != null)
        {
            level5Manager = level5ManObject.GetComponent<Level5Manager>();
        }

        GameObject level6ManObject = GameObject.FindWithTag("Level6Manager");
        if (level6ManObject != null)
        {
            level6Manager = level6ManObject.GetComponent<Level6Manager>();
        }

        GameObject level7ManObject = GameObject.FindWithTag("Level7Man");
        if (level7ManObject != null)
        {
            level7Man = level7ManObject.GetComponent<Level7Man>();
        }

        GameObject level8ManObject = GameObject.FindWithTag("Level8Man");
        if (level8ManObject != null)
        {
            level8Man = level8ManObject.GetComponent<Level8Man>();
        }

        GameObject level9ManObject = GameObject.FindWithTag("Level9Man");
        if (level9ManObject != null)
        {
            level9Man = level9ManObject.GetComponent<Level9Man>();
        }

        GameObject level10ManObject = GameObject.FindWithTag("Level10Man");
        if (level10ManObject != null)
        {
            level10Man = level10ManObject.GetComponent<Level10Man>();
        }

        GameObject survivalManObject = GameObject.FindWithTag("SurvivalManager");
        if (survivalManObject != null)
        {
            survivalMan = survivalManObject.GetComponent<SurvivalManager>();
        }

        armorTextObject = GameObject.FindWithTag("ArmorText");
        if (armorTextObject != null)
        {
            armorText = armorTextObject.GetComponent<Text>();
        }

        shieldTObj = GameObject.FindWithTag("ShieldText");
        if (shieldTObj != null)
        {
            shieldT = shieldTObj.GetComponent<Text>();
        }

        // Needs the ShieldText lookup just above to have succeeded. It takes the first Image on
        // that object or its children.
        shieldPanel = shieldT.GetComponentInChildren<Image>();


        GameObject demImageObj = GameObject.FindWithTag("DemageImage");
        if (demImageObj != null)
        {
            demageImage = demImageObj.GetComponent<Image>();
        }


        // Update locks and unlocks this button as the shield turns on and off.
        shieldButton = GameObject.FindGameObjectWithTag("ShieldButton");
    }

    // Start is called before the first frame update
    void Start()
    {
        // A full shield takes five small bolts (50 down to 0) or three big ones (50, 30, 10, then
        // -10 clamped to 0).
        enemySmallBolt = 10;
        bigEnBolt = 20;
        shieldArmor = 50;
        shieldT.text = string.Empty;
        StareArmura();
        // Writes "ShIeld: 50" into the label that was just cleared. While the shield is off, the
        // first Update blanks it again.
        StareScut();
    }

    // Update is called once per frame
    void Update()
    {
        // With flashSpeed 5 and deltaTime 0.02, each frame moves the overlay 10% of the remaining
        // way toward clear.
        if (demaged == true)
        {
            demageImage.color = flashColour;
        }
        else
        {
            demageImage.color = Color.Lerp(demageImage.color, Color.clear, flashSpeed * Time.deltaTime);
        }
        demaged = false;

        // Because of the clamp, this catches a spent charge of exactly 0 on the next frame. It
        // turns the shield off, frees the button and refills the charge for the next activation.
        if (shieldArmor <= 0)
        {
            shield = false;
            shieldButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
            shieldPanel.enabled = false;
            shieldT.text = string.Empty;
            shieldArmor = 50;

        }
        // Prevents buying a second shield while a charged one is still up.
        if(shieldArmor > 0 && shield == true)
        {
            shieldButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
        }


        // Syncs the panel and label with the flag each frame. While the shield is on, the charge
        // is redrawn every frame.
        if (shield == false)
        {
            shieldPanel.enabled = false;
            shieldT.text = string.Empty;

        }
        else if (shield == true)
        {
            shieldPanel.enabled = true;
            StareScut();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Boundary volumes never count as hits and never reach the crush check below. Destroy is
        // deferred, so nothing that touches the wreck later in the same step counts either.
        if (other.CompareTag("Boundary") || destroyed)
        {
            return;
        }

        //Enemy Bullets
        //Damage
        if (shield == false && other.CompareTag("EnemySmallBolt"))
        {
            // An unshielded small bolt costs 10 armor, requests the flash, spawns hitVFX at the
            // bolt and removes the bolt.
            armor = armor - enemySmallBolt;
            demaged = true;
            Instantiate(hitVFX, other.transform.position, other.transform.rotation);
            Destroy(other.gameObject);
            StareArmura();
        }
        //Shield
        else if (shield == true && other.CompareTag("EnemySmallBolt"))
        {
            // A shielded hit lowers only the charge, clamps it at 0 and raises no flash. For
            // example, 30 charge minus 10 gives 20.
            shieldArmor = shieldArmor - enemySmallBolt;
            if (shieldArmor < 0)
            {
                shieldArmor = 0;
            }
            Instantiate(hitEffect, other.transform.position, other.transform.rotation);
            Destroy(other.gameObject);
            StareScut();
            // Redraws the armor label even though a shielded hit leaves the armor unchanged.
            StareArmura();

        }
        //Damage
        if (shield == false && other.CompareTag("BigEnBolt"))
        {
            // Each collider has one tag, so at most one bolt branch changes values per call.
            armor = armor - bigEnBolt;
            demaged = true;
            Instantiate(hitVFX, other.transform.position, other.transform.rotation);
            Destroy(other.gameObject);
            StareArmura();
        }
        //Shield
        else if (shield == true && other.CompareTag("BigEnBolt"))
        {
            // A big bolt removes 20 charge. With 10 left, the result -10 is stored as 0.
            shieldArmor = shieldArmor - bigEnBolt;
            if (shieldArmor < 0)
            {
                shieldArmor = 0;
            }
            Instantiate(hitEffect, other.transform.position, other.transform.rotation);
            Destroy(other.gameObject);
            StareScut();
        }

        //Crush
        if (other.CompareTag("Asteroid") || other.CompareTag("WeakEnemy") || armor <= 0 || other.CompareTag("MediumEnemy") || other.CompareTag("HardEnemy") || other.CompareTag("TitanEnemy") || other.CompareTag("FirstBoss") || other.CompareTag("FinalBoss"))
        {
            // Reached on contact with any listed hazard tag, even while shielded, or when a bolt
            // above left the armor at or below zero: armor 10 hit by a big bolt becomes -10 and is
            // then zeroed here.
            armor = armor - armor;
            demaged = true;
            // Latched before Destroy, since the object lingers until the end of the frame and
            // could get more trigger calls.
            destroyed = true;
            Destroy(this.gameObject);
            // The ship's transform is still readable here, because Destroy only takes effect at
            // the end of the frame.
            Instantiate(playerExplosion, transform.position, transform.rotation);

            // The branch taken must match a manager that Awake found for this scene. Scenes that
            // aren't listed call no GameOver.
            if (SceneManager.GetActiveScene().name == "LevelLevel 1")
            {
                gameController.GameOver();
            }
            else if (SceneManager.GetActiveScene().name == "LevelLevel 2")
            {
                level2Manager.GameOver();
            }
            else if (SceneManager.GetActiveScene().name == "LevelLevel 3")
            {
                level3Manager.GameOver();
            }
            else if (SceneManager.GetActiveScene().name == "LevelLevel 4")
            {
                level4Manager.GameOver();
            }
            else if (SceneManager.GetActiveScene().name == "LevelLevel 5")
            {
                level5Manager.GameOver();
            }
            else if (SceneManager.GetActiveScene().name == "LevelLevel 6")
            {
                level6Manager.GameOver();
            }
            else if (SceneManager.GetActiveScene().name == "LevelLevel 7")
            {
                level7Man.GameOver();
            }
            else if (SceneManager.GetActiveScene().name == "LevelLevel 8")
            {
                level8Man.GameOver();
            }
            else if (SceneManager.GetActiveScene().name == "LevelLevel 9")
            {
                level9Man.GameOver();
            }
            else if (SceneManager.GetActiveScene().name == "LevelLevel 10")
            {
                level10Man.GameOver();
            }
            else if (SceneManager.GetActiveScene().name == "SurvivalScene")
            {
                survivalMan.GameOver();
            }
            StareArmura();
        }
    }
    /// <summary>
    /// Every listed scene writes the same text, and any other scene leaves the label unchanged.
    /// </summary>
    void StareArmura()
    {
        if (SceneManager.GetActiveScene().name == "LevelLevel 1")
        {
            armorText.text = "Armor:" + armor;
        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 2")
        {
            armorText.text = "Armor:" + armor;

        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 3")
        {
            armorText.text = "Armor:" + armor;

        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 4")
        {
            armorText.text = "Armor:" + armor;

        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 5")
        {
            armorText.text = "Armor:" + armor;

        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 6")
        {
            armorText.text = "Armor:" + armor;

        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 7")
        {
            armorText.text = "Armor:" + armor;

        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 8")
        {
            armorText.text = "Armor:" + armor;

        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 9")
        {
            armorText.text = "Armor:" + armor;

        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 10")
        {
            armorText.text = "Armor:" + armor;

        }
        else if (SceneManager.GetActiveScene().name == "SurvivalScene")
        {
            armorText.text = "Armor:" + armor;

        }
    }
    /// <summary>
    /// Shows the current charge for the listed scenes, the same way StareArmura shows the armor.
    /// </summary>
    void StareScut()
    {
        if (SceneManager.GetActiveScene().name == "LevelLevel 1")
        {
            shieldT.text = "ShIeld: " + shieldArmor;
        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 2")
        {
            shieldT.text = "ShIeld: " + shieldArmor;
        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 3")
        {
            shieldT.text = "ShIeld: " + shieldArmor;
        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 4")
        {
            shieldT.text = "ShIeld: " + shieldArmor;
        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 5")
        {
            shieldT.text = "ShIeld: " + shieldArmor;
        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 6")
        {
            shieldT.text = "ShIeld: " + shieldArmor;
        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 7")
        {
            shieldT.text = "ShIeld: " + shieldArmor;
        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 8")
        {
            shieldT.text = "ShIeld: " + shieldArmor;
        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 9")
        {
            shieldT.text = "ShIeld: " + shieldArmor;
        }
        else if (SceneManager.GetActiveScene().name == "LevelLevel 10")
        {
            shieldT.text = "ShIeld: " + shieldArmor;
        }
        else if (SceneManager.GetActiveScene().name == "SurvivalScene")
        {
            shieldT.text = "ShIeld: " + shieldArmor;
        }
    }
    /// <summary>
    /// Raises the flag only. Bolts hit the shield at once, and Update shows the panel and locks the
    /// button on the next frame.
    /// </summary>
    public void ActivateShield()
    {
        shield = true;
    }
}
