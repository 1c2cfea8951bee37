using UnityEngine;

namespace Behaviours
{
	/// <summary>
	/// The image of a sticker lying on a pile.
	/// </summary>
	public class UnityUIStickerImage : MonoBehaviour
	{
	}
}
