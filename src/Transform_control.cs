/*
 * Drives this object's Animator and scale from outside calls: it records the starting scale,
 * scrubs a named clip to a normalized time and rescales relative to that recorded scale; key 1
 * restarts the clip.
 */
using UnityEngine;

public class Transform_control : MonoBehaviour
{
	public Animator anim;
	public float x_value;
	public float y_value;
	public float z_value;

	// Use this for initialization
	void Start()
	{
		anim = GetComponent<Animator>();
		x_value = transform.localScale.x;
		y_value = transform.localScale.y;
		z_value = transform.localScale.z;

	}

	// Update is called once per frame
	void Update()
	{

		if (Input.GetKeyDown("1"))
		{
			anim.Play("Transformer_moves", -1, 0f);
			print("1 pressed");
		}
	}
	public void AnimationTime(float time_value)
	{
		// Speed zero freezes the animator on the frame picked by time_value, a normalized time
		// where 0.5 is the middle of the clip.
		anim.speed = 0f;
		anim.Play("Transformer_moves", -1, time_value);
	}
	public void ScaleControl(float scale_multiplyer)
	{
		// Multiplies the scale recorded in Start, so 2 doubles the original size rather than the
		// current one; Start must have run first.
		transform.localScale = new Vector3(x_value * scale_multiplyer, y_value * scale_multiplyer, z_value * scale_multiplyer);
	}
}
