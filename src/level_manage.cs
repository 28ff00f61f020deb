/*
 * Unlocks level buttons from a saved progress string and returns to the menu. Every frame Update
 * reads "savedlevel" from PlayerPrefs and makes a run of buttons interactable: "4" unlocks btn2,
 * each higher value unlocks one more button, and "12" unlocks btn2 through btn10. Any other value,
 * including the empty string PlayerPrefs returns for a missing key, unlocks nothing. This code
 * never sets a button back to non-interactable, so buttons unlocked earlier stay unlocked even if
 * the saved value later drops. Back optionally shows an interstitial ad and then loads the "Menu"
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class level_manage : MonoBehaviour {
	public Button btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn10;
	/// <summary>
	/// Holds the raw saved text, which is compared as a string, so "04" or " 4" would match no
	/// branch.
	/// </summary>
	string levelreached;
	// Use this for initialization
	void Start () {
		levelreached = PlayerPrefs.GetString("savedlevel");

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Reading again each frame means a change to "savedlevel" made elsewhere shows up on the
		// next frame.
		levelreached = PlayerPrefs.GetString ("savedlevel");



		// The value can equal only one of these literals, so at most one block runs per frame,
		// even though these are separate if statements and not else-if.
		if(levelreached == "4")
		{
			btn2.interactable = true;

			PlayerPrefs.SetString("savedlevel",levelreached);

		}

		if(levelreached == "5")
		{
			btn2.interactable = true;
			btn3.interactable = true;

			PlayerPrefs.SetString("savedlevel",levelreached);

		}
		if(levelreached == "6")
		{
			btn2.interactable = true;
			btn3.interactable = true;
			btn4.interactable = true;

			PlayerPrefs.SetString("savedlevel",levelreached);

		}
		if(levelreached == "7")
		{
			btn2.interactable = true;
			btn3.interactable = true;
			btn4.interactable = true;
			btn5.interactable = true;
			PlayerPrefs.SetString("savedlevel",levelreached);

		}
		if(levelreached == "8")
		{
			btn2.interactable = true;
			btn3.interactable = true;
			btn4.interactable = true;
			btn5.interactable = true;
			btn6.interactable = true;

			PlayerPrefs.SetString("savedlevel",levelreached);

		}
		if(levelreached == "9")
		{
			btn2.interactable = true;
			btn3.interactable = true;
			btn4.interactable = true;
			btn5.interactable = true;
			btn6.interactable = true;
			btn7.interactable = true;

			PlayerPrefs.SetString("savedlevel",levelreached);

		}
		if(levelreached == "10")
		{
			btn2.interactable = true;
			btn3.interactable = true;
			btn4.interactable = true;
			btn5.interactable = true;
			btn6.interactable = true;
			btn7.interactable = true;
			btn8.interactable = true;

			PlayerPrefs.SetString("savedlevel",levelreached);

		}
		if(levelreached == "11")
		{
			btn2.interactable = true;
			btn3.interactable = true;
			btn4.interactable = true;
			btn5.interactable = true;
			btn6.interactable = true;
			btn7.interactable = true;
			btn8.interactable = true;
			btn9.interactable = true;

			PlayerPrefs.SetString("savedlevel",levelreached);

		}
		// "12" is the highest value handled; "13" or above matches no block, so no button is
		// enabled by this frame.
		if(levelreached == "12")
		{
			btn2.interactable = true;
			btn3.interactable = true;
			btn4.interactable = true;
			btn5.interactable = true;
			btn6.interactable = true;
			btn7.interactable = true;
			btn8.interactable = true;
			btn9.interactable = true;
			btn10.interactable = true;

			PlayerPrefs.SetString("savedlevel",levelreached);

		}
	}

    /// <summary>
    /// The ad, when available, is shown, and the scene load follows right away whether or not an ad
    /// was shown.
    /// </summary>
    public void Back()
    {
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
        }
        SceneManager.LoadScene("Menu");
    }
}
