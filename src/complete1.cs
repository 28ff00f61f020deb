/*
 * When the Player enters, swaps to cam2 and player2 and hides the HUD and levelcompletes. Three
 * seconds later, invoke restores the view and shows standingpoint, but levelcompletes stays
 * hidden.
 */
using UnityEngine;

public class complete1 : MonoBehaviour {
	public GameObject cam1,cam2,player1,player2,canvas,levelcompletes,standingpoint;
	void Start () {
	
	}

	void Update () {
	
	}
	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "Player") {
			cam1.SetActive (false);
			cam2.SetActive (true);
			player1.SetActive (false);
			player2.SetActive (true);
			canvas.SetActive (false);
			levelcompletes.SetActive (false);
			Invoke ("invoke", 3);
		}
	}
	void invoke()
	{
		cam1.SetActive (true);
		cam2.SetActive (false);
		player1.SetActive (true);
		player2.SetActive (false);
		canvas.SetActive (true);
		standingpoint.SetActive (true);
	}
}
