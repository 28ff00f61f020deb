using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class projection : MonoBehaviour {
	public GameObject changesprites,lightdir,lightspot,youwon,cam1,cam2,cam3,changesprites1;
	public Sprite[] Rend;
	public Button button;
	int count;
	bool onetime = true;
	public Animator[] staff;
	void Start () 
	{
		lightdir.SetActive (false);
	}

	void Update () 
	{
		// count rises on each press of change. The button is disabled on the first press, so the
		// count is expected to stay at 1. onetime starts the sprite sequence once.
		if (count == 1) {
			lightspot.SetActive (true);
			if (onetime) {
				Invoke ("wait", 1.0f);
				onetime = false;
			}

		}
	}
	public void change()
	{
		button.interactable = false;
		count++;	
		Debug.Log (count);
	}
	/// <summary>
	/// Chained Invokes step through Rend indices 0 to 2, so Rend needs at least 3 sprites. The
	/// chain then runs the camera and laughing animations; about 9.9 s pass from wait to the win
	/// screen.
	/// </summary>
	void wait()
	{
		changesprites.GetComponent<SpriteRenderer> ().sprite = Rend [0];
		Invoke ("wait1", 1.3f);

	}
	void wait1()
	{
		changesprites.GetComponent<SpriteRenderer> ().sprite = Rend [1];
		Invoke ("wait2", 1.5f);

	}
	void wait2()
	{
		changesprites.GetComponent<SpriteRenderer> ().sprite = Rend [2];
		changesprites1.GetComponent<SpriteRenderer> ().sprite = Rend [2];
		Invoke ("wait3", 1.7f);
	}
	void wait3()
	{
		cam1.SetActive (false);
		cam2.SetActive (true);
		// staff needs at least 5 entries, since indices 0, 3 and 4 are used.
		staff [0].Play ("Laughing");
		staff [3].Play ("Laughing");
		Invoke ("wait4", 2.5f);
	}
	void wait4()
	{
		staff [4].Play ("Defeat");
		Invoke ("wait5", 2.9f);
		cam2.SetActive (false);
		cam3.SetActive (true);
	}
	void wait5()
	{
		youwon.SetActive (true);
		Time.timeScale = 0;
	}
}
