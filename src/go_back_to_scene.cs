using UnityEngine;
using UnityEngine.SceneManagement;

public class go_back_to_scene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Switch_Scene()
	{
		// Default_scene has to be in the build settings to load by name.
		SceneManager.LoadScene("Default_scene");
	}
}
