/*
 * Instantiates the ship prefab that matches the saved SelectedShip index, at this object's
 * position and with no rotation.
 */
using UnityEngine;

public class SpawnPlayers : MonoBehaviour {

	public GameObject freeShip;
	public GameObject secondShip;
	public GameObject tridentShip;
	public GameObject raptorShip;

	// Use this for initialization
	void Start () 
	{
		// GetInt returns 0 for a missing key, so with no saved choice the free ship spawns. Values
		// outside 0 to 3 spawn nothing.
		if (PlayerPrefs.GetInt ("SelectedShip") == 0) {

			Instantiate (freeShip, transform.position, Quaternion.identity);

		}
		else if (PlayerPrefs.GetInt ("SelectedShip") == 1) {

			Instantiate (secondShip, transform.position, Quaternion.identity);

		}
		else if (PlayerPrefs.GetInt ("SelectedShip") == 2) {

			Instantiate (tridentShip, transform.position, Quaternion.identity);

		}
		else if (PlayerPrefs.GetInt ("SelectedShip") == 3) {

			Instantiate (raptorShip, transform.position, Quaternion.identity);

		}
	}
}
