/*
 * Generic delegate taking one selected value of type T.
 */
namespace Utils.Mocking
{
	public delegate void MockingUICallback<T>(T selected);
}
