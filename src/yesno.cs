using UnityEngine;

/// <summary>
/// Has no fields, and both Unity callbacks are empty, so attaching it changes nothing.
/// </summary>
public class yesno : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
