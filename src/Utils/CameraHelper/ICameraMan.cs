/*
 * Camera contract whose calls each return a queueable rather than void; FadeTo's duration defaults
 * to CameraSpeed.Default.
 */
using Peldevio.Queues;

namespace Utils.CameraHelper
{
	public interface ICameraMan
	{
		IQueueable EnableCamera ();
		IQueueable DisableCamera ();
		IQueueable SetTo (string cameraName);
		IQueueable FadeTo (string cameraName, float duration = CameraSpeed.Default);
	}
}
