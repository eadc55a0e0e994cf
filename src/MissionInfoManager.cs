/*
 * Shows the briefing for the mission number stored in PlayerPrefs "Mission", in the language
 * stored under "Language" (1 English, 2 Italian, 3 Romanian), and OKButton loads the matching
 * level scene. Both keys are only read here and are expected to be set before this scene opens.
 * Start selects the text once, first by mission and then by language. OKButton turns the same
 * mission number into the scene name "LevelLevel N". For a mission outside 1 to 9, or a language
 * outside 1 to 3, the text keeps its scene value. For a mission outside 1 to 9, OKButton also
 * loads no scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MissionInfoManager : MonoBehaviour {


    /// <summary>
    /// Receives the single briefing string selected in Start.
    /// </summary>
    [SerializeField]
    public Text dialogText;

	/// <summary>
	/// Activated by OKButton before the scene load. SceneManager.LoadScene finishes the switch at a
	/// later frame, so the panel stays visible until the new scene replaces this one.
	/// </summary>
	[SerializeField]
	public GameObject waitPanel;

    // Use this for initialization
    void Start () {

        // Each branch reads PlayerPrefs again instead of caching the value. Both keys stay
        // unchanged while Start runs, so exactly one mission branch at most is taken.
        if (PlayerPrefs.GetInt("Mission") == 1)
        {
            // Inside a mission, the nested branch picks the string by language code, using the
            // same codes as the main menu.
            if (PlayerPrefs.GetInt("Language") == 1)
            {
                dialogText.text = "Our radars have detected a movement for a couple of seconds in the area 6. Your mission is to go there and verify what's happening.";
            }
            else if (PlayerPrefs.GetInt("Language") == 2)
            {
                dialogText.text = "I nostri radar hanno dettetato un movimento per alcuni secondi nell'area 6. La vostra mssione è di andare nell'area 6 per vedere che cosa si succede";

            }
            else if (PlayerPrefs.GetInt("Language") == 3)
            {
                dialogText.text = "Radarele noastre au detectat pentru câteva secunde o mişcare în zona 6. Misiunea voastră este să mergeţi în zona 6 pentru a verifica ce se întâmplă.";

            }
        }

        else if (PlayerPrefs.GetInt("Mission") == 2)
        {
            if (PlayerPrefs.GetInt("Language") == 1)
            {
                dialogText.text = "It seems that last time they just wanted to see how strong we are, but this time we are attacked by a much more bigger numbuer of enemies with stronger spaceships. Do whatever you can to stop them! ";
            }
            else if (PlayerPrefs.GetInt("Language") == 2)
            {
                dialogText.text = "Sempra che l'ulima volta loro hanno voluto solo vedere quanto siamo forti, però questa volta siamo attaccati di un numero più grandi di nemici con navi spaziali molto più forti. Fate tutto che potete per fermarli! ";
            }
            else if (PlayerPrefs.GetInt("Language") == 3)
            {
                dialogText.text = "Se pare că data trecută au vrut doar să vadă de ce suntem în stare, de data asta insă suntem atacați de un număr mai mare de inamici cu nave de luptă mai puternice. Faceți tot ce puteți să îi opriți!";
            }
        }

        else if (PlayerPrefs.GetInt("Mission") == 3)
        {
            if (PlayerPrefs.GetInt("Language") == 1)
            {
                // The ship count and time limit are only part of the displayed text; nothing in
                // this class checks them.
                dialogText.text = "We've discovered the planet from wich the reptillians extract much of their war resources. Your mission is to destroy at least 28 carrier ships in maximum 4 minutes.";
            }
            else if (PlayerPrefs.GetInt("Language") == 2)
            {
                dialogText.text = "Noi abbiamo scoperto il pianeta da cui i rettiliani estraggono la maggior parte delle loro risorse di guera. La vostra missione è didistrugere 28 navi di trasporto in massimo 4 minuti.";
            }
            else if (PlayerPrefs.GetInt("Language") == 3)
            {
                dialogText.text = "Am aflat planeta din care reptilienii işi extrag o mare parte din resursele lor pentru război. Misiunea voastră este să distrugeţi cel puţin 28 de nave transportatoare în maxim 4 minute!";
            }
        }
        else if (PlayerPrefs.GetInt("Mission") == 4)
        {
            if (PlayerPrefs.GetInt("Language") == 1)
            {
                dialogText.text = "It seems that the destruction of those carriers made them really angry...because a very large number of enemies with more powerfull spaceships are heading towards us. This battle will be the hardest battle in wich you've ever fought. Remember that you fight for your families and don't let the fear overwhelm you! Now let's stop them! ";
            }
            else if (PlayerPrefs.GetInt("Language") == 2)
            {
                dialogText.text = "Sembra che la distruzione di quelli navi di trasporto li a fatto arrabbiare moltissimo...perché un gran numero di nemici con navi spaziali più potenti vengono verso di noi. Questa battaglia sarà la più difficile battaglia in cui avete combatutto mai. Ricordate che lottate per le vostre famiglie. Adesso, dai andiamo a battaglia!";
            }
            else if (PlayerPrefs.GetInt("Language") == 3)
            {
                dialogText.text = "Se pare că distrugerea acelor transportatoare ia înfuriat foarte mult...deoarece un număr mare de inamici cu nave mult mai puternice se îindreaptă spre noi. Bătălia aceasta va fi cea mai grea bătălie în care ați luptat vreodată. Amintiți-vă că luptați pentru familiile voastre și nu vă lăsați cuprinși de frică! Acum hai să-i oprim!";
            }
        }

        else if (PlayerPrefs.GetInt("Mission") == 5)
        {
            // Missions 5, 7 and 9 use short briefings, while the even-numbered missions carry the
            // longer story text.
            if(PlayerPrefs.GetInt("Language") == 1)
            {
                dialogText.text = "Be ready more enemies are coming!";
            }
            else if (PlayerPrefs.GetInt("Language") == 2)
            {
                dialogText.text = "Essere pronti! Più nemici stanno venendo verso di noi.";
            }
            else if (PlayerPrefs.GetInt("Language") == 3)
            {
                dialogText.text = "Fiţi pregătiţi! Mai mulţi inamici vin spre noi.";
            }
        }

        else if (PlayerPrefs.GetInt("Mission") == 6)
        {
            if (PlayerPrefs.GetInt("Language") == 1)
            {
                dialogText.text = "It's time to help the planet Adra. Our mission is to stop the reptilians to come near the planet. ";
            }
            else if (PlayerPrefs.GetInt("Language") == 2)
            {
                dialogText.text = "è il momento di aiutare il pianeta Adra. La nostra missione è impedire i rettiliani di avvicinarsi al pianeta ";
            }
            else if (PlayerPrefs.GetInt("Language") == 3)
            {
                dialogText.text = " A venit timpul să îi ajutăm pe adrarieni. Misiunea noastră este să-i împiedicăm pe reptilieni să se aproprie de planeta Adra.";
            }
        }

        else if(PlayerPrefs.GetInt("Mission") == 7)
        {
            // Missions 7 to 9 test the language with separate ifs instead of else-if. Language
            // holds one value, so at most one test matches and the result is the same.
            if (PlayerPrefs.GetInt("Language") == 1)
            {
                dialogText.text = "Our radars detected more enemies. Be ready for another assault!";
            }
            if (PlayerPrefs.GetInt("Language") == 2)
            {
                dialogText.text = "I nostri radar hanno rilevato più nemici. Essere pronti per un altro assalto!";
            }

            if (PlayerPrefs.GetInt("Language") == 3)
            {
                dialogText.text = "Radarele noastre au detectat mai mulài inamici. Fiţi gata pentru un alt asalt!";
            }
        }

        else if (PlayerPrefs.GetInt("Mission") == 8)
        {
            // Language 2 and 3 below are still tested after a Language 1 match, but they are
            // false, so the English text stays.
            if (PlayerPrefs.GetInt("Language") == 1)
            {
                dialogText.text = "Today is our turn to attack. Our allies and a big part of our troops will attack the planet Za wich is the mother planet of the reptilians this will determine them to send the big part of their troops to protect it. Meanwhile we will attack the planet wich the reptilians conquered a year ago. Soldiers, the whole universe put their hope in us! Let's not disappoint them!";
            }
            if (PlayerPrefs.GetInt("Language") == 2)
            {
                dialogText.text = "Oggi è il nostro turno per attaccare. I nostri aleati e gran parte delle nostre truppe attaccheranno il pianeta Za che è il pianeta madre di rettiliani che causerà loro di inviare la magior parte delle loro truppe per proteggerlo. Nel frattempo noi attaccheremo il pianeta che i rettiliani hanno conquistato un anno fa. Soldati l'intero universo crede in noi! ";
            }

            if (PlayerPrefs.GetInt("Language") == 3)
            {
                dialogText.text = "Astăzi este rândul nostru să atacăm. Aliaţii noştrii şi o mare parte din trupele noastre vor ataca planeta Za care este planeta mamă a reptilienilor ceea ce îi va determina să-şi trimită majoritatea trupelor pentru a o apăra. Între timp noi vom ataca planeta pe care reptilienii au cucerito acum un an. Soldaţi, tot universul şi-a pus speranţa în noi! Hai să nu-i dezamăgim!";
            }
        }

        else if (PlayerPrefs.GetInt("Mission") == 9)
        {
            if (PlayerPrefs.GetInt("Language") == 1)
            {
                dialogText.text = "Good job soldiers! Keep on fighting!";
            }
            if (PlayerPrefs.GetInt("Language") == 2)
            {
                dialogText.text = "Bravo soldati! Continuate a lottare!";
            }

            if (PlayerPrefs.GetInt("Language") == 3)
            {
                dialogText.text = "Bună trabă soldaţi! Continuaţi să luptaţi!";
            }
        }

    }


    /// <summary>
    /// Maps the mission number straight to a scene name; for example, Mission 4 loads "LevelLevel
    /// 4". Each name must match a scene added to the build settings, or LoadScene fails at runtime.
    /// </summary>
    public void OKButton()
    { 
		// The panel is shown before the mission check, so with a mission number outside 1 to 9 it
		// appears and no scene is loaded.
		waitPanel.SetActive(true);

        // The branches must stay in step with the ones in Start. A mission with a briefing but no
        // branch here would show its text and then never load.
        if (PlayerPrefs.GetInt("Mission") == 1)
        {
            SceneManager.LoadScene("LevelLevel 1");
        }

        else if (PlayerPrefs.GetInt("Mission") == 2)
        {
            SceneManager.LoadScene("LevelLevel 2");
        }

        else if (PlayerPrefs.GetInt("Mission") == 3)
        {
            SceneManager.LoadScene("LevelLevel 3");
        }

        else if (PlayerPrefs.GetInt("Mission") == 4)
        {
            SceneManager.LoadScene("LevelLevel 4");
        }

        else if (PlayerPrefs.GetInt("Mission") == 5)
        {
            SceneManager.LoadScene("LevelLevel 5");
        }

        else if (PlayerPrefs.GetInt("Mission") == 6)
        {
            SceneManager.LoadScene("LevelLevel 6");
        }

        else if(PlayerPrefs.GetInt("Mission") == 7)
        {
            SceneManager.LoadScene("LevelLevel 7");
        }

        else if (PlayerPrefs.GetInt("Mission") == 8)
        {
            SceneManager.LoadScene("LevelLevel 8");
        }

        else if (PlayerPrefs.GetInt("Mission") == 9)
        {
            SceneManager.LoadScene("LevelLevel 9");
        }
    }
}
