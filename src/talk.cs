/*
 * When an object tagged D enters, plays the Talking animation and shows the talk texts. Seven
 * seconds later, it returns to player1 and cam1, hides ofc1 and shows the controls.
 */
using UnityEngine;
using System.Collections;

public class talk : MonoBehaviour {
	public GameObject player1,player2,ofc1,cam1,cam2,controls,satfftalk,talktext;
	public Animator ofc;
	void Start () {
	
	}

	void Update () {
	
	}
	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "D") {
			ofc.Play ("Talking");
			StartCoroutine (change ());
			talktext.SetActive (true);
			satfftalk.SetActive (true);
		}
	}
	IEnumerator change()
	{
		yield return new WaitForSeconds (7);
		player1.SetActive (true);
		player2.SetActive (false);
		ofc1.SetActive (false);
		cam1.SetActive (true);
		cam2.SetActive (false);
		controls.SetActive (true);
	}
}
