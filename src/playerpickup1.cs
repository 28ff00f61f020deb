/*
 * Runs the phone pick-up scene. On Player entry it switches to Player2 and cam2 and hides the pick
 * trigger and box. After the clip's length, the phone moves from table to hand and levelcomplete
 * shows. After 0.3 s more, control returns to Player1 and cam1 and box1 appears. pickes does the
 * same phone swap at once, with no camera change.
 */
using UnityEngine;
using System.Collections;
using SWS;


public class playerpickup1 : MonoBehaviour {
	public Animator picked;
	public AnimationClip picks;
	public GameObject pickcollider,player,positions,phone,phonehand,phonehand1,phonetable,phonetable1,levelcomplete;
	public BoxCollider pickeds;
	public GameObject Player1,Player2,cam1,cam2,box,box1;
	public Transform pos;
	public float rot = -178.75f;
	void Start () {
	
	}

	void Update () {
	
	}

	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "Player") {
			Player1.SetActive (false);
			Player2.SetActive (true);
			cam1.SetActive (false);
			cam2.SetActive (true);
			pickcollider.SetActive (false);
			box.SetActive (false);
			StartCoroutine (changed ());
			pickeds.enabled = false;
		}
	}
	void wait()
	{
	}
	IEnumerator changed()
	{
	
		// Waits picks.length seconds of scaled time, so a 2.5 s clip gives a 2.5 s wait.
		yield return new WaitForSeconds (picks.length);
		phonetable.SetActive (false);
		phonetable1.SetActive (true);
		phonehand.SetActive (true);
		phonehand1.SetActive (false);
		levelcomplete.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		Player1.SetActive (true);
		Player2.SetActive (false);
		cam1.SetActive (true);
		cam2.SetActive (false);
		box1.SetActive (true);
	}
	public void pickes()
	{
		phonetable.SetActive (false);
		phonetable1.SetActive (true);
		phonehand.SetActive (true);
		phonehand1.SetActive (false);
		levelcomplete.SetActive (true);
	}
}
