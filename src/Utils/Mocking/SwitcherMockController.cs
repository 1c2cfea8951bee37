namespace Utils.Mocking
{
	/// <summary>
	/// What IMockController.Register gives back for a key.
	/// </summary>
	public class SwitcherMockController
	{
	}
}
