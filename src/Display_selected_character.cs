using UnityEngine;

public class Display_selected_character : MonoBehaviour {
	public GameObject Parent_Podium;
	private GameObject selected_hero;
	// Use this for initialization
	void Start () 
	{
		// Shows the podium child whose name was saved as Hero_activator when a hero was picked.
		selected_hero = Parent_Podium.transform.Find (PlayerPrefs.GetString ("Hero_activator", string.Empty)).gameObject;
		selected_hero.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
