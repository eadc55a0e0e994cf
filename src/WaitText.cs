/*
 * Localizes one wait message at startup from the saved Language preference; values other than 1, 2
 * or 3 keep the text already set.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaitText : MonoBehaviour
{
	public Text myText;
	
	// Use this for initialization
	void Start ()
	{
		if(PlayerPrefs.GetInt("Language")==1)
		{
			myText.text = "Please wait...";
		}
		else if(PlayerPrefs.GetInt("Language")==2)
		{
			myText.text = "Attendere prego...";
		}
		else if(PlayerPrefs.GetInt("Language")==3)
		{
			myText.text = "Se încarcă...";
		}
	}
}
