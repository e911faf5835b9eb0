/*
 * Toggles every Animator in the scene between paused and playing, and swaps the button sprite to
 * show the next action.
 */
using UnityEngine;
using UnityEngine.UI;

public class pause_animation : MonoBehaviour
{

	public Button play_button;
	public Sprite play_image;
	public Sprite pause_image;
	/// <summary>
	/// True means animations are running, so the next press pauses them.
	/// </summary>
	private bool play_stop = true;

	public void Stop_all_animations()
	{
		if (play_stop)
		{
			Animator[] all_animators = FindObjectsOfType(typeof(Animator)) as Animator[];

			foreach (Animator anim in all_animators)
			{
				anim.speed = 0f;
			}
			play_stop = false;
			play_button.image.sprite = play_image;
		}

		else
		{
			Animator[] all_animators = FindObjectsOfType(typeof(Animator)) as Animator[];

			foreach (Animator anim in all_animators)
			{
				// Resuming sets speed 1 on all animators, including one frozen by
				// Transform_control.AnimationTime.
				anim.speed = 1f;
			}
			play_stop = true;
			play_button.image.sprite = pause_image;
		}

	}
}
