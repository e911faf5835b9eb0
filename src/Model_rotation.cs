/*
 * Applies a configured alpha to the scroll image at start, and turns the podium about its vertical
 * axis to follow the scroll's horizontal position.
 */
using UnityEngine;
using UnityEngine.UI;

public class Model_rotation : MonoBehaviour
{
	public GameObject podium;
	public Image scroll;
	public float scroll_alpha;

	void Start()
	{

		Color tp = scroll.color;
		tp.a = scroll_alpha;
		scroll.color = tp;
	}

	public void Rotate_podium()
	{
		// An anchored x of 67 gives a yaw of -10 degrees.
		podium.transform.rotation = Quaternion.Euler(0, -scroll.GetComponent<RectTransform>().anchoredPosition.x / 6.7f, 0);
	}
}
