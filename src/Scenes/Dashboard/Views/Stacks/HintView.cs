using Peldevio.Mediation;

namespace Scenes.Dashboard.Views.Stacks
{
	public sealed class HintMapping : ViewMapping
	{
	}

	/// <summary>
	/// How to move stickers, shown while its move mode is open.
	/// </summary>
	public sealed class HintView : StackStateView
	{
		public void Init()
		{
			Hide(true);
		}
	}
}
