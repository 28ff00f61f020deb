/*
 * Each poster shows its button while the Player is inside its trigger. post, run from that button,
 * turns players toward pos, starts the poster animation and raises the shared count. changes swaps
 * the poster sprite after 1.5 s, clears the flag 0.5 s later and hides the destination after 1 s
 * more.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class posters : MonoBehaviour {
	public GameObject button,changed,destinatio,players,pos,youwon;
	public Animator player;
	public Sprite rend;
	/// <summary>
	/// Static, so it is shared by every poster; Start sets it back to 0, so a reloaded scene starts
	/// a new tally.
	/// </summary>
	public static int count=0;
	void Start () {
		count = 0;
	}

	void Update () {
		// While count stays at 4, each poster's Update schedules wait every frame, so youwon
		// appears 2 s after the fourth post.
		if (count == 4) {
			Invoke ("wait", 2.0f);
		}
	}
	void wait()
	{
		youwon.SetActive (true);
	}
	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "Player") {
			button.SetActive (true);
		}
	}

	void OnTriggerExit(Collider obj)
	{
		if (obj.gameObject.tag == "Player") {
			button.SetActive (false);
		}
	}
	public void post()

	{
		player.SetBool ("poster", true);
		StartCoroutine (changes ());
		players.transform.LookAt ( pos.transform.position);
		button.SetActive (false);
		count++;
		Debug.Log (count);
	}
	IEnumerator changes()
	{
		yield return new WaitForSeconds (1.5f);
		changed.GetComponent<SpriteRenderer> ().sprite = rend;
		yield return new WaitForSeconds (0.5f);
		player.SetBool ("poster", false);
		yield return new WaitForSeconds (1);
		button.SetActive (false);	
		destinatio.SetActive (false);
	}
}
