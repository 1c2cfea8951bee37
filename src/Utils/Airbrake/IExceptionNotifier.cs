/*
 * Contract with a Register call and a Send that takes message, log type and stack trace strings.
 */
namespace Utils.Airbrake
{
	public interface IExceptionNotifier
	{
		void Register();

		void Send(string message, string logType, string stackTrace);
	}
}
