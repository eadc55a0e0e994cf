/*
 * Gives a light enemy 30 armor that player bolts lower by 10 each, and removes it when armor
 * reaches exactly zero, when a bomb touches it, or when a player ship rams it. Removal spawns an
 * explosion and reports one kill to the controller or manager matching the active level scene. The
 * survival scene instead awards 10 points once armor has run out. References are found by tag in
 * Awake and stay null when the tag is absent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WeakEnemyArmor : MonoBehaviour
{
    int armor;
    int playerSmallBolt;
    int oneDown;
    bool destroyed;
    public GameObject enemyExplosion;
    public GameObject hitEffect;
    private GameController gameController;
    private Level2Manager level2Manager;
    private Level3Manager level3Manager;
    private SurvivalManager survivalMan;

    void Awake()
    {
        GameObject gameControllerObj = GameObject.FindWithTag("GameController");
        if (gameControllerObj != null)
        {
            gameController = gameControllerObj.GetComponent<GameController>();
        }
        GameObject level2ManagerObj = GameObject.FindWithTag("Level2Manager");
        if (level2ManagerObj != null)
        {
            level2Manager = level2ManagerObj.GetComponent<Level2Manager>();
        }
        GameObject level3ManagerObj = GameObject.FindWithTag("Level3Manager");
        if (level3ManagerObj != null)
        {
            level3Manager = level3ManagerObj.GetComponent<Level3Manager>();
        }
        GameObject survivalManager = GameObject.FindWithTag("SurvivalManager");
        if (survivalManager != null)
        {
            survivalMan = survivalManager.GetComponent<SurvivalManager>();
        }
    }

    void Start()
    {
        armor = 30;
        playerSmallBolt = 10;
        oneDown = 1;
    }

    void OnTriggerEnter(Collider other)
    {
        // Enemy bolts, asteroids, medium enemies and the boundary collider are ignored entirely.
        if (other.CompareTag("EnemySmallBolt")|| other.CompareTag("Asteroid") ||
            other.CompareTag("MediumEnemy") || other.CompareTag("Boundary")
            )
        {
            return;
        }
        if (other.CompareTag("PlayerSmallBolt"))
        {
            // Three bolts take armor 30 → 20 → 10 → 0, landing exactly on the equality test below.
            armor -= playerSmallBolt;
            Instantiate(hitEffect, other.transform.position, other.transform.rotation);
            Destroy(other.gameObject);
        }
        // Destroy is deferred, so later hits in the same step must not report the kill again.
        if (destroyed)
        {
            return;
        }
        // A bomb destroys this enemy outright without lowering its armor.
        if (other.CompareTag("FreeShip") || armor == 0 || other.CompareTag("SecondShip")||
            other.CompareTag("Raptor") || other.CompareTag("TridentShip")|| other.CompareTag("Bomb"))
        {
            destroyed = true;
            Destroy(gameObject);
            Instantiate(enemyExplosion, transform.position, transform.rotation);
            if (SceneManager.GetActiveScene().name == "LevelLevel 1")
            {
                gameController.WeakEnemyIsDestroyed(oneDown);
            }
            else if (SceneManager.GetActiveScene().name == "LevelLevel 2")
            {
                level2Manager.WeakEnemyIsDestroyed(oneDown);
            }
            else if (SceneManager.GetActiveScene().name == "LevelLevel 3")
            {
                level3Manager.WeakEnemyIsDestroyed(oneDown);
            }
        }
        // Points need armor at or below zero, so a bomb or ram kill in survival, e.g. armor still
        // 30, scores nothing.
        if (armor <= 0)
        {
            if (SceneManager.GetActiveScene().name == "SurvivalScene")
            {
                survivalMan.GrabPoints(10);
            }
        }
    }
}
