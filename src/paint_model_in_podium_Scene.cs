/*
 * Paints, and restores, the color of the model tagged painted_model through a shared material
 * list, and keeps colors in PlayerPrefs under the model name plus a suffix. paint_model saves the
 * original color once, applies new_color and stores it as the current color. restore_color reads
 * the saved original back, applies it and overwrites the current color. The new_color key is the
 * one paint_model_from_library reads at start.
 */
using System.Globalization;
using UnityEngine;

public class paint_model_in_podium_Scene : MonoBehaviour
{
	public Material[] material_list;
	public Color new_color;
	public GameObject Parent_Podium;

	public void paint_model()
	{
		GameObject chosen_model = GameObject.FindGameObjectWithTag("painted_model");
		foreach (Material mat in material_list)
		{
			if (mat.ToString().Contains(chosen_model.transform.name))
			{
				// Saving the default only when it is absent keeps the first unpainted color, even
				// after repeated paints.
				if (!PlayerPrefs.HasKey(chosen_model.transform.name + "default_color"))
				{
					PlayerPrefs.SetString(chosen_model.transform.name + "default_color", mat.color.ToString());
				}
				mat.SetColor("_Color", new_color);
				// This is stored as Color.ToString text, the form that restore_color and
				// paint_model_from_library parse.
				PlayerPrefs.SetString(chosen_model.transform.name + "new_color", mat.color.ToString());
			}
		}
	}
	public void restore_color()
	{
		GameObject chosen_model = GameObject.FindGameObjectWithTag("painted_model");
		foreach (Material mat in material_list)
		{
			// Models never painted have no default_color key, so their materials are left
			// unchanged.
			if (mat.ToString().Contains(chosen_model.transform.name) && PlayerPrefs.HasKey(chosen_model.transform.name + "default_color"))
			{
				string saved_color = PlayerPrefs.GetString(chosen_model.transform.name + "default_color");
				string[] channels = saved_color.Substring(5, saved_color.Length - 6).Split(',');
				// Alpha of the stored original is dropped and set to 1.
				Color default_color = new Color(float.Parse(channels[0], CultureInfo.InvariantCulture), float.Parse(channels[1], CultureInfo.InvariantCulture), float.Parse(channels[2], CultureInfo.InvariantCulture), 1f);
				mat.SetColor("_Color", default_color);
				PlayerPrefs.SetString(chosen_model.transform.name + "new_color", mat.color.ToString());
			}
		}
	}

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}
}
