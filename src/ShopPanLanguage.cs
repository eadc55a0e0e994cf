/*
 * Sets the shop panel's four labels once at startup from the saved Language preference, using
 * English, Italian or Romanian text for values 1, 2 or 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPanLanguage : MonoBehaviour
{
	public Text buyText;
	public Text freeText;
	public Text resume;
	public Text title;

	void Start()
	{
		// Any other value, including 0 when the key was never saved, leaves the labels' existing
		// text unchanged.
		if(PlayerPrefs.GetInt("Language")==1)
		{
			title.text = "You need more diamonds!";
			buyText.text = "Buy";
			freeText.text = "Free";
			resume.text = "Resume";
		}
		else if(PlayerPrefs.GetInt("Language")==2)
		{
			title.text = "Hai bisogno di più diamante!";
			buyText.text = "Compra";
			freeText.text = "Gratuito";
			resume.text = "Riprende";
		}
		else if(PlayerPrefs.GetInt("Language")==3)
		{
			title.text = "Nu ai destule diamante!";
			buyText.text = "CumpĂrĂ";
			freeText.text = "Gratis";
			resume.text = "Continua";
		}
		
	}
}
