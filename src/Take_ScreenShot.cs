/*
 * Hides the aiming canvas, captures the screen and saves it to the gallery through NativeGallery,
 * then shows the flash object briefly.
 */
using System.Collections;
using UnityEngine;

public class Take_ScreenShot : MonoBehaviour
{
	public Canvas hide_aim;
	public GameObject flash;

	public void Take_Screenshot()
	{
		StartCoroutine(TakeScreenshotAndSave());
	}
	private IEnumerator TakeScreenshotAndSave()
	{


		// Waiting for the end of a frame after hiding the canvas lets one frame render without it,
		// so ReadPixels captures no aim overlay.
		yield return new WaitForEndOfFrame();
		hide_aim.enabled = false;
		yield return new WaitForEndOfFrame();
		Texture2D ss = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

		ss.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		ss.Apply();

		// The file name pattern carries a {0} placeholder, and the result of the save call is
		// logged.
		Debug.Log("Permission result: " + NativeGallery.SaveImageToGallery(ss, "Hero_photo", "My_hero {0}.png", null));
		Destroy(ss);

		hide_aim.enabled = true;


		flash.SetActive(true);
		// A realtime wait keeps the 0.2 second flash independent of time scale.
		yield return new WaitForSecondsRealtime(0.200f);
		flash.SetActive(false);


	}
}
