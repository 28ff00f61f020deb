/*
 * When the Player enters the trigger, activates fadein and swaps player1 and cam1 for player2 and
 * cam2.
 */
using UnityEngine;
using DG.Tweening;
public class playerenter : MonoBehaviour {
	public GameObject fadein,player1,player2,cam1,cam2;
	void Start () 
	{
	
	}

	void Update () 
	{
	
	}
	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "Player") {
			fadein.SetActive (true);
			player1.SetActive (false);
			player2.SetActive (true);
			cam1.SetActive (false);
			cam2.SetActive (true);
		}
	}
}
