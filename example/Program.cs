// Plays the engine's part for the game's first screen, the main menu: stores the language given as
// the argument (1 English, 2 Italian, 3 Romanian) and a diamond count as the phone's saved
// preferences would hold them, builds the MainMenu scene, runs a few frames, presses Exit and then
// Yes, and prints what the screen shows.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static int Main(string[] args)
    {
        PlayerPrefs.SetInt("Language", args.Length > 0 ? int.Parse(args[0]) : 1);
        PlayerPrefs.SetInt("Diamante", 120);

        SceneManager.LoadScene("MainMenu");
        MenuManager menu = new GameObject("MenuManager").AddComponent<MenuManager>();
        menu.diamondText = Label("DiamondText");
        menu.assistTutDialog = new GameObject("AssistTutDialog");
        menu.assistTutText = Label("AssistTutText");
        menu.assistImage = new GameObject("AssistImage");
        menu.presidentImage = new GameObject("PresidentImage");
        menu.presidTutDialog1 = new GameObject("PresidTutDialog1");
        menu.presidTutDialog2 = new GameObject("PresidTutDialog2");
        menu.waitPanel = new GameObject("WaitPanel");
        menu.exitPanel = new GameObject("ExitPanel");
        menu.exitPanel.SetActive(false);
        menu.noText = Label("NoText");
        menu.yesText = Label("YesText");
        menu.exitPanelText = Label("ExitPanelText");
        menu.presidentText1 = Label("PresidentText1");
        menu.presidentText2 = Label("PresidentText2");
        menu.startButtonText = Label("StartButtonText");
        menu.freeButtonText = Label("FreeButtonText");
        menu.exitButtonText = Label("ExitButtonText");
        menu.giftPanel = new GameObject("GiftPanel");
        menu.giftText = Label("GiftText");

        Engine.Frame(3);
        Console.WriteLine("Diamonds: " + menu.diamondText.text);
        Console.WriteLine("Buttons: " + menu.startButtonText.text + " | " + menu.freeButtonText.text + " | " + menu.exitButtonText.text);
        Console.WriteLine("Sergeant Emma: " + menu.assistTutText.text);
        Console.WriteLine("President: " + menu.presidentText1.text);

        menu.Exit();
        Engine.Frame();
        Console.WriteLine("Exit prompt: " + menu.exitPanelText.text + " [" + menu.noText.text + "] [" + menu.yesText.text + "]");

        menu.YesButton();
        while (!Engine.QuitRequested)
        {
            Engine.Frame();
        }
        Console.WriteLine("The game asked to quit.");
        return 0;
    }

    static Text Label(string name) => new GameObject(name).AddComponent<Text>();
}
