// EasyAR tracker stand-in: there is no camera, so the host says when a marker is seen or lost.
using System;
using UnityEngine;

namespace EasyAR
{
	public class TargetAbstractBehaviour : MonoBehaviour
	{
		public event Action<TargetAbstractBehaviour> TargetFound;
		public event Action<TargetAbstractBehaviour> TargetLost;

		// A setting: the target's object is shown while it is tracked and hidden while it is not.
		public bool GameObjectActiveControl = true;

		public void Found()
		{
			if (GameObjectActiveControl)
			{
				gameObject.SetActive(true);
			}
			TargetFound?.Invoke(this);
		}

		public void Lost()
		{
			TargetLost?.Invoke(this);
			if (GameObjectActiveControl)
			{
				gameObject.SetActive(false);
			}
		}
	}

	public class ImageTargetBaseBehaviour : TargetAbstractBehaviour
	{
	}
}
