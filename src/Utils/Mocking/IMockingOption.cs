/*
 * A labelled mock option that performs an action given an object payload.
 */
namespace Utils.Mocking
{
	public interface IMockingOption
	{
		string Label { get; }

		void Perform (object payload);
	}
}
