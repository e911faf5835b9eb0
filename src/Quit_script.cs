/*
 * Offers one public method that exits the running application.
 */
using UnityEngine;

public class Quit_script : MonoBehaviour
{
	public void quitGame()
	{
		Application.Quit();
	}
}
