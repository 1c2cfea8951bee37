/*
 * On Awake, turns off multi-touch input for the whole application.
 */
namespace Peldevio.UI
{
	using UnityEngine;


	public class DisableMultitouch: MonoBehaviour
	{

		private void Awake()
		{
			Input.multiTouchEnabled = false;
		}

	}
}
