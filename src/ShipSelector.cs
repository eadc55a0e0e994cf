/*
 * Button handlers that store a ship index from 0 to 3 under SelectedShip in PlayerPrefs, which
 * SpawnPlayers reads, and then load the level selection scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShipSelector : MonoBehaviour {

	public void FreeShip()
	{
		PlayerPrefs.SetInt("SelectedShip", 0);
		SceneManager.LoadScene("LevelSelectionScene");
	}

	public void SecondShip()
	{
		PlayerPrefs.SetInt("SelectedShip", 1);
		SceneManager.LoadScene("LevelSelectionScene");
	}

	public void ThirdShip()
	{
		PlayerPrefs.SetInt("SelectedShip", 2);
		SceneManager.LoadScene("LevelSelectionScene");
	}

	/// <summary>
	/// SpawnPlayers spawns raptorShip for index 3.
	/// </summary>
	public void TridentShip()
	{
		PlayerPrefs.SetInt("SelectedShip", 3);
		SceneManager.LoadScene("LevelSelectionScene");
	}
}
