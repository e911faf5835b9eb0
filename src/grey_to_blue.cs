using UnityEngine;
using UnityEngine.UI;

public class grey_to_blue : MonoBehaviour
{
	private string image_name;
	private string found_names;
	private Text TextName;
	public Sprite color_image;

	// Use this for initialization
	void Start()
	{

		image_name = this.transform.name;
		found_names = PlayerPrefs.GetString("Name", string.Empty);
		// Found picture names are kept as one concatenated string under "Name", so a substring
		// test decides whether the coloured sprite shows.
		if (found_names.Contains(image_name))
		{

			gameObject.GetComponent<Image>().sprite = color_image;
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
}
