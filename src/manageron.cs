/*
 * When the Player enters, activates the manager and swaps player1, cam1, the timer, the HUD texts
 * and the destination point for player2 and laptop2.
 */
using UnityEngine;

public class manageron : MonoBehaviour {
	public GameObject manager,timer,cam1,player1,player2,canvas,timetext,destinationpoint,laptop1,laptop2;
	void Start () {
	
	}
	
	void Update () {
	}
	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "Player") {
			manager.SetActive (true);
			timer.SetActive (false);
			player1.SetActive (false);
			player2.SetActive (true);
			cam1.SetActive (false);
			canvas.SetActive (false);
			timetext.SetActive (false);
			destinationpoint.SetActive (false);
			laptop1.SetActive (false);
			laptop2.SetActive (true);
		}
	}

}
