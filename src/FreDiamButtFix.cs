/*
 * Deactivates both the assigned menu and resume objects in one call.
 */
using UnityEngine;

public class FreDiamButtFix : MonoBehaviour {

	public GameObject menu;
	public GameObject resume;

	public void CloseShopPanel(){

		menu.SetActive (false);
		resume.SetActive (false);
	}
}
