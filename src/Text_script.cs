/*
 * Shows the camera hint text while the object named ImageTarget is missing or inactive, and hides
 * it while that object is active.
 */
using UnityEngine;

public class Text_script : MonoBehaviour
{
	public GameObject target_activated;

	public GameObject Text;
	public int finded = 0;
	void Start()
	{

		target_activated = GameObject.Find("ImageTarget");
		Text = GameObject.Find("text_for_camera");

	}

	// Update is called once per frame
	void Update()
	{
		if (target_activated != null && target_activated.activeSelf && target_activated.activeInHierarchy)
		{
			Text.SetActive(false);
			// This counts frames in which the target was active, not separate detections.
			finded = finded + 1;
		}
		else
		{
			Text.SetActive(true);
		}

	}
}
