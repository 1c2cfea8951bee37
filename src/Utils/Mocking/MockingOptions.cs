namespace Utils.Mocking
{
	/// <summary>
	/// The options an IMockingProvider offers.
	/// </summary>
	public class MockingOptions
	{
	}
}
