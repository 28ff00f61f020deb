using UnityEngine;
using System.Collections;
using SWS;
using UnityEngine.UI;

public class managers : MonoBehaviour {
	public GameObject managerobject, cam1, cam2, canvas, levelfail, notification, timer, headphone, headphonehand, playerpick, phone, bell;
	public Animator mananger;
	splineMove move;
	void Start () {
		Time.timeScale = 1;
		cam1.SetActive (false);
		cam2.SetActive (true);
		move = managerobject.GetComponent<splineMove> ();
		StartCoroutine (playes ());
	}		

	void Update () {
	}
	/// <summary>
	/// Scripted intro: the manager drops headphones, takes a phone call, walks the spline, then the
	/// scene switches to cam1 and the notice and fail screens appear. Waits total about 19 seconds
	/// of game time before levelfail shows; the last 3 run in 0.1 slow motion until ok is pressed.
	/// </summary>
	IEnumerator playes()
	{
		yield return new WaitForSeconds (2f);
		mananger.SetBool ("drop", true);
		yield return new WaitForSeconds (1f);
		headphonehand.SetActive (false);
		headphone.SetActive (true);
		bell.SetActive (true);
		mananger.SetBool ("drop", false);
		yield return new WaitForSeconds (1f);
		mananger.Play ("phonetalk2");
		mananger.SetBool ("pickphone", true);
		mananger.SetBool ("drop", true);
		mananger.SetBool ("walk", false);
		yield return new WaitForSeconds (1f);
		phone.SetActive (true);
		yield return new WaitForSeconds (7f);
		mananger.SetBool ("walk", true);
		// The spline mover is fetched in Start and stays disabled until here, so the manager holds
		// still during the call.
		move.enabled = true;
		yield return new WaitForSeconds (4f);
		cam1.SetActive (true);
		cam2.SetActive (false);
		canvas.SetActive (true);
		notification.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		Time.timeScale = 0.1f;
		yield return new WaitForSeconds (3f);
		levelfail.SetActive (true);
		playerpick.SetActive (true);
	}

	/// <summary>
	/// Button handler for the notice: restores normal time and starts the timer.
	/// </summary>
	public void ok()
	{
		Time.timeScale = 1;
		notification.SetActive (false);
		timer.SetActive (true);

	}
}
