/*
 * On Player entry, plays the glu animation for 4 seconds. It then clears the flag, swaps colliders
 * for colliders1 and shows levelcomplete.
 */
using UnityEngine;

public class glu : MonoBehaviour {
	public Animator Player,Manager;
	public GameObject colliders,colliders1,levelcomplete;
	void Start () {
	
	}

	void Update () {
	
	}
	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "Player") {
			Player.SetBool ("glu", true);
			Invoke("wait",4.0f);

		}
	}
	void wait()
	{
		Player.SetBool ("glu", false);
		colliders.SetActive (false);
		colliders1.SetActive (true);
		levelcomplete.SetActive (true);
	}
}
