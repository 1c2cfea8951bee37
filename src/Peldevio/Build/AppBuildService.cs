using Peldevio.Collections;

namespace Peldevio.Build
{
    /// <summary>
    /// Holds configuration and information about environment
    /// </summary>
    public class AppBuildService : IBuildService
    {
        /// <summary>
        /// Implementation of IBuildService
        /// </summary>
        public AppBuildService()
        {
            AvailableConfigs = new List<IBuildConfig>();
        }

        /// <summary>
        /// The currently used configuration
        /// </summary>
        /// <value>The current config.</value>
        public IBuildConfig CurrentConfig { get; set; }

        /// <summary>
        /// List of all supported configurations
        /// </summary>
        /// <value>The available configs iterator.</value>
        public List<IBuildConfig> AvailableConfigs { get; private set; }

        /// <summary>
        /// Registers the config. First one is the current one by default.
        /// </summary>
        /// <param name="config">Config.</param>
        public void RegisterConfig(IBuildConfig config)
        {
            // Duplicates are not filtered; registering the same config twice lists it twice.
            AvailableConfigs.Add(config);
            // Only the first registration becomes current; later ones never replace it, though
            // CurrentConfig can still be set directly.
            if (CurrentConfig == null) {
              CurrentConfig = config;
            }
        }
    }
}
