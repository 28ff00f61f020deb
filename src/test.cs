/*
 * Switches between interview panels: tr shows the second panel, while tr1 and tr2 show the third,
 * and tr2 also shows the win object.
 */
using UnityEngine;

public class test : MonoBehaviour {
	int count;
	public GameObject interview,interview1,interview2,youwon;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void tr()
	{
		interview1.SetActive (true);
		interview.SetActive (false);

	}
	public void tr1()
	{
		interview1.SetActive (false);
		interview.SetActive (false);
		interview2.SetActive (true);
	}
	/// <summary>
	/// Same as tr1 plus activating youwon.
	/// </summary>
	public void tr2()
	{
		interview1.SetActive (false);
		interview.SetActive (false);
		interview2.SetActive (true);
		youwon.SetActive (true);
	}
}
