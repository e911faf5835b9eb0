/*
 * Drives a tracked loader model from UI calls. Start and stop methods set one of four motion flags
 * and play wheel clips, and FixedUpdate moves or turns the parent object on each physics step
 * while a flag is true. The slider-style methods instead freeze the animator at speed 0 and jump a
 * clip to a given normalized time. Start must run first, since it fetches the animator, parent and
 * base scale the other methods use.
 */
using UnityEngine;
using EasyAR;

public class EV3_loader_control : MonoBehaviour {

	public Animator anim;
	public ImageTargetBaseBehaviour EV3_target;

	public float x_value;
	public float y_value;
	public float z_value;
	public float z_move;

	public float trans_time;

	public GameObject parent_object;
	public float velocity;
	public float rot_velocity;

	bool motion_start_stop = false;
	bool backward_motion_start_stop = false;
	bool left_rotation_start_stop = false;
	bool right_rotation_start_stop = false;

	public GameObject Aim_text;

	private void Start () 
	{

		anim = GetComponent<Animator> ();
		parent_object = transform.parent.gameObject;

		// The base scale is cached once, so ScaleControl multiplies the original size instead of
		// compounding: multiplier 2 on scale 0.5 gives 1.
		x_value = parent_object.transform.localScale.x;
		y_value = parent_object.transform.localScale.y;
		z_value = parent_object.transform.localScale.z;
		z_move = transform.localPosition.z;
		// Found hides and Lost shows the aim text as the image target is gained or lost.
		EV3_target.TargetFound += Found;
		EV3_target.TargetFound -= Lost;
		EV3_target.TargetLost += Lost;
		EV3_target.TargetLost -= Found;
	}
	private void FixedUpdate()
	{
		Move_forvard ();
		Move_backward ();
		Rotate_right ();
		Rotate_left ();
		// While the target's object is active, this hides the aim text again on every step, so the
		// text stays shown only while that object is inactive.
		if (EV3_target.GameObjectActiveControl && EV3_target.gameObject.activeSelf)
		{
			Found (EV3_target);
		}
	}
	public void Found(TargetAbstractBehaviour img)
	{
		Aim_text.SetActive (false);
	}
	public void Lost(TargetAbstractBehaviour img)
	{
		Aim_text.SetActive (true);
	}
	public void Lift_control(float time_value)
	{
		anim.speed = 0f;
		anim.Play ("Lifting_animation", -1, time_value);
	}
	public void ScaleControl(float scale_multiplyer)
	{
		parent_object.transform.localScale = new Vector3 (x_value*scale_multiplyer,y_value*scale_multiplyer,z_value*scale_multiplyer);
	}
	public void Catch_control(float time_value)
	{
		anim.speed = 0f;
		anim.Play ("Catching_animation", -1, time_value);
	}
	/// <summary>
	/// Gives the position within one step: 135 with step 90 is 1.5 steps, minus 1, giving 0.5.
	/// </summary>
	public float Saw(float value, float step)
	{
		float steps = value / step;
		return steps - Mathf.Abs (Mathf.Floor (steps));
	}
	public void Rotation_control(float rotation_angle)
	{
		anim.speed = 0f;
		parent_object.transform.rotation = Quaternion.Euler (0f, rotation_angle, 0f);
		anim.Play ("Left_wheel_animation", -1, Saw(rotation_angle, 90f));
		// The right wheel runs at the mirrored time. At 30 degrees the left clip sits at 0.333 and
		// the right at 0.667.
		anim.Play ("Right_wheel_animation", -1, 1 - Saw(rotation_angle, 90f));

	}
	public void Motion_start()
	{
		motion_start_stop = true;
		anim.speed = 1f;
		anim.Play ("Right_wheel_animation1", -1, 0f);
		anim.Play ("Left_wheel_animation1", -1, 0f);
	}
	public void Motion_stop()
	{ 
		motion_start_stop = false;
		// Speed is shared by all clips, so stopping any motion freezes the wheel animation even if
		// another flag is still set.
		anim.speed = 0f;

	}
	public void Move_forvard()
	{
		if (motion_start_stop)
		{
			// Translate works in local space, so this moves along the model's own negative z at
			// velocity units per second.
			parent_object.transform.Translate (-Vector3.forward * velocity * Time.deltaTime);
		}
	}
	// Same, just backward.
	public void Backward_motion_start()
	{
		backward_motion_start_stop = true;
		anim.speed = 1f;
		anim.Play ("Right_wheel_animation2", -1, 0f);
		anim.Play ("Left_wheel_animation2", -1, 0f);
	}
	public void Backward_motion_stop()
	{ 
		backward_motion_start_stop = false;
		anim.speed = 0f;
	}
	public void Move_backward()
	{
		if (backward_motion_start_stop)
		{
			parent_object.transform.Translate (Vector3.forward * velocity * Time.deltaTime);
		}
	}
	// -------------------ROTATION CONTROL---------------------
	public void Right_rotation_start()
	{
		right_rotation_start_stop = true;
		anim.speed = 1f;
		anim.Play ("Right_wheel_animation1", -1, 0f);
		anim.Play ("Left_wheel_animation2", -1, 0f);
	}
	public void Right_rotation_stop()
	{ 
		right_rotation_start_stop = false;
		anim.speed = 0f;

	}
	public void Rotate_right()
	{
		if (right_rotation_start_stop)
		{
			parent_object.transform.Rotate(-Vector3.up, rot_velocity * Time.deltaTime);
		}
	}
	// Same, just in the other direction.
	public void Left_rotation_start()
	{
		left_rotation_start_stop = true;
		anim.speed = 1f;
		anim.Play ("Right_wheel_animation2", -1, 0f);
		anim.Play ("Left_wheel_animation1", -1, 0f);
	}
	public void Left_rotation_stop()
	{ 
		left_rotation_start_stop = false;
		anim.speed = 0f;
	}
	public void Rotate_left()
	{
		if (left_rotation_start_stop)
		{
			parent_object.transform.Rotate(Vector3.up, rot_velocity * Time.deltaTime);
		}
	}
}
