/*
 * Swap-stack variant of StackView, with no behaviour of its own.
 */
using Scenes.Dashboard.Views.Main.Stacks;
using UnityEngine;

namespace Scenes.Dashboard.Views.Main
{
	public sealed class SwapStackView : StackView
	{
	}
}
