using UnityEngine;
using UnityEngine.SceneManagement;

public class ShipSelector : MonoBehaviour {

	/// <summary>
	/// Saves the picked index, then opens level selection.
	/// </summary>
	public void FreeShip()
	{
		PlayerPrefs.SetInt("SelectedCharacter", 0);
		SceneManager.LoadScene("LevelSelectionScene");
	}

	public void SecondShip()
	{
		PlayerPrefs.SetInt("SelectedCharacter", 1);
		SceneManager.LoadScene("LevelSelectionScene");
	}

	public void ThirdShip()
	{
		PlayerPrefs.SetInt("SelectedCharacter", 2);
		SceneManager.LoadScene("LevelSelectionScene");
	}

	public void TridentShip()
	{
		PlayerPrefs.SetInt("SelectedCharacter", 3);
		SceneManager.LoadScene("LevelSelectionScene");
	}
}
