/*
 * Hides an aiming prompt while an EasyAR image target is tracked and shows it when lost, and poses
 * a model from float inputs. Start caches the initial scale and local z, which ScaleControl and
 * MoveControl use as baselines.
 */
using UnityEngine;
using EasyAR;

public class Transform_without_moving : MonoBehaviour
{
	public Animator anim;
	public ImageTargetBaseBehaviour transformer_target;
	public GameObject Aim_text;

	public float x_value;
	public float y_value;
	public float z_value;
	public float z_move = 0.0f;
	public float trans_time = 0.0f;

	void Start ()
	{
		anim = GetComponent<Animator> ();

		x_value = transform.localScale.x;
		y_value = transform.localScale.y;
		z_value = transform.localScale.z;

		z_move = transform.localPosition.z;

		transformer_target.TargetFound += Found;
		transformer_target.TargetFound -= Lost;
		transformer_target.TargetLost += Lost;
		transformer_target.TargetLost -= Found;
	}

	void FixedUpdate ()
	{
		// Each fixed step hides the prompt again while the target's GameObject is active.
		if (transformer_target.GameObjectActiveControl && transformer_target.gameObject.activeSelf) {
			Found (transformer_target);
		}
	}

	public void Found (TargetAbstractBehaviour img)
	{
		Aim_text.SetActive (false);
	}

	public void Lost (TargetAbstractBehaviour img)
	{
		Aim_text.SetActive (true);
	}


	public void AnimationTime (float time_value)
	{
		// Speed zero holds the pose at the requested normalized time.
		anim.speed = 0.0f;
		trans_time = time_value;


		anim.Play ("Half_transform", -1, time_value);
		anim.Play ("Half_transform", 0, time_value);
	}

	public void ScaleControl (float scale_multiplyer)
	{
		// Scales uniformly from the cached start, e.g. (2,2,2) times 1.5 gives (3,3,3).
		transform.localScale = new Vector3 (x_value * scale_multiplyer
		, y_value * scale_multiplyer
		, z_value * scale_multiplyer);
	}

	public void MoveControl (float move_multiplyer)
	{
		// z_move 1 with 0.25 gives z 0.75.
		transform.localPosition = new Vector3 (transform.localPosition.x
		, transform.localPosition.y, z_move - move_multiplyer);

		anim.speed = 0.0f;
		// Clip time is five times the move, so 0.2 reaches normalized time 1.
		anim.Play ("Wheel_rotation1", -1, move_multiplyer * 5);
	}
}
