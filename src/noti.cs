/*
 * Freezes time at Start; ok resumes it, shows the timer and hides the notice.
 */
using UnityEngine;

public class noti : MonoBehaviour {
	public GameObject timer, notification;
	void Start () {
		Time.timeScale = 0;
	}

	void Update () {
	
	}
	public void ok()
	{
		Time.timeScale = 1;
		timer.SetActive (true);
		notification.SetActive (false);
	}
}
