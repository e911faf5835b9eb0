/*
 * Holds two independent swaps, one per public method, each hiding one object and showing another.
 */
using UnityEngine;

public class toogle_palette_color : MonoBehaviour
{
	public GameObject show_object, hide_object;
	public GameObject show_object1, hide_object1;

	public void Show_hide_Buttons()
	{
		hide_object.SetActive(false);
		show_object.SetActive(true);
	}
	public void Show_hide_panels()
	{
		hide_object1.SetActive(false);
		show_object1.SetActive(true);
	}
}
