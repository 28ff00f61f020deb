/*
 * Freezes time at Start until ok resumes it and hides the notification.
 */
using UnityEngine;

public class noti1 : MonoBehaviour {
	public GameObject notification;
	void Start () {
		Time.timeScale = 0;
	}

	void Update () {
	
	}
	public void ok()
	{
		Time.timeScale = 1;
		notification.SetActive (false);
	}
}
