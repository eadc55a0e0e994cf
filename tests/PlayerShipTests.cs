/*
 * Scene tests for the player's ships, their shield and the movement and firing controller. Level
 * loads a scene and creates the tagged HUD objects and a Level2Manager that ship scripts find by
 * tag. Ship builds a tagged prefab whose script gets its armour and effect prefabs. The figures
 * traced below show a small enemy bolt costing 10 armour and a BigEnBolt costing 20 of shield or
 * armour. The shield costs 3 diamonds, and an asteroid crash ends the game whatever armour is
 * left.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerShipTests : SceneTest
{
    /// <summary>
    /// HUD parts and the manager created by Level, kept so asserts can read them after the ship
    /// changes them.
    /// </summary>
    Text armorText, shieldText;
    Image damage;
    Button shieldButton;
    GameController manager;

    /// <summary>A level's HUD and manager, as the ships look them up by tag.</summary>
    void Level(string level = "LevelLevel 2")
    {
        SceneManager.LoadScene(level);
        armorText = Add<Text>("ArmorText");
        shieldText = Add<Text>("ShieldText");
        // The shield panel image is a child of the shield label, which is where the tests look for
        // it with GetComponentInChildren.
        new GameObject("ShieldPanel").AddComponent<Image>().transform.parent = shieldText.transform;
        damage = Add<Image>("DemageImage");
        shieldButton = Add<Button>("ShieldButton");
        manager = Add<Level2Manager>("Level2Manager");
        manager.destroyedText = Label();
        manager.gameOverPanel = Obj();
        manager.gameOverPanel.SetActive(false);
    }

    /// <summary>A ship prefab with its armour and the effects its script instantiates.</summary>
    static GameObject Ship<T>(string tag, int armor) where T : MonoBehaviour, new()
    {
        GameObject ship = Prefab(tag, tag);
        // The four ship scripts share these field names without a shown common base, hence
        // dynamic.
        dynamic script = ship.AddComponent<T>();
        script.armor = armor;
        script.playerExplosion = Prefab("playerExplosion");
        script.hitEffect = Prefab("hitEffect");
        script.hitVFX = Prefab("hitVFX");
        return ship;
    }

    [Theory]
    [InlineData(0, "FreeShip", 50)]
    [InlineData(1, "SecondShip", 80)]
    [InlineData(2, "TridentShip", 100)]
    [InlineData(3, "Raptor", 150)]
    public void EachShipLosesArmourTakesAShieldAndEndsTheGameOnACrash(int choice, string tag, int armor)
    {
        Level();
        PlayerPrefs.SetInt("SelectedShip", choice);
        var spawner = Add<SpawnPlayers>();
        // All four prefabs are wired in every case. Only the one matching the stored choice should
        // appear, and it is found by its tag.
        spawner.freeShip = Ship<FreeShipArmor>("FreeShip", 50);
        spawner.secondShip = Ship<SecondShip>("SecondShip", 80);
        spawner.tridentShip = Ship<ThirdShip>("TridentShip", 100);
        spawner.raptorShip = Ship<RaptorArmor>("Raptor", 150);
        // Two frames let the spawner place the ship and let the ship's startup run.
        Engine.Frame(2);
        GameObject ship = GameObject.FindWithTag(tag);
        dynamic shipArmor = ship.GetComponent<MonoBehaviour>();

        GameObject bolt = Hit(shipArmor, "EnemySmallBolt");
        Engine.Frame();
        Assert.False(bolt);
        // One small enemy bolt takes 10: 50 → 40 for FreeShip, 150 → 140 for Raptor. The bolt
        // itself is destroyed.
        Assert.Equal("Armor:" + (armor - 10), armorText.text);
        Assert.Equal(1, Count("hitVFX(Clone)"));
        Assert.Equal(shipArmor.flashColour, damage.color);

        var shield = Add<ShieldButton>();
        shield.shieldPanel = Add<Image>();
        // Exactly 3 diamonds, the shield's price.
        PlayerPrefs.SetInt("Diamante", 3);
        shield.ShieldOn();
        Engine.Frame();
        Hit(shipArmor, "BigEnBolt");
        Assert.Equal("Armor:" + (armor - 10), armorText.text);
        // The BigEnBolt hits the shield instead of the armour: 50 − 20 = 30. The shield button is
        // locked while the shield is up.
        Assert.Equal("ShIeld: 30", shieldText.text);
        Assert.False(shieldButton.interactable);

        // The asteroid destroys the ship while 30 shield remains, and the level shows game over.
        Hit(shipArmor, "Asteroid");
        Engine.Frame();
        Assert.False(ship);
        Assert.True(manager.gameOverPanel.activeSelf);
        Assert.Equal(1, Count("playerExplosion(Clone)"));
    }

    [Fact]
    public void ShieldSoaksFiftyClampedAtZeroThenDrops()
    {
        Level();
        GameObject ship = Ship<ThirdShip>("TridentShip", 100);
        ThirdShip armor = Object.Instantiate(ship, Vector3.zero, Quaternion.identity).GetComponent<ThirdShip>();
        Engine.Frame();
        armor.ActivateShield();
        Engine.Frame();
        Assert.True(shieldText.GetComponentInChildren<Image>().enabled);

        // Three hits of 20 would take the shield from 50 to −10. The label shows 0 instead.
        Hit(armor, "BigEnBolt");
        Hit(armor, "BigEnBolt");
        Hit(armor, "BigEnBolt");
        Assert.Equal("ShIeld: 0", shieldText.text);
        // On the next frame the empty shield is removed: the label clears, the panel image is
        // disabled and the button is usable again.
        Engine.Frame();
        Assert.Equal("", shieldText.text);
        Assert.False(shieldText.GetComponentInChildren<Image>().enabled);
        Assert.True(shieldButton.interactable);

        // With the shield down, the hit costs armour: 100 − 20 = 80.
        Hit(armor, "BigEnBolt");
        Assert.Equal("Armor:80", armorText.text);
    }

    [Fact]
    public void BoltsThatEmptyTheArmourDestroyTheShip()
    {
        Level("SurvivalScene");
        var survival = Add<SurvivalManager>("SurvivalManager");
        survival.scoreText = Label();
        survival.gameOverPanel = Obj();
        survival.gameOverPanel.SetActive(false);
        GameObject prefab = Ship<SecondShip>("SecondShip", 80);
        SecondShip ship = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity).GetComponent<SecondShip>();
        Engine.Frame();

        // 80 − 3 × 20 = 20. One small bolt leaves 10 and the ship survives. The second reaches 0
        // and destroys it.
        for (int i = 0; i < 3; i++)
        {
            Hit(ship, "BigEnBolt");
        }
        Hit(ship, "EnemySmallBolt");
        Engine.Frame();
        Assert.True(ship.gameObject);
        Hit(ship, "EnemySmallBolt");
        Engine.Frame();
        Assert.False(ship.gameObject);
        Assert.Equal("Armor:0", armorText.text);
        // The ship reports the loss to the SurvivalManager found in this scene.
        Assert.True(survival.gameOverPanel.activeSelf);
    }

    ShieldButton ShieldButtonScene()
    {
        var button = Add<ShieldButton>();
        button.shieldPanel = Add<Image>();
        button.shieldPanel.enabled = false;
        button.shopPanel = Obj();
        button.shopPanel.SetActive(false);
        button.lFireBut = Obj();
        button.bombBut = Obj();
        return button;
    }

    [Fact]
    public void ShieldCostsThreeDiamondsOrOpensTheShop()
    {
        Level();
        ShieldButton button = ShieldButtonScene();
        PlayerPrefs.SetInt("Diamante", 5);
        // 5 diamonds buy the shield, leaving 2.
        button.ShieldOn();
        Assert.Equal(2, PlayerPrefs.GetInt("Diamante"));
        Assert.True(button.shieldPanel.enabled);

        // With 2 left, the second press spends nothing. It opens the shop, hides the fire, bomb
        // and shield buttons, and pauses time.
        button.ShieldOn();
        Assert.Equal(2, PlayerPrefs.GetInt("Diamante"));
        Assert.True(button.shopPanel.activeSelf);
        Assert.False(button.lFireBut.activeSelf || button.bombBut.activeSelf || button.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);

        var resume = Add<ResumeBut>();
        resume.shopPanel = button.shopPanel;
        resume.lFireBut = button.lFireBut;
        resume.bombBut = button.bombBut;
        resume.shieldBut = button.gameObject;
        resume.diamondSopPanel = Obj();
        // Resume undoes the pause: time runs, the three buttons return and both shop panels close.
        resume.Resume();
        Assert.Equal(1, Time.timeScale);
        Assert.True(button.lFireBut.activeSelf && button.bombBut.activeSelf && button.gameObject.activeSelf);
        Assert.False(button.shopPanel.activeSelf || resume.diamondSopPanel.activeSelf);

        var fix = Add<FreDiamButtFix>();
        fix.menu = Obj();
        fix.resume = Obj();
        fix.CloseShopPanel();
        Assert.False(fix.menu.activeSelf || fix.resume.activeSelf);
    }

    [Fact]
    public void ShieldDurationDestroysEnemyBoltsThenSwitchesTheShipsCollidersBackOn()
    {
        // A TridentShip-tagged object with a disabled mesh collider stands in for the ship that
        // the shield switches back on when it ends.
        GameObject ship = Obj("TridentShip");
        var mesh = new GameObject("Mesh").AddComponent<MeshCollider>();
        mesh.transform.parent = ship.transform;
        mesh.enabled = false;
        var shield = Add<ShieldDuration>();
        shield.minigunTimeout = 1;
        shield.hittEffect = Prefab("Spark");
        Engine.Frame();

        GameObject bolt = Hit(shield, "EnemySmallBolt");
        // Enemy bolts touching the shield are destroyed with a spark; the boundary is left alone.
        GameObject wall = Hit(shield, "Boundary");
        Engine.Frame();
        Assert.False(bolt);
        Assert.True(wall);
        Assert.Equal(1, Count("Spark(Clone)"));

        // minigunTimeout is 1 s. At 45 frames (0.9 s) the shield is still up; by 55 frames (1.1 s)
        // it is gone and the collider is enabled again.
        Engine.Frame(45);
        Assert.True(shield.gameObject.activeSelf);
        Assert.False(mesh.enabled);
        Engine.Frame(10);
        Assert.False(shield.gameObject.activeSelf);
        Assert.True(mesh.enabled);
    }
}

/// <summary>
/// xUnit builds a new instance per test, so the constructor gives each test a fresh pad, player and
/// two bolt spawns at x = −1 and 1.
/// </summary>
public class PlayerControllerTests : SceneTest
{
    SimpleTouchPad pad;
    PlayerController player;

    public PlayerControllerTests()
    {
        pad = Add<SimpleTouchPad>("MovementZone");
        player = Add<PlayerController>("Player");
        player.gameObject.AddComponent<Rigidbody>();
        player.speed = 10;
        player.fireRate = 0.37f;
        // The ship must stay within x −5..5 and z −4..8.
        player.boundary = new Done_Boundary { xMin = -5, xMax = 5, zMin = -4, zMax = 8 };
        player.shot = Prefab("Bolt");
        player.bomb = Prefab("Bomb");
        player.shotSpawns = new[] { Spawn(-1), Spawn(1) };
        player.bombSpawn = Spawn(0);
    }

    Transform Spawn(float x)
    {
        var spawn = new GameObject("Spawn").transform;
        spawn.position = new Vector3(x, 0, 1);
        spawn.parent = player.transform;
        return spawn;
    }

    static int Shots(int frames)
    {
        int before = Count("Bolt(Clone)");
        Engine.Frame(frames);
        // Counts only bolts added during these frames, so earlier bolts don't affect the result.
        return Count("Bolt(Clone)") - before;
    }

    static PointerEventData Finger(float x, float y) => new PointerEventData { position = new Vector2(x, y) };

    [Fact]
    public void DragMovesTheShipInsideItsBoundary()
    {
        Engine.Frame();
        // A 60-pixel drag upward moves the ship along +z only, so x stays at 0.
        pad.OnPointerDown(Finger(100, 100));
        pad.OnDrag(Finger(100, 160));
        Engine.Frame(26);
        Assert.Equal(5, player.transform.position.z, 1);
        Assert.Equal(0, player.transform.position.x, 3);

        // A long sideways drag would carry the ship past x = 5; the boundary stops it exactly at
        // 5.
        pad.OnDrag(Finger(400, 100));
        Engine.Frame(100);
        Assert.Equal(5, player.transform.position.x);
        // After the finger lifts, the ship is expected to stop within two frames.
        pad.OnPointerUp(Finger(400, 100));
        Engine.Frame(2);
        Assert.Equal(Vector3.zero, player.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void FiresFromEachSpawnFasterDuringABoostAndStopsOnFinish()
    {
        Engine.Frame();
        // The first frame fires one bolt from each spawn, one at x = −1 and one at x = 1.
        Assert.Equal(new[] { -1f, 1f }, Engine.Objects.Where(o => o.name == "Bolt(Clone)").Select(o => o.transform.position.x).OrderBy(x => x));
        int normal = Shots(100);

        player.SpeedBoostOn();
        // During a boost, 100 frames (2 s) must add more than 4 extra bolts over the normal rate
        // of 0.37 s.
        Assert.True(Shots(100) > normal + 4);
        // After another 14 s the boost has ended and the count is back to normal.
        Engine.Frame(700);
        Assert.Equal(normal, Shots(100));

        player.LaunchBomb();
        Assert.Equal(1, Count("Bomb(Clone)"));
        // Finish stops firing completely.
        player.Finish();
        Assert.Equal(0, Shots(50));
    }
}
