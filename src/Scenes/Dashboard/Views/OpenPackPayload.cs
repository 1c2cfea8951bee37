namespace Scenes.Dashboard.Views
{
	/// <summary>
	/// What the pack opening screen is entered with.
	/// </summary>
	public sealed class OpenPackPayload
	{
	}
}
