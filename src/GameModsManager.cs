/*
 * On start, sets four UI labels to English, Italian or Romanian text, chosen by the integer stored
 * under the Language preference.
 */
using UnityEngine.UI;
using UnityEngine;

public class GameModsManager : MonoBehaviour {

	public Text backButton;
	public Text missions;
	public Text wait;
	public Text survExplanation;
	 
	void Start () {
	
		Language ();

	}

	void Language(){

		// Any other stored value, including 0 when the key was never set, matches no branch and
		// leaves the labels' existing text as it is.
		if (PlayerPrefs.GetInt ("Language") == 1) { // English

			backButton.text = "Back";
			missions.text = "Missions";
            wait.text = "Loading";
			survExplanation.text = "(Compete in Leaderboard)";

		} else if (PlayerPrefs.GetInt ("Language") == 2) { // italian

			backButton.text = "Indietro";
			missions.text = "Missioni";
            wait.text = "Attendere prego...";
			survExplanation.text = "(Competere in Classifica)";

		} else if (PlayerPrefs.GetInt ("Language") == 3) { // romanian

			backButton.text = "Înapoi";
			missions.text = "Misiuni";
            wait.text = "Te rog aşteaptă..";
			survExplanation.text = "(Concurează în Clasament)";

		} 
	}
}
