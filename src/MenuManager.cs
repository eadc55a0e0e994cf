/*
 * Runs the main menu. Start reports the saved high score to a Google Play Games leaderboard when
 * the player is signed in, then hides the tutorial if it was already finished and fills every text
 * in the language chosen by PlayerPrefs "Language" (1 English, 2 Italian, 3 Romanian). Update
 * redraws the diamond count each frame and opens the exit confirmation on Escape. Button handlers
 * move through the tutorial dialogs and store progress flags in PlayerPrefs, so a later Start can
 * hide what the player has already seen. They also confirm or cancel quitting and close the gift
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using Facebook.Unity;
using UnityEngine.Advertisements;


public class MenuManager : MonoBehaviour {

    /// <summary>
    /// Shows the PlayerPrefs "Diamante" count, which is read again in Start and on every frame.
    /// </summary>
    [SerializeField]
    public Text diamondText;

    //Tutorial
    [SerializeField]
    public GameObject assistTutDialog;

    /// <summary>
    /// Filled only by DialogTextButton, and only when Language is 1, 2 or 3.
    /// </summary>
    [SerializeField]
    public Text assistTutText;

    [SerializeField]
    public GameObject assistImage;

    [SerializeField]
    public GameObject presidentImage;

    /// <summary>
    /// First page of the president's speech; its text is replaced once and then the page is hidden
    /// by SkipButtonP1.
    /// </summary>
    [SerializeField]
    public GameObject presidTutDialog1;

    /// <summary>
    /// Second page of the president's speech, hidden by SkipButtonP2.
    /// </summary>
    [SerializeField]
    public GameObject presidTutDialog2;




    [SerializeField]
    public GameObject waitPanel;

    /// <summary>
    /// Opened both by Escape in Update and by Exit, and closed by NoButton; YesButton quits from
    /// it.
    /// </summary>
    [SerializeField]
    public GameObject exitPanel;

    [SerializeField]
    public Text noText, yesText;

    [SerializeField]
    public Text exitPanelText, presidentText1, presidentText2;

	[SerializeField]
	public Text startButtonText, freeButtonText, exitButtonText;

	//gift panel
	[SerializeField]
	public GameObject giftPanel;

	[SerializeField]
	public Text giftText;



    // Use this for initialization
    void Start () {

        //save the player current highscore on the leaderboard:
        AddScoreToLeaderboard(PlayerPrefs.GetInt("HighScore"), GPGSIds.leaderboard_the_best_pilots_of_the_universe);


		// GetInt returns 0 for a missing key, so a new player sees 0 diamonds.
		diamondText.text = PlayerPrefs.GetInt("Diamante").ToString();

        // This call can only hide the tutorial objects; when the flag is not 1 they keep the
        // active state set in the scene.
        CheckTutorial();

        // For any Language value other than 1, 2 or 3, DialogTextButton and ButtonsText change
        // nothing, and the texts keep their scene values.
        DialogTextButton();

        ButtonsText();

        
 
    }
	
	// Update is called once per frame
	void Update () {

		// The count is read again every frame, so diamonds stored by other code appear without any
		// notification.
		diamondText.text = PlayerPrefs.GetInt("Diamante").ToString();

        // Unity maps the Android back button to Escape. The body repeats Exit so both routes show
        // the same localized panel.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            exitPanel.SetActive(true);

            if (PlayerPrefs.GetInt("Language") == 1)
            {
                exitPanelText.text = "Are you sure you want to exit?";

                noText.text = "No";
                yesText.text = "Yes";
            }
            else if (PlayerPrefs.GetInt("Language") == 2)
            {
                exitPanelText.text = "Sei siguro che vuoi uscire?";

                noText.text = "No";
                yesText.text = "Si";
            }
            else if (PlayerPrefs.GetInt("Language") == 3)
            {
                exitPanelText.text = "Eşti sigur că vrei să ieşi?";

                noText.text = "Nu";
                yesText.text = "Da";
            }
        }
    }

    /// <summary>
    /// MainMenuTutorial becomes 1 through SkipButtonP2 or SkipButtonAssist. Once it is set, every
    /// later Start hides both the assistant and the president dialogs.
    /// </summary>
    void CheckTutorial()
    {
        if (PlayerPrefs.GetInt("MainMenuTutorial") == 1)
        {
            assistImage.SetActive(false);
            assistTutDialog.SetActive(false);
            presidentImage.SetActive(false);
            presidTutDialog1.SetActive(false);
            presidTutDialog2.SetActive(false);
        }
        
    }

    /// <summary>
    /// presidentText1 ends mid-sentence in all three languages; SkipButtonP1 replaces it with the
    /// rest of the sentence on the first press.
    /// </summary>
    void DialogTextButton()
    {
        if (PlayerPrefs.GetInt("Language") == 1)
        {
            assistTutText.text = "Hello soldiers and welcome to the military spaceship Astra. I am sergent Emma and I will train you to become the best! First of all, if you press the FREE button you will receive 20 diamonds and if you like the game you can announce your friends about it by pressing the SHARE button and you will receive 20 diamonds. To begin press the START button. To compete in the international leaderboard press the SURVIVAL button.";

            presidentText1.text = "Dear inhabitants of this planet, unfortunately I am here to give you a very sad news. After they have already conquered  two planets in two years, yesterday the reptilians attacked the planet Adra. It is very clear that the reptilians are attacking first the planets with armies wicker than theirs and now they are attacking  the planet Adra because they found out that ";

            presidentText2.text = "One thing is certain! If nobody will help the beings of the planet Adra, the reptilians will become much stronger and than we will have no chance against them. That's why I together with the parliament of the planet Earth have decided to help the planet Adra in the battle against the reptilians! And I invite every planet to join us!";
        }

        else if (PlayerPrefs.GetInt("Language") == 2)
        {
            assistTutText.text = "Ciao soldati e benvenuto su l'astronave militare Astra. Io sono sergente Emma e io vi allenerò per diventare i migliori! Prima di tutto, se premi il pulsante GRATUITO riceverai 20 diamanti e se ti piace il gioco puoi annunciare i tuoi amici premendo il pulsante SHARE più riceverai 20 diamanti. Per iniziare premi il pulsante INIZIA. Per competere nella classifica mondiale premi il pulsante SURVIVAL.";

            presidentText1.text = "Cari abitanti di questo pianeta, sfortunatamente io sono qui per darvi una triste notizia. Dopo che hanno conquistato due pianeti in due anni, ieri i rettiliani hanno attaccato il pianeta Adra. E' molto chiaro che i rettiliani attaccano prima i pianeti che hanno eserciti più deboli di loro e adesso attaccano il pianeta Adra perché";

            presidentText2.text = "Una cosa è certa! Se nessuno non aiuterà il pianeta Adra, i rettiliani diventeranno più forti è quindi non avremo nessuna possibilita contro di loro. Per qusto io insieme con il parlamento di pianeta Terra abbiamo deciso di aiutare il pianeta Adra in battaglia contro i rettiliani. Io invito tutti i pianeti ad unirsi a noi.";
        }

        else if (PlayerPrefs.GetInt("Language") == 3)
        {
            presidentText1.text = "Dragi locuitori ai acestei planete, din păcate mă aflu în faţa voastră pentru a vă da o veste tristă. După ce au cucerit deja două planete în doi ani, ieri reptilienii au atacat planeta Adra. Este foarte clar că reptilienii atacă mai întâi planetele care au armate mai slabe decât a lor iar acum atacă planeta Adra";

            presidentText2.text = "Un lucru e sigur! Dacă nimeni nu-i va ajuta pe cei de pe planeta Adra, reptilienii vor deveni mai puternici iar atunci nu vom avea nici o şansă împotriva lor. De aceea eu împreună cu parlamentul planetei Pământ am decis să ajutăm planeta Adra în lupta împotriva reptilienilor! Şi invit cât mai multe planete          să ni se alăture!";

            assistTutText.text = "Salut soldaţi și bun venit pe nava spațială militară Astra. Eu sunt sergent Emma şi vă voi antrena să deveniţi cei mai buni! În primul rând, dacă apeşi butonul GRATIS vei primii 20 diamante iar dacă îti place jocul poţi să îi anunţi şi pe prietenii tăi apăsând butonul SHARE în plus vei primii 20 diamante. Pentru a începe apasă butonul START. Pentru a concura în clasamentul mondial apasă butonul SURVIVAL.";
   
        }


    }

    /// <summary>
    /// Two-step handler. While PresidentTut is not 1, a press swaps presidentText1 for the
    /// continuation text. When PresidentTut is 1, a press hides the first dialog instead. For
    /// example, starting from 0: the first press shows the continuation and stores 1, and the
    /// second press hides the page.
    /// </summary>
    public void SkipButtonP1()
    {
        
        // PresidentTut is kept in PlayerPrefs across sessions. After it has been set once, any
        // later first press hides the page at once and the continuation is not shown.
        if (PlayerPrefs.GetInt("PresidentTut") == 1)
            presidTutDialog1.SetActive(false);

        else if (PlayerPrefs.GetInt("Language") == 3)
            presidentText1.text = " deoarece au aflat că planeta Adra vroia să cumpere tehnologie militară mai avansată de la alte planete iar dacă se întâmpla asta reptilienilor le-ar fi fost mai greu să o cucerească. Este foarte clar că reptilienii vor să cucerească tot universul şi deşi liderii universului simt asta, de frică continuă să se mintă singuri că asta nu se va întâmpla.";

        else if (PlayerPrefs.GetInt("Language") == 2)
            presidentText1.text = "hanno scoperto che il pianeta Adra voleva comprare tecnologia militare più avanzata e se ciò si accadeva loro sarebbero stati più difficile di conquistarlo. E' molto chiaro che i rettiliani vogliono di conquistare l'intero universo ma anche se i leader dell'universo sentono ciò loro continuano di sperare che ciò non accadrà ";

        else if (PlayerPrefs.GetInt("Language") == 1)
            presidentText1.text = "the planet Adra wanted to buy more advanced military technology from other planets and if that would've happened it would've been much harder for them to conquer it.It is also very clear that the reptilians want to conquer the whole universe and even if the leaders of the universe feel this, they keep on lying themselves that this will never happen.";

        // This is stored after the branch, so the press that shows the continuation is also the
        // press that arms hiding for the next one.
        PlayerPrefs.SetInt("PresidentTut", 1);

    }

    /// <summary>
    /// Closes the second page and marks the whole menu tutorial as done, so that CheckTutorial
    /// hides every tutorial object on the next Start.
    /// </summary>
    public void SkipButtonP2()
    {

        presidentImage.SetActive(false);
        presidTutDialog2.SetActive(false);

        PlayerPrefs.SetInt("MainMenuTutorial", 1);

 

    }

    /// <summary>
    /// Sets the same MainMenuTutorial flag as SkipButtonP2, so finishing either the assistant or
    /// the president part suppresses both the next time the menu starts.
    /// </summary>
    public void SkipButtonAssist()
    {

        assistImage.SetActive(false);
        assistTutDialog.SetActive(false);

        PlayerPrefs.SetInt("MainMenuTutorial", 1);
    }  




    /// <summary>
    /// The Romanian start label is the same word as the English one, "Start".
    /// </summary>
    public void ButtonsText()
    {
        if (PlayerPrefs.GetInt("Language") == 1)
        {
            startButtonText.text = "Start";
            freeButtonText.text = "Free";
            exitButtonText.text = "Exit";
        }

        else if (PlayerPrefs.GetInt("Language") == 2)
        {
            startButtonText.text = "Inizia";
            freeButtonText.text = "Gratuito";
            exitButtonText.text = "Uscita";
        }

        else if (PlayerPrefs.GetInt("Language") == 3)
        {
            startButtonText.text = "Start";
            freeButtonText.text = "Gratis";
            exitButtonText.text = "Iesire";
        }
    }

    /// <summary>
    /// Same panel and texts as the Escape branch in Update, for an on-screen exit button.
    /// </summary>
    public void Exit()
    {
        exitPanel.SetActive(true);

        if (PlayerPrefs.GetInt("Language") == 1)
        {
            exitPanelText.text = "Are you sure you want to exit?";

            noText.text = "No";
            yesText.text = "Yes";
        }
        else if (PlayerPrefs.GetInt("Language") == 2)
        {
            exitPanelText.text = "Sei siguro che vuoi uscire?";

            noText.text = "No";
            yesText.text = "Si";
        }
        else if (PlayerPrefs.GetInt("Language") == 3)
        {
            exitPanelText.text = "Eşti sigur că vrei să ieşi?";

            noText.text = "Nu";
            yesText.text = "Da";
        }
      
    }

    //Save to the leaderboard:
    public void AddScoreToLeaderboard(long score, string leaderboard)
    {
        // Nothing is reported when the player is not signed in. The result callback is empty, so
        // the outcome of ReportScore is ignored.
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ReportScore(score, leaderboard, (bool succes) =>
            {

            });
        }
    }

    /// <summary>
    /// Application.Quit has no effect in the Unity Editor; it closes only a built player.
    /// </summary>
    public void YesButton()
    {
            Application.Quit();
    }

    /// <summary>
    /// Hides the confirmation and leaves the menu as it was.
    /// </summary>
    public void NoButton()
    {
        exitPanel.SetActive(false);
    }

    //gift
    public void GiftButton()
    {
        // Only hides the panel; giftText is not changed here.
        giftPanel.SetActive(false);
    }

}
