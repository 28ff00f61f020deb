using UnityEngine;
using UnityEngine.SceneManagement;
using Heyzap;

public class level_selection : MonoBehaviour {
	public string levelname;
	// Use this for initialization
	void Start () {
		HZBannerAd.Hide ();

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// levelname goes through PlayerPrefs so the Loading scene knows which scene to open next.
	/// </summary>
	public void OnMouseDown()
	{
        if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }
        PlayerPrefs.SetString("leveltoload", levelname);
		Application.LoadLevel ("Loading");

	}
}
