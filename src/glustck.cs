/*
 * Fifteen seconds after Start, starts the manager walking along his spline. When the manager tag
 * enters, complete.checks picks the outcome. At 0 he stops, the cameras switch and youlose shows
 * after 2 s. At 1 he gets stuck and youwon shows after 1.5 s.
 */
using UnityEngine;
using System.Collections;
using SWS;
public class glustck : MonoBehaviour {
	public Animator Manager;
	public GameObject colliders,managersobject,youlose,youwon,cam1,cam2;
	splineMove moves;
	void Start () {
		StartCoroutine (changes ());
		moves = managersobject.GetComponent<splineMove> ();
	}

	void Update () {

	}
	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "manager") {
			if (complete.checks == 0) {
				Manager.SetBool ("walk", false);
				moves.Stop ();
				cam1.SetActive (false);
				cam2.SetActive (true);
				Invoke ("lose", 2.0f);
			}
			if (complete.checks == 1) {
				Manager.SetBool ("stuck", true);
				moves.Stop ();
				Invoke ("won", 1.5f);
			}

		}
	}
	void wait()
	{
		Manager.SetBool ("stuck", false);
		colliders.SetActive(false);	
		
	}
	void lose()
	{
		youlose.SetActive (true);
	}
	void won()
	{
		youwon.SetActive (true);
		// With timeScale at 0, scaled waits and Invokes no longer advance until the scale is set
		// again.
		Time.timeScale = 0;
	}
	IEnumerator changes()
	{
		yield return new WaitForSeconds (15f);
		Manager.SetBool ("walk", true);
		moves.enabled = true;

	}
}
