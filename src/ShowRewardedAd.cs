/*
 * Repeats a web request until one succeeds, then initializes Unity Ads. After that, a button can
 * play the rewardedVideo placement, and a fully watched ad adds 20 diamonds in PlayerPrefs. NoNet
 * shows an error panel while ads are still uninitialized.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ShowRewardedAd : MonoBehaviour {

	public GameObject errorAdvice;


	private bool unityAdsInitialized = false;

	private string androidGameID = "YOUR_ANDROID_GAME_ID";

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(checkInternetConnection());
	}

	public IEnumerator checkInternetConnection() {
		float timeCheck = 2f;
		while (!unityAdsInitialized) {

			using WWW www = new WWW ("http://google.com");
			var t1=   Time.fixedTime;
			yield return www;
			if (www.error == null) {

				Advertisement.Initialize (androidGameID,false);
				unityAdsInitialized = true;

				break;

			} else {

				// Failed attempts are spaced at least timeCheck apart. For example, a request that
				// fails after 0.5 s waits another 1.5 s before retrying.
				var t2= Time.fixedTime - t1;
				if (t2 < timeCheck) 
				{
					yield return new WaitForSeconds (timeCheck -t2);
				}
			}


		}
	}

	public void NoNet()
	{
		if (!unityAdsInitialized) {

			errorAdvice.SetActive (true);

		}
	}

	public void ShowRequestedAd()
	{

		// If the placement is not ready, nothing is shown and no result callback fires.
		if (Advertisement.IsReady ("rewardedVideo")) {


			ShowOptions options = new ShowOptions ();

			options.resultCallback = HandleShowResult;

			Advertisement.Show ("rewardedVideo", options);

		}

	}

	void HandleShowResult(ShowResult result)
	{
		switch (result) 
		{
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");

			AddDiamonds ();

			break;

		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;

		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

	void AddDiamonds()
	{
		// A missing key reads as 0, so the first reward stores 20.
		PlayerPrefs.SetInt ("Diamante", PlayerPrefs.GetInt ("Diamante") + 20);
	}

}
