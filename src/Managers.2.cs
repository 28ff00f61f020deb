/*
 * Eight seconds after Start, sets the manager's walk flag and enables Managerobject's splineMove.
 */
using UnityEngine;
using System.Collections;
using SWS;

public class Managers : MonoBehaviour {
	public Animator manager;
	splineMove move;
	public GameObject Managerobject;

	void Start () {
		// The coroutine waits before touching move, so the assignment below happens before move is
		// used.
		StartCoroutine (changes ());
		move = Managerobject.GetComponent<splineMove> ();
	}
	void Update () {
		
	}
	IEnumerator changes()
	{
		yield return new WaitForSeconds (8f);
		manager.SetBool ("walk", true);
		move.enabled = true;
	}

}
