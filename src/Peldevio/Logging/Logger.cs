using System;

namespace Peldevio.Logging
{
    /// <summary>
    /// Writes "[name] part part …" lines to the Unity console. The lazy overloads build their text
    /// only when they log.
    /// </summary>
    public class Logger : ILogger
    {
        private readonly string name;

        public Logger(string name)
        {
            this.name = name;
        }

        public void Log(params object[] what) => UnityEngine.Debug.Log(Format(what));

        public void Log(Func<string> lazy) => Log(lazy());

        public void Warn(params object[] what) => UnityEngine.Debug.LogWarning(Format(what));

        public void Warn(Func<string> lazy) => Warn(lazy());

        public void Error(params object[] what) => UnityEngine.Debug.LogError(Format(what));

        public void Error(Func<string> lazy) => Error(lazy());

        public void Exception(Exception e) => Error(e);

        private string Format(object[] what) => "[" + name + "] " + string.Join(" ", what);
    }
}
