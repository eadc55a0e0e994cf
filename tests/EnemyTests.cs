/*
 * Scene tests for enemy ships and the managers that score their deaths. Helpers wire an enemy's
 * explosion and spark prefabs and a manager's score label and game-over panel, then run one frame
 * so setup code runs before any hit. Each test loads a level, lands named hits on an enemy,
 * advances frames and reads sparks, explosions and the manager's label. The timing figures fit a
 * 0.02 s frame: 45 frames fall short of one second and 105 frames make 2.1 s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EnemyTests : SceneTest
{
    [Fact]
    public void EnemiesMoveAndFireAfterTheirDelayAtTheirRate()
    {
        // SideL and SideWeak are given different speeds so each position assert shows its own
        // speed times 2.1 s: 2 × 2.1 = 4.2 and 3 × 2.1 = 6.3.
        var side = Add<SideL>();
        side.moveSpeed = 2;
        var weak = Add<SideWeak>();
        weak.moveSpeed = 3;
        weak.transform.rotation = Quaternion.Euler(0, 180, 0);
        var weapon = Add<WeaponController>();
        weapon.gameObject.AddComponent<Rigidbody>();
        weapon.shot = Prefab("EnemyBolt");
        // Both spawns are the weapon's own transform, so each volley adds two bolts.
        weapon.shotSpawns = new[] { weapon.transform, weapon.transform };
        weapon.delay = 1;
        weapon.fireRate = 0.5f;

        // 45 frames is 0.9 s, inside the 1 s delay, so no bolt yet. 55 frames passes 1 s and gives
        // one volley. By 105 frames (2.1 s) volleys at 1.0, 1.5 and 2.0 s make 3 × 2 = 6 bolts.
        Engine.Frame(45);
        Assert.Equal(0, Count("EnemyBolt(Clone)"));
        Engine.Frame(10);
        Assert.Equal(2, Count("EnemyBolt(Clone)"));
        Engine.Frame(50);
        Assert.Equal(6, Count("EnemyBolt(Clone)"));
        Assert.Equal(4.2f, side.transform.position.x, 2);
        Assert.Equal(6.3f, weak.transform.position.x, 2);

        // After Finish the weapon's object is expected to move along +x. The added Rigidbody is
        // what lets it move.
        weapon.Finish();
        Engine.Frame(50);
        Assert.True(weapon.transform.position.x > 1);
    }

    /// <summary>
    /// The enemy scripts share these field names but no common base type, so dynamic sets them.
    /// </summary>
    static T Enemy<T>() where T : MonoBehaviour, new()
    {
        dynamic enemy = Add<T>();
        enemy.enemyExplosion = Prefab("Explosion");
        enemy.hitEffect = Prefab("Spark");
        return enemy;
    }

    static GameController Manager<T>(string tag) where T : GameController, new()
    {
        var manager = Add<T>(tag);
        manager.destroyedText = Label();
        manager.gameOverPanel = Obj();
        manager.gameOverPanel.SetActive(false);
        // Runs one frame so the manager's startup runs before the first hit.
        Engine.Frame();
        return manager;
    }

    static SurvivalManager Survival(int highScore)
    {
        PlayerPrefs.SetInt("HighScore", highScore);
        var survival = Add<SurvivalManager>("SurvivalManager");
        survival.scoreText = Label();
        survival.gameOverPanel = Obj();
        Engine.Frame();
        return survival;
    }

    static void Bolts(Component enemy, int count)
    {
        for (int i = 0; i < count; i++)
        {
            Hit(enemy, "PlayerSmallBolt");
        }
        // The hits alone don't settle the result; the following frame lets destruction and the
        // label update take effect.
        Engine.Frame();
    }

    [Fact]
    public void WeakEnemyDiesOnTheThirdBoltOrARamAndReportsTheKill()
    {
        SceneManager.LoadScene("LevelLevel 1");
        var enemy = Enemy<WeakEnemyArmor>();
        GameController manager = Manager<GameController>("GameController");
        // Enemy fire and a collision with another enemy must not count: after these two and two
        // player bolts there are only 2 sparks and the enemy is alive.
        Hit(enemy, "EnemySmallBolt");
        Hit(enemy, "MediumEnemy");
        Bolts(enemy, 2);
        Assert.True(enemy.gameObject);
        Assert.Equal(2, Count("Spark(Clone)"));
        Bolts(enemy, 1);
        Assert.False(enemy.gameObject);
        Assert.Equal(1, Count("Explosion(Clone)"));
        Assert.Equal("1", manager.destroyedText.text);

        SceneManager.LoadScene("LevelLevel 3");
        var rammed = Enemy<WeakEnemyArmor>();
        manager = Manager<Level3Manager>("Level3Manager");
        // A ram by the Raptor kills outright, with no bolts needed.
        Hit(rammed, "Raptor");
        Engine.Frame();
        Assert.False(rammed.gameObject);
        Assert.Equal("1", manager.destroyedText.text);
    }

    [Fact]
    public void MediumEnemyDiesToThreeBoltsOrABombAndReportsTheKill()
    {
        SceneManager.LoadScene("LevelLevel 5");
        var enemy = Enemy<MediumEnemyArmor>();
        GameController manager = Manager<Level5Manager>("Level5Manager");
        // A hit by another enemy is ignored, so three player bolts are still needed.
        Hit(enemy, "WeakEnemy");
        Bolts(enemy, 2);
        Assert.True(enemy.gameObject);
        Bolts(enemy, 1);
        Assert.False(enemy.gameObject);
        Assert.Equal("1", manager.destroyedText.text);

        SceneManager.LoadScene("LevelLevel 9");
        var bombed = Enemy<MediumEnemyArmor>();
        manager = Manager<Level9Man>("Level9Man");
        // A bomb alone destroys the medium enemy.
        Hit(bombed, "Bomb");
        Engine.Frame();
        Assert.False(bombed.gameObject);
        Assert.Equal("1", manager.destroyedText.text);
    }

    [Fact]
    public void TitanTakesABombAndABoltAndReportsTheKill()
    {
        SceneManager.LoadScene("LevelLevel 7");
        var titan = Enemy<TitanEnemy>();
        GameController manager = Manager<Level7Man>("Level7Man");
        // An asteroid hit is ignored. A bomb plus one bolt is the titan's full damage.
        Hit(titan, "Asteroid");
        Hit(titan, "Bomb");
        Engine.Frame();
        Assert.True(titan.gameObject);
        Bolts(titan, 1);
        Assert.False(titan.gameObject);
        Assert.Equal("1", manager.destroyedText.text);

        var volley = Enemy<TitanEnemy>();
        // This frame lets the second titan start up before it is hit.
        Engine.Frame();
        Hit(volley, "Bomb");
        Bolts(volley, 2);
        Assert.Equal("2", manager.destroyedText.text);
        // One explosion from each destroyed titan.
        Assert.Equal(2, Count("Explosion(Clone)"));
    }

    [Fact]
    public void LevelTwoCountsWeakAndMediumKillsAndShowsGameOver()
    {
        SceneManager.LoadScene("LevelLevel 2");
        var weak = Enemy<WeakEnemyArmor>();
        var medium = Enemy<MediumEnemyArmor>();
        GameController manager = Manager<Level2Manager>("Level2Manager");
        Assert.Equal("0", manager.destroyedText.text);
        Bolts(weak, 3);
        Hit(medium, "Bomb");
        // One weak kill by bolts plus one medium kill by a bomb make 2.
        Assert.Equal("2", manager.destroyedText.text);

        manager.GameOver();
        Assert.True(manager.gameOverPanel.activeSelf);
    }

    [Fact]
    public void SurvivalGivesTenTwentyAndFortyPointsForWornDownEnemies()
    {
        SceneManager.LoadScene("SurvivalScene");
        var weak = Enemy<WeakEnemyArmor>();
        var medium = Enemy<MediumEnemyArmor>();
        var titan = Enemy<TitanEnemy>();
        var rammed = Enemy<TitanEnemy>();
        SurvivalManager survival = Survival(0);
        // Five bolts on the titan give 40 points.
        Bolts(titan, 5);
        Assert.Equal("40", survival.scoreText.text);
        Bolts(weak, 3);
        Bolts(medium, 3);
        // Then 3 bolts each on weak and medium add 10 and 20 (40 + 30 = 70). The FreeShip ram
        // destroys the spare titan but adds nothing.
        Hit(rammed, "FreeShip");
        Engine.Frame();
        Assert.False(rammed.gameObject);
        Assert.Equal("70", survival.scoreText.text);
    }

    [Fact]
    public void GameOverKeepsOnlyABeatenHighScore()
    {
        SceneManager.LoadScene("SurvivalScene");
        // The stored high score is 30. The first game over has 20 points, so 30 is kept. Points
        // keep adding up, so the second game over has 40, which beats 30 and is saved.
        SurvivalManager survival = Survival(30);
        survival.GrabPoints(20);
        survival.GameOver();
        Assert.Equal(30, PlayerPrefs.GetInt("HighScore"));
        Assert.True(survival.gameOverPanel.activeSelf);

        survival.GrabPoints(20);
        survival.GameOver();
        Assert.Equal(40, PlayerPrefs.GetInt("HighScore"));
    }
}
