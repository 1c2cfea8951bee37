namespace Swap.Models
{
	/// <summary>
	/// A swap the user asks other collectors for; its offer and demand come with the request
	/// editor.
	/// </summary>
	public class SwapRequest
	{
	}
}
