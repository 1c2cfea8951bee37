namespace Peldevio.Build
{
    /// <summary>
    /// Build config holds a data object which describes on what external environment
    /// the app will run
    /// </summary>
    public class AppBuildConfig : IBuildConfig
    {
        /// <summary>
        /// Creates a new build config
        /// </summary>
        /// <param name="name">The name of the build</param>
        public AppBuildConfig(string name, string bootServer, bool isDevelopment = false)
        {
            // No validation: name and bootServer are stored as given, null included.
            Name = name;
            BootServer = bootServer;
            IsDevelopment = isDevelopment;
        }

        /// <summary>
        /// The name of build
        /// </summary>
        /// <value>The build name.</value>
        public string Name { get; private set; }

        /// <summary>
        /// Determines if to activate development features
        /// </summary>
        /// <value><c>true</c> if is development; otherwise, <c>false</c>.</value>
        public bool IsDevelopment { get; private set; }

        /// <summary>
        /// Server to boot from
        /// </summary>
        public string BootServer { get; private set; }
    }
}
