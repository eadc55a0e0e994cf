/*
 * Scene tests for the main menu, the scene loader buttons, translated labels and the mission
 * briefing. Menu and Briefing load their scene, wire every field of the manager, and run one frame
 * so startup code reads PlayerPrefs. Labels made with "scene" keep that marker text, so a test can
 * tell a translated label from an untouched one. Language, diamonds, high score and mission are
 * all set in PlayerPrefs before the helper runs. Later asserts check panel visibility, label text,
 * the current scene or the quit flag.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    static MenuManager Menu()
    {
        SceneManager.LoadScene("MainMenu");
        var menu = Add<MenuManager>();
        menu.diamondText = Label();
        menu.assistTutDialog = Obj();
        menu.assistTutText = Label("scene");
        menu.assistImage = Obj();
        menu.presidentImage = Obj();
        menu.presidTutDialog1 = Obj();
        menu.presidTutDialog2 = Obj();
        menu.waitPanel = Obj();
        menu.exitPanel = Obj();
        // The exit panel starts hidden so Exit and Escape have something visible to show.
        menu.exitPanel.SetActive(false);
        menu.noText = Label();
        menu.yesText = Label();
        menu.exitPanelText = Label("scene");
        menu.presidentText1 = Label("scene");
        menu.presidentText2 = Label("scene");
        menu.startButtonText = Label("scene");
        menu.freeButtonText = Label("scene");
        menu.exitButtonText = Label("scene");
        menu.giftPanel = Obj();
        menu.giftText = Label();
        Engine.Frame();
        return menu;
    }

    [Fact]
    public void DiamondCountIsShownAndKeptCurrent()
    {
        PlayerPrefs.SetInt("Diamante", 120);
        MenuManager menu = Menu();
        Assert.Equal("120", menu.diamondText.text);

        // The count is read again each frame: changing the stored value and running one frame is
        // enough to update the label.
        PlayerPrefs.SetInt("Diamante", 140);
        Engine.Frame();
        Assert.Equal("140", menu.diamondText.text);
    }

    /// <summary>
    /// Languages 1, 2 and 3 each have their own button words and assistant greeting.
    /// </summary>
    [Theory]
    [InlineData(1, "Start", "Free", "Exit", "Hello soldiers")]
    [InlineData(2, "Inizia", "Gratuito", "Uscita", "Ciao soldati")]
    [InlineData(3, "Start", "Gratis", "Iesire", "Salut soldaţi")]
    public void TextsFollowTheStoredLanguage(int language, string start, string free, string exit, string assistant)
    {
        PlayerPrefs.SetInt("Language", language);
        MenuManager menu = Menu();

        Assert.Equal(new[] { start, free, exit }, new[] { menu.startButtonText.text, menu.freeButtonText.text, menu.exitButtonText.text });
        Assert.StartsWith(assistant, menu.assistTutText.text);
        // The president texts just need to differ from the marker; their wording isn't checked.
        Assert.NotEqual("scene", menu.presidentText1.text);
        Assert.NotEqual("scene", menu.presidentText2.text);
    }

    [Fact]
    public void UnknownLanguageLeavesTheScenesTexts()
    {
        // Language 4 has no texts. Startup, Exit and the first president skip all leave every
        // marker untouched.
        PlayerPrefs.SetInt("Language", 4);
        MenuManager menu = Menu();
        menu.Exit();
        menu.SkipButtonP1();

        Assert.All(new[] { menu.startButtonText, menu.assistTutText, menu.presidentText1, menu.exitPanelText }, t => Assert.Equal("scene", t.text));
    }

    [Fact]
    public void PresidentNeedsTwoPressesThenTheTutorialStaysHidden()
    {
        PlayerPrefs.SetInt("Language", 1);
        MenuManager menu = Menu();

        // The first press replaces the president text but keeps dialog 1 open. The second press
        // closes it.
        menu.SkipButtonP1();
        Assert.StartsWith("the planet Adra wanted", menu.presidentText1.text);
        Assert.True(menu.presidTutDialog1.activeSelf);
        menu.SkipButtonP1();
        Assert.False(menu.presidTutDialog1.activeSelf);
        menu.SkipButtonP2();
        Assert.False(menu.presidentImage.activeSelf || menu.presidTutDialog2.activeSelf);
        Assert.True(menu.assistImage.activeSelf);

        // A second menu load in the same test shows no tutorial part at all, so the finished
        // tutorial must carry over between loads.
        MenuManager next = Menu();
        Assert.False(next.assistImage.activeSelf || next.assistTutDialog.activeSelf || next.presidentImage.activeSelf
            || next.presidTutDialog1.activeSelf || next.presidTutDialog2.activeSelf);
    }

    [Fact]
    public void AssistantSkipHidesTheTutorialOnTheNextVisit()
    {
        MenuManager menu = Menu();
        // Skipping the assistant goes straight to the president's first dialog.
        menu.SkipButtonAssist();
        Assert.False(menu.assistImage.activeSelf || menu.assistTutDialog.activeSelf);
        Assert.True(menu.presidTutDialog1.activeSelf);

        // On the next load that dialog no longer opens.
        Assert.False(Menu().presidTutDialog1.activeSelf);
    }

    [Fact]
    public void ExitPromptOpensInTheStoredLanguageAndQuitsOnYes()
    {
        PlayerPrefs.SetInt("Language", 2);
        MenuManager menu = Menu();
        menu.Exit();
        Assert.True(menu.exitPanel.activeSelf);
        Assert.Equal("Sei siguro che vuoi uscire? No Si", menu.exitPanelText.text + " " + menu.noText.text + " " + menu.yesText.text);
        menu.NoButton();
        Assert.False(menu.exitPanel.activeSelf);

        // The language changes between the two openings. The Romanian "Nu Da" shows the texts are
        // reread each time the prompt opens, not once at startup.
        PlayerPrefs.SetInt("Language", 3);
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(menu.exitPanel.activeSelf);
        Assert.Equal("Nu Da", menu.noText.text + " " + menu.yesText.text);

        // Closing the gift panel must not quit. Only YesButton sets the quit request.
        menu.GiftButton();
        Assert.False(menu.giftPanel.activeSelf);
        Assert.False(Engine.QuitRequested);
        menu.YesButton();
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void HighScoreGoesToTheLeaderboardOnlyForASignedInPlayer()
    {
        PlayGamesPlatform games = PlayGamesPlatform.Instance;
        // PlayGamesPlatform.Instance is shared, so its recorded scores are cleared first. The
        // finally block signs out so a failure here can't leave later tests signed in.
        games.reportedScores.Clear();
        PlayerPrefs.SetInt("HighScore", 730);
        try
        {
            // While signed out, loading the menu reports nothing.
            Menu();
            Assert.Empty(games.reportedScores);

            // Once signed in, the next load posts the stored 730 to the leaderboard.
            games.SignInForTest(true);
            Menu();
            Assert.Equal(730, games.reportedScores[GPGSIds.leaderboard_the_best_pilots_of_the_universe]);
        }
        finally
        {
            games.SignInForTest(false);
        }
    }

    [Fact]
    public void SceneButtonsOpenTheirScenes()
    {
        // Each loader is checked by the scene it leaves active. The ones with a wait panel must
        // also show it.
        Add<LoadGameMods>().ToGameModsScene();
        Assert.Equal("GameMods", Scene);

        var ships = Add<ToShipSelectionScene>();
        ships.pleaseWait = Obj();
        ships.pleaseWait.SetActive(false);
        ships.LoadShipSelectionScene();
        Assert.Equal("ShipSelection", Scene);
        Assert.True(ships.pleaseWait.activeSelf);

        var survival = Add<LoadSurvivalScene>();
        survival.waitPanel = Obj();
        survival.waitPanel.SetActive(false);
        survival.ToSurvivalScene();
        Assert.Equal("SurvivalScene", Scene);
        Assert.True(survival.waitPanel.activeSelf);

        Add<LoadTheLevels>().LoadLevelSelectionScene();
        Assert.Equal("LevelSelectionScene", Scene);

        SceneManager.LoadScene("LevelLevel 3");
        // A Player object is created in level 3. After RestartTheGame reloads the same scene, it
        // must be gone.
        Obj("Player");
        Add<RestartGame>().RestartTheGame();
        Assert.Equal("LevelLevel 3", Scene);
        Assert.Null(GameObject.FindWithTag("Player"));

        // With the game paused, returning to the main menu must reset the time scale to 1.
        Time.timeScale = 0;
        Add<LoadMainMenu>().LoadMainMenuScene();
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LabelsFollowTheStoredLanguage()
    {
        PlayerPrefs.SetInt("Language", 3);
        var mods = Add<GameModsManager>();
        mods.backButton = Label();
        mods.missions = Label();
        mods.wait = Label();
        mods.survExplanation = Label();
        var wait = Add<WaitText>();
        wait.myText = Label();
        var shop = Add<ShopPanLanguage>();
        shop.buyText = Label();
        shop.freeText = Label();
        shop.resume = Label();
        shop.title = Label();
        // One frame lets all three scripts fill their labels in language 3.
        Engine.Frame();

        Assert.Equal("Înapoi Misiuni (Concurează în Clasament)", mods.backButton.text + " " + mods.missions.text + " " + mods.survExplanation.text);
        Assert.Equal("Se încarcă...", wait.myText.text);
        Assert.Equal("Nu ai destule diamante! Gratis Continua", shop.title.text + " " + shop.freeText.text + " " + shop.resume.text);
    }

    static MissionInfoManager Briefing(int mission)
    {
        // The mission number is stored before the scene loads, because the briefing reads it on
        // startup.
        PlayerPrefs.SetInt("Mission", mission);
        SceneManager.LoadScene("MissionInfo");
        var briefing = Add<MissionInfoManager>();
        briefing.dialogText = Label("scene");
        briefing.waitPanel = Obj();
        briefing.waitPanel.SetActive(false);
        Engine.Frame();
        return briefing;
    }

    [Fact]
    public void BriefingShowsTheStoredMissionAndOkOpensItsLevel()
    {
        PlayerPrefs.SetInt("Language", 2);
        MissionInfoManager briefing = Briefing(4);
        // Mission 4 shows its Italian text, and OK opens "LevelLevel 4" with the wait panel shown.
        Assert.StartsWith("Sembra che la distruzione", briefing.dialogText.text);

        briefing.OKButton();
        Assert.True(briefing.waitPanel.activeSelf);
        Assert.Equal("LevelLevel 4", Scene);
    }

    [Fact]
    public void UnknownMissionKeepsTheTextAndOpensNothing()
    {
        PlayerPrefs.SetInt("Language", 1);
        // Mission 10 has no text or level: the marker stays and OK leaves the briefing scene open.
        MissionInfoManager briefing = Briefing(10);
        briefing.OKButton();
        Assert.Equal("scene", briefing.dialogText.text);
        Assert.Equal("MissionInfo", Scene);
    }
}
