/*
 * Keeps the armor of one medium enemy and reports its destruction to the manager for the active
 * scene. Awake finds each level manager and the survival manager by tag. Start sets the armor and
 * the damage per player bolt. OnTriggerEnter ignores some tags and takes off armor for player
 * bolts. When armor reaches zero, or on contact with certain tags, it destroys the enemy, spawns
 * an explosion and passes one kill to the manager chosen by the scene name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MediumEnemyArmor : MonoBehaviour
{

    /// <summary>
    /// Remaining armor: 30 after Start, lowered in steps of playerSmallBolt.
    /// </summary>
    int armor;
    int playerSmallBolt;
    /// <summary>
    /// Count passed to a level manager for each kill, set to 1 in Start.
    /// </summary>
    int oneDown;
    /// <summary>
    /// Set on the first kill and never cleared.
    /// </summary>
    bool destroyed;
    public GameObject enemyExplosion;
   public GameObject hitEffect;
    Level2Manager level2Manager;
    Level3Manager level3Manager;
    Level4Manager level4Manager;
    Level5Manager level5Manager;
    Level6Manager level6Manager;
    Level7Man level7Man;
    Level8Man level8Man;
    Level9Man level9Man;
    SurvivalManager survivalMan;
  




    /// <summary>
    /// A tag lookup that finds nothing leaves its field null. OnTriggerEnter only calls the manager
    /// whose scene name matches, so it relies on that manager carrying its tag in that scene.
    /// </summary>
    private void Awake()
    {
        GameObject level2m = GameObject.FindWithTag("Level2Manager");
        if (level2m != null)
        {
            level2Manager = level2m.GetComponent<Level2Manager>();
        }
        GameObject level3m = GameObject.FindWithTag("Level3Manager");
        if (level3m != null)
        {
            level3Manager = level3m.GetComponent<Level3Manager>();
        }

        GameObject level4m = GameObject.FindWithTag("Level4Manager");
        if (level4m != null)
        { 
            level4Manager = level4m.GetComponent<Level4Manager>();

        }

        GameObject level5m = GameObject.FindWithTag("Level5Manager");
        if (level5m != null)
        {
            level5Manager = level5m.GetComponent<Level5Manager>();

        }

        GameObject level6m = GameObject.FindWithTag("Level6Manager");
        if (level6m != null)
        {
            level6Manager = level6m.GetComponent<Level6Manager>();

        }

        GameObject level7m = GameObject.FindWithTag("Level7Man");
        if (level7m != null)
        {
            level7Man = level7m.GetComponent<Level7Man>();
        }

        GameObject level8m = GameObject.FindWithTag("Level8Man");
        if (level8m != null)
        {
            level8Man = level8m.GetComponent<Level8Man>();
        }

        GameObject level9m = GameObject.FindWithTag("Level9Man");
        if (level9m != null)
        {
            level9Man = level9m.GetComponent<Level9Man>();
        }

        GameObject survivalm = GameObject.FindWithTag("SurvivalManager");
        if (survivalm != null)
        {
            survivalMan = survivalm.GetComponent<SurvivalManager>();
        }



    }






    // Start is called before the first frame update
    void Start()
    {
        // With 30 armor and 10 per bolt, the bolts take armor to 20, 10 and then 0, so the third
        // bolt triggers the kill.
        armor = 30;
        playerSmallBolt = 10;
        oneDown = 1;
       

    }


    private void OnTriggerEnter(Collider other)
    {
        // Triggers with these tags neither damage nor destroy the enemy, so every later check is
        // skipped.
        if (other.CompareTag("EnemySmallBolt"))
        {
            return;

        }
        if (other.CompareTag("Asteroid"))
        {
            return;
        }
        if (other.CompareTag("WeakEnemy"))
        {
            return;
        }
        if (other.CompareTag("PlayerSmallBolt"))
        {
            armor -= playerSmallBolt;
            // The hit effect spawns at the bolt's pose. The bolt is then removed so it cannot deal
            // damage again.
            Instantiate(hitEffect, other.transform.position, other.transform.rotation);
            Destroy(other.gameObject);
        }
        // Destroy is deferred, so later hits in the same step must not report the kill again.
        if (destroyed)
        {
            return;
        }
        // This tests for exactly 0. That works because armor only falls from 30 in steps of 10.
        if (other.CompareTag("FreeShip") || (armor == 0))
        {
            destroyed = true;
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so the transform is still readable
            // here for the explosion.
            Instantiate(enemyExplosion, transform.position, transform.rotation);


            // The active scene name picks the manager. SurvivalScene and any other name match no
            // branch, so no level manager hears of the kill.
            if (SceneManager.GetActiveScene().name == "LevelLevel 2")
            {

                level2Manager.MedEnIsKilled(oneDown);
            }


            else if (SceneManager.GetActiveScene().name == "LevelLevel 3")
            {

                level3Manager.MedEnIsDestroyed(oneDown);
            }

            else if (SceneManager.GetActiveScene().name == "LevelLevel 4")
            {

                level4Manager.MedEnIsDestroyed(oneDown);
            }

            else if (SceneManager.GetActiveScene().name == "LevelLevel 5")
            {

                level5Manager.MedEnIsDestroyed(oneDown);
            }

            else if (SceneManager.GetActiveScene().name == "LevelLevel 6")
            {

                level6Manager.MedEnIsDestroyed(oneDown);
            }

            else if (SceneManager.GetActiveScene().name == "LevelLevel 7")
            {

                level7Man.MedEnIsDestroyed(oneDown);
            }

            else if (SceneManager.GetActiveScene().name == "LevelLevel 8")
            {

                level8Man.MedEnIsDestroyed(oneDown);
            }

            else if (SceneManager.GetActiveScene().name == "LevelLevel 9")
            {

                level9Man.MedEnIsDestroyed(oneDown);
            }


        }

       

        else if (other.CompareTag("SecondShip") || other.CompareTag("Raptor") || other.CompareTag("TridentShip") || other.CompareTag("Bomb"))
        {
            destroyed = true;
            Destroy(gameObject);
            Instantiate(enemyExplosion, transform.position, transform.rotation);
            if (SceneManager.GetActiveScene().name == "LevelLevel 2")
            {

                level2Manager.MedEnIsKilled(oneDown);
            }


            else if (SceneManager.GetActiveScene().name == "LevelLevel 3")
            {

                level3Manager.MedEnIsDestroyed(oneDown);
            }

            else if (SceneManager.GetActiveScene().name == "LevelLevel 4")
            {

                level4Manager.MedEnIsDestroyed(oneDown);
            }

            else if (SceneManager.GetActiveScene().name == "LevelLevel 5")
            {

                level5Manager.MedEnIsDestroyed(oneDown);
            }

            else if (SceneManager.GetActiveScene().name == "LevelLevel 6")
            {

                level6Manager.MedEnIsDestroyed(oneDown);
            }

            else if (SceneManager.GetActiveScene().name == "LevelLevel 7")
            {

                level7Man.MedEnIsDestroyed(oneDown);
            }

            else if (SceneManager.GetActiveScene().name == "LevelLevel 8")
            {

                level8Man.MedEnIsDestroyed(oneDown);
            }

            else if (SceneManager.GetActiveScene().name == "LevelLevel 9")
            {

                level9Man.MedEnIsDestroyed(oneDown);
            }
        }

            // The 20 survival points are given only when armor has run out. A kill by contact with
            // armor left earns none. Once destroyed is set, later triggers return early, so only
            // the call that made the kill reaches this point.
            if (armor <= 0)
        {
                if (SceneManager.GetActiveScene().name == "SurvivalScene")
            {
                survivalMan.GrabPoints(20);
            }
        }

        }
 }
