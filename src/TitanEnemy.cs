/*
 * Gives a heavy enemy 50 armor that player bolts and bombs wear down, and removes it when armor
 * runs out or when a player ship rams it. On removal it spawns an explosion and reports one kill
 * to the level manager whose scene name matches the active scene. In the survival scene it instead
 * awards 40 points once armor has run out. Managers are looked up by tag in Awake, so only those
 * present in the scene are set and the rest stay null.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitanEnemy : MonoBehaviour
{
    int armor;
    /// <summary>
    /// Damage per player bolt; with 50 armor, five bolts bring armor to exactly 0.
    /// </summary>
    int playerSmallBolt;
    /// <summary>
    /// Kill count passed to the level manager for each destruction.
    /// </summary>
    int oneDown;
    bool destroyed;
    public GameObject enemyExplosion;
    public GameObject hitEffect;
    private Level6Manager level6Manager;
    private Level7Man level7Man;
    private Level8Man level8Man;
    private Level9Man level9Man;
    private SurvivalManager survivalMan;

    void Awake()
    {
        GameObject level6ManagerObj = GameObject.FindWithTag("Level6Manager");
        if (level6ManagerObj != null)
        {
            level6Manager = level6ManagerObj.GetComponent<Level6Manager>();
        }
        GameObject level7ManagerObj = GameObject.FindWithTag("Level7Man");
        if (level7ManagerObj != null)
        {
            level7Man = level7ManagerObj.GetComponent<Level7Man>();
        }
        GameObject level8ManagerObj = GameObject.FindWithTag("Level8Man");
        if (level8ManagerObj != null)
        {
            level8Man = level8ManagerObj.GetComponent<Level8Man>();
        }
        GameObject level9ManagerObj = GameObject.FindWithTag("Level9Man");
        if (level9ManagerObj != null)
        {
            level9Man = level9ManagerObj.GetComponent<Level9Man>();
        }
        GameObject survivalManager = GameObject.FindWithTag("SurvivalManager");
        if (survivalManager != null)
        {
            survivalMan = survivalManager.GetComponent<SurvivalManager>();
        }
    }

    void Start()
    {
        armor = 50;
        playerSmallBolt = 10;
        oneDown = 1;
    }

    void OnTriggerEnter(Collider other)
    {
        // Enemy bolts and asteroids pass through without any effect.
        if (other.CompareTag("EnemySmallBolt")|| other.CompareTag("Asteroid"))
        {
            return;
        }
        if (other.CompareTag("PlayerSmallBolt"))
        {
            armor -= playerSmallBolt;
            Instantiate(hitEffect, other.transform.position, other.transform.rotation);
            Destroy(other.gameObject);
        }
        if (other.CompareTag("Bomb"))
        {
            // A bomb alone leaves 10 armor, so one more bolt (10 - 10 = 0) then destroys it.
            armor -= 40;
        }
        // Destroy is deferred, so later hits in the same step must not report the kill again.
        if (destroyed)
        {
            return;
        }
        // Ramming by a player ship tag destroys it whatever its armor; the <= test also catches
        // armor pushed below zero, e.g. two bombs reaching -30.
        if (other.CompareTag("FreeShip") || armor <= 0 || other.CompareTag("SecondShip")||
            other.CompareTag("TridentShip") || other.CompareTag("Raptor"))
        {
            destroyed = true;
            // Destroy takes effect at frame end, so transform is still readable for the explosion
            // spawned next.
            Destroy(gameObject);
            Instantiate(enemyExplosion, transform.position, transform.rotation);
            if (SceneManager.GetActiveScene().name == "LevelLevel 6")
            {
                level6Manager.TitanEnIsDestroyed(oneDown);
            }
            else if (SceneManager.GetActiveScene().name == "LevelLevel 7")
            {
                level7Man.TitanEnIsDestroyed(oneDown);
            }
            else if (SceneManager.GetActiveScene().name == "LevelLevel 8")
            {
                level8Man.TitanEnIsDestroyed(oneDown);
            }
            else if (SceneManager.GetActiveScene().name == "LevelLevel 9")
            {
                level9Man.TitanEnIsDestroyed(oneDown);
            }
        }
        // Reached with armor at or below zero only on the destroying hit, because later hits
        // return early; a ram in survival with armor left gives no points.
        if (armor <= 0)
        {
            if (SceneManager.GetActiveScene().name == "SurvivalScene")
            {
                survivalMan.GrabPoints(40);
            }
        }
    }
}
