/*
 * Loads a scene by name, one public method per level, with level1 loading "Scene" and each later
 * levelN loading "Scene N-1".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelselect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void level1()
	{
		SceneManager.LoadScene ("Scene");
	}
	public void level2()
	{
		// Example: level2 loads "Scene 1", not "Scene 2".
		SceneManager.LoadScene ("Scene 1");
	}
	public void level3()
	{
		SceneManager.LoadScene ("Scene 2");
	}
	public void level4()
	{
		SceneManager.LoadScene ("Scene 3");
	}
	public void level5()
	{
		SceneManager.LoadScene ("Scene 4");
	}
	public void level6()
	{
		SceneManager.LoadScene ("Scene 5");
	}
}
