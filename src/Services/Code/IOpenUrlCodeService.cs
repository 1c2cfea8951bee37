/*
 * Contract exposing a read-only current code string, with no setter.
 */
namespace Services.Code
{
	public interface IOpenUrlCodeService
	{
		string CurrentCode { get; }
	}
}
