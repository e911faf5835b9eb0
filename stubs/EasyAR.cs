// EasyAR tracker stand-in: there is no camera, so the host says when a marker is seen or lost.
using System;
using UnityEngine;

namespace EasyAR
{
	public class TargetAbstractBehaviour : MonoBehaviour
	{
		public event Action<TargetAbstractBehaviour> TargetFound;
		public event Action<TargetAbstractBehaviour> TargetLost;

		public bool GameObjectActiveControl => gameObject.activeSelf;

		public void Found()
		{
			gameObject.SetActive(true);
			TargetFound?.Invoke(this);
		}

		public void Lost()
		{
			TargetLost?.Invoke(this);
			gameObject.SetActive(false);
		}
	}

	public class ImageTargetBaseBehaviour : TargetAbstractBehaviour
	{
	}
}
