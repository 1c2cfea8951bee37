/*
 * Contract that configures debug mode from a development flag.
 */
namespace Utils.PluginDebug
{
	public interface IPluginDebugHandler
	{
		void ConfigureDebugMode(bool isDevelopement);
	}
}
