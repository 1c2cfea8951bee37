/*
 * Contract exposing a total and two operations on an integer amount: a completion check and a
 * relative value.
 */
namespace Services
{
	public interface IAlbumCompletionCalculator
	{
		int Total { get; }

		bool Completed(int amount);
		int Relative(int amount);
	}
}
