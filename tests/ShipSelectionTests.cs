/*
 * Tests ship browsing, buying and selecting in ModelSelection, the ShipSelector shortcut and
 * SpawnPlayers. Selection loads the "ShipSelection" scene, places four children named Ship0 to
 * Ship3 under the selector, wires its buttons and stat labels, and runs one frame. Shown reads
 * whether the child at a ship index is active. The balance, purchase flags and chosen ship are
 * kept in PlayerPrefs, and the spawner turns the stored choice into one clone of a prefab placed
 * at its own position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShipSelectionTests : SceneTest
{
    static ModelSelection Selection()
    {
        SceneManager.LoadScene("ShipSelection");
        var selection = Add<ModelSelection>();
        // The child index is the ship number, so cycling works over indices 0 to 3.
        for (int i = 0; i < 4; i++)
        {
            Obj("Ship" + i).transform.parent = selection.transform;
        }
        selection.selectButton = Obj();
        // The buy buttons carry a Button component because the tests read its interactable flag.
        selection.buyButton1 = Add<Button>().gameObject;
        selection.buyButton2 = Add<Button>().gameObject;
        selection.buyButton3 = Add<Button>().gameObject;
        selection.armorT = Label();
        selection.laserT = Label();
        selection.agilityT = Label();
        Engine.Frame();
        return selection;
    }

    static bool Shown(ModelSelection selection, int ship) => selection.transform.GetChild(ship).gameObject.activeSelf;

    [Fact]
    public void CyclingWrapsAroundAndShowsTheShipsStats()
    {
        // Language 1 yields English stat labels, and Language 2 later yields "Armatura".
        PlayerPrefs.SetInt("Language", 1);
        PlayerPrefs.SetInt("Diamante", 999);
        ModelSelection selection = Selection();
        Assert.True(Shown(selection, 0) && !Shown(selection, 1) && !Shown(selection, 3));
        Assert.Equal("ARMOR: 50", selection.armorT.text);

        // Going left from ship 0 wraps to ship 3. Ship 3 is unowned, so its buy button shows
        // instead of select, and with 999 diamonds that button is not interactable.
        selection.ToggleLeft();
        Assert.True(Shown(selection, 3) && !Shown(selection, 0));
        Assert.Equal("ARMOR: 150 LASERS: 4 AGILITY: 9", selection.armorT.text + " " + selection.laserT.text + " " + selection.agilityT.text);
        Assert.True(selection.buyButton3.activeSelf && !selection.selectButton.activeSelf);
        Assert.False(selection.buyButton3.GetComponent<Button>().interactable);

        // Two steps right from ship 3 go 3→0→1.
        selection.ToggleRight();
        selection.ToggleRight();
        Assert.True(Shown(selection, 1) && !Shown(selection, 0));
        PlayerPrefs.SetInt("Language", 2);
        // The labels pick up the new language only after a frame runs.
        Engine.Frame();
        Assert.Equal("Armatura: 80", selection.armorT.text);
        Assert.True(selection.buyButton1.GetComponent<Button>().interactable);
    }

    [Fact]
    public void BuyingTakesTheShipsPriceAndIsRefusedWhenShort()
    {
        // 1699 minus the first two prices leaves 999, so those prices sum to 700. The third
        // purchase is then refused, and both the balance and its flag stay unchanged.
        PlayerPrefs.SetInt("Diamante", 1699);
        ModelSelection selection = Selection();
        selection.BuyButton1();
        selection.BuyButton2();
        Assert.Equal(999, PlayerPrefs.GetInt("Diamante"));
        selection.BuyButton3();
        Assert.Equal(999, PlayerPrefs.GetInt("Diamante"));
        Assert.Equal(new[] { 1, 1, 0 }, new[] { PlayerPrefs.GetInt("BuyButton1"), PlayerPrefs.GetInt("BuyButton2"), PlayerPrefs.GetInt("BuyButton3") });

        // Moving from ship 0 to ship 2, an owned ship, shows the select button and hides the buy
        // button.
        selection.ToggleRight();
        selection.ToggleRight();
        Assert.True(selection.selectButton.activeSelf && !selection.buyButton2.activeSelf);
    }

    [Fact]
    public void SelectStoresTheShipAndTheBackKeyOpensTheMenu()
    {
        ModelSelection selection = Selection();
        selection.ToggleLeft();
        selection.SelectButton();
        // Selecting ship 3 stores 3 and loads "GameMods".
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedShip"));
        Assert.Equal("GameMods", Scene);

        Selection();
        // Escape takes effect on the next frame and loads "MainMenu".
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("MainMenu", Scene);
    }

    static SpawnPlayers Spawner()
    {
        var spawner = Add<SpawnPlayers>();
        // Setting z to -4 lets the test check that the clone takes the spawner's position.
        spawner.transform.position = new Vector3(0, 0, -4);
        spawner.freeShip = Prefab("Free");
        spawner.secondShip = Prefab("Second");
        spawner.tridentShip = Prefab("Trident");
        spawner.raptorShip = Prefab("Raptor");
        Engine.Frame();
        return spawner;
    }

    [Fact]
    public void ShipSelectorsChoiceIsTheShipSpawned()
    {
        // TridentShip loads "LevelSelectionScene". The spawn below shows that this choice yields
        // the prefab held in raptorShip.
        Add<ShipSelector>().TridentShip();
        Assert.Equal("LevelSelectionScene", Scene);

        SceneManager.LoadScene("LevelLevel 1");
        Spawner();
        // Clones are found by the "(Clone)" suffix that instantiation appends, and exactly one
        // must exist.
        GameObject ship = Assert.Single(Engine.Objects, o => o.name.EndsWith("(Clone)"));
        Assert.Equal("Raptor(Clone)", ship.name);
        Assert.Equal(-4, ship.transform.position.z);
    }

    [Fact]
    public void UnknownStoredShipSpawnsNothing()
    {
        // 4 lies outside ship indices 0 to 3, so no prefab is spawned.
        PlayerPrefs.SetInt("SelectedShip", 4);
        Spawner();
        Assert.DoesNotContain(Engine.Objects, o => o.name.EndsWith("(Clone)"));
    }
}
