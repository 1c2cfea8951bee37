using DG.Tweening;
using Peldevio.Queues;
using UnityEngine;

namespace Utils.CameraHelper
{
	/// <summary>
	/// Moves the main camera to the pose of the scene object named after a camera position, such
	/// as "Desk".
	/// </summary>
	public class CameraMan : ICameraMan
	{
		public IQueueable EnableCamera ()
		{
			return Q.Delegation(() => Camera.main.enabled = true);
		}

		public IQueueable DisableCamera ()
		{
			return Q.Delegation(() => Camera.main.enabled = false);
		}

		public IQueueable SetTo (string cameraName)
		{
			return FadeTo(cameraName, 0);
		}

		public IQueueable FadeTo (string cameraName, float duration = CameraSpeed.Default)
		{
			return Q.Lazy(() =>
			{
				var camera = Camera.main.transform;
				var target = GameObject.Find(cameraName).transform;
				return Q.Parallel(Q.Tween(camera.DOMove(target.position, duration)), Q.Tween(camera.DORotate(target.eulerAngles, duration)));
			});
		}
	}
}
