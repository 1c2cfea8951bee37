/*
 * Duration presets passed to camera fades. Lower values are quicker, so VeryFast at 0.45 finishes
 * before Default at 1.5.
 */
namespace Utils.CameraHelper
{
	public static class CameraSpeed
	{
		public const float Default = 1.5f;
		public const float Fast = 0.75f;
		public const float VeryFast = 0.45f;
	}
}
