/*
 * At start, reapplies a saved paint color to each listed material whose name contains this
 * object's name, reading the string stored under the object name plus new_color.
 */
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
			if (mat.ToString().Contains(gameObject.transform.name))
			{
				if (PlayerPrefs.HasKey(transform.name + "new_color"))
				{
					string saved_color = PlayerPrefs.GetString(transform.name + "new_color");
					// The saved text is Color.ToString output such as RGBA(1.000, 0.500, 0.000,
					// 1.000); dropping the first five characters and the last one leaves the comma
					// list.
					string[] channels = saved_color.Substring(5, saved_color.Length - 6).Split(',');
					// Only red, green and blue are read from the saved text; alpha is always set
					// to 1.
					Color painted_color = new Color(float.Parse(channels[0], CultureInfo.InvariantCulture), float.Parse(channels[1], CultureInfo.InvariantCulture), float.Parse(channels[2], CultureInfo.InvariantCulture), 1f);
					mat.SetColor("_Color", painted_color);

				}
			}
		}
	}

	// Update is called once per frame
	void Update()
	{
	}
}
