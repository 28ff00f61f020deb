/*
 * Hides the banner ad, waits two seconds, then loads the scene named in "leveltoload".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Heyzap;

public class loadingscript : MonoBehaviour {
	string leveltobeloaded;
	// Use this for initialization
	void Start () {
		HZBannerAd.Hide ();

		Invoke ("wait", 2f);

	
	}

	void wait()
	{
		Application.LoadLevel (PlayerPrefs.GetString ("leveltoload"));
	}
}
