using UnityEngine;

public class complete : MonoBehaviour {
	public GameObject cam1,cam2,player1,player2,canvas;
	/// <summary>
	/// Static flag read by glustck: 1 means the player reached this zone before the manager
	/// arrived.
	/// Start sets it back to 0, so each load of the level starts unreached.
	/// </summary>
	public static int checks =0;
	void Start () {
		checks = 0;
	}
	void Update () {
	
	}
	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "Player") {
			cam1.SetActive (false);
			cam2.SetActive (true);
			player1.SetActive (false);
			player2.SetActive (true);
			canvas.SetActive (false);
			checks = 1;
			Debug.Log (checks);
		}
	}

}
