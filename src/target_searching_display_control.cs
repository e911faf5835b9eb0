/*
 * Hides the aim sign while the EasyAR image target is tracked and shows it when tracking is lost.
 * It also records each found target's first child name in the Name PlayerPrefs string.
 */
using EasyAR;
using UnityEngine;

public class target_searching_display_control : MonoBehaviour
{
	public ImageTargetBaseBehaviour model;
	public GameObject Aim_sign;
	private string found_names;

	void Start()
	{
		model.TargetFound += Found;
		model.TargetFound -= Lost;
		model.TargetLost += Lost;
		model.TargetLost -= Found;
	}
	void FixedUpdate()
	{
		// While the target is tracked, Found runs every physics step and re-reads the prefs each time.
		if (model.GameObjectActiveControl && model.gameObject.activeSelf)
		{
			Found(model);
		}

	}


	public void Found(TargetAbstractBehaviour img)
	{
		found_names = PlayerPrefs.GetString("Name", string.Empty);
		// Names are joined without separators and matched as substrings, so a name contained in an
		// earlier entry counts as already found.
		if (!found_names.Contains(img.transform.GetChild(0).name))
		{
			found_names = found_names + img.transform.GetChild(0).name;
			PlayerPrefs.SetString("Name", found_names);
		}
		Aim_sign.SetActive(false);
	}
	/// <summary>
	/// Lost only shows the aim sign again; recorded names are kept.
	/// </summary>
	public void Lost(TargetAbstractBehaviour img)
	{
		Aim_sign.SetActive(true);

	}
}
