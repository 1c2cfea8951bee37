namespace Stage0.Models
{
	/// <summary>
	/// What IStage0Loader loaded, meaningful after its Loaded signal.
	/// </summary>
	public class Stage0Info
	{
	}
}
