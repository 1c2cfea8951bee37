/*
 * Mobile API contract with a dispatcher, sending with or without data, receiving, and transformers
 * that can modify requests and responses.
 */
namespace Utils.Remote
{
	public interface IMobileApi
	{
		
		ApiDispatcher Dispatcher { get; }
		void Send (string message, ApiObject data);
		void Send (string message);

		void Receive (string message, ApiObject data);
		void AddTransformer (IApiTransformer transformer);


	}
}
