using System.Globalization;
using UnityEngine;

public class paint_model_from_library : MonoBehaviour
{
	public Material[] material_list;

	// Use this for initialization
	void Start()
	{
		foreach (Material mat in material_list)
		{
			// A material is picked when its name string contains this object's name.
			if (mat.ToString().Contains(gameObject.transform.name))
			{
				if (PlayerPrefs.HasKey(transform.name + "new_color"))
				{
					string temp_val_1 = PlayerPrefs.GetString(transform.name + "new_color");
					// Cuts the "RGBA(" prefix and the closing bracket from Color.ToString(), so
					// "RGBA(1.000, 0.500, 0.000, 1.000)" splits into four parts.
					string[] temp_val_2 = temp_val_1.Substring(5, temp_val_1.Length - 6).Split(',');
					Color new_bluelight = new Color(float.Parse(temp_val_2[0], CultureInfo.InvariantCulture), float.Parse(temp_val_2[1], CultureInfo.InvariantCulture), float.Parse(temp_val_2[2], CultureInfo.InvariantCulture), 1f);
					mat.SetColor("_Color", new_bluelight);

				}
				else
				{
					continue;
				}
			}
		}
	}

	// Update is called once per frame
	void Update()
	{
	}
}
