using UnityEngine;

public class Display_selected_character : MonoBehaviour {
	public GameObject Parent_Podium;
	private GameObject finded_object;
	// Use this for initialization
	void Start () 
	{
		// Shows the podium child whose name was saved as Hero_activator when a hero was picked.
		finded_object = (Parent_Podium.transform.Find (PlayerPrefs.GetString ("Hero_activator", string.Empty))).gameObject;
		finded_object.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
