using System;
using System.IO;
using System.Linq;
using System.Threading;
using Main;
using Server;
using UnityEngine.Networking;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StickerAlbum.Tests
{
    /// <summary>
    /// Base of the tests: an empty scene and frame loop for each test.
    /// </summary>
    public abstract class Scene : IDisposable
    {
        protected Scene()
        {
            Frames.Reset();
            // Each test is a new run of the app, whose statics start empty.
            typeof(Assets.Views.DownloadProgress.DownloadProgressMediator).GetField("_assetI18NBackend", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            PlayerPrefs.DeleteAll();
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        }

        public virtual void Dispose()
        {
            Frames.Reset();
            Server?.Dispose();
        }

        protected GameServer Server { get; private set; }

        protected IInjectionBinder Binder { get { return ((MVCSContext)Context.Current).injectionBinder; } }

        /// <summary>
        /// Starts the server stand-in and the app on it, as the Player does.
        /// </summary>
        protected void Start(Action<State> seed = null)
        {
            Server = GameServer.Start();
            seed?.Invoke(Server.State);
            HostMap.Set("stickeralbum.example", "127.0.0.1:" + Server.Port);
            new GameObject("Main").AddComponent<MainContextView>();
        }

        /// <summary>
        /// Quits the app and starts it again on the same server; the player preferences stay.
        /// </summary>
        protected void Restart()
        {
            Frames.Reset();
            new GameObject("Main").AddComponent<MainContextView>();
        }

        /// <summary>
        /// Starts the app and logs in with the server's account, up to the dashboard level.
        /// </summary>
        protected void Login(string name = "alice", string password = "secret")
        {
            RunUntil(() => Find("LoginButton") != null);
            Type("LoginInput", name);
            Type("PasswordInput", password);
            Tap("LoginButton");
        }

        protected static void Tap(string name)
        {
            UnityEngine.EventSystems.PointerInput.Click(Find(name));
            Frames.Step();
        }

        protected static void Type(string name, string text)
        {
            Find(name).GetComponent<TMPro.TMP_InputField>().text = text;
        }

        /// <summary>The named child of the named object, such as a pile's count.</summary>
        protected static GameObject Child(string parent, string name)
        {
            var found = Find(parent);
            return found == null ? null : found.transform.Find(name).gameObject;
        }

        protected static string Label(string parent, string name)
        {
            return Child(parent, name)?.GetComponent<TMPro.TMP_Text>().text;
        }

        protected static bool Interactable(string name)
        {
            return Find(name)?.GetComponent<UnityEngine.UI.Button>().interactable == true;
        }

        protected static string Text(string name)
        {
            var found = Find(name);
            return found == null ? null : found.GetComponent<TMPro.TMP_Text>().text;
        }

        /// <summary>
        /// Runs frames until the condition holds, giving the network real time; fails after a while.
        /// </summary>
        protected static void RunUntil(Func<bool> condition)
        {
            for (int i = 0; i < 2000 && !condition(); i++)
            {
                Frames.Step();
                Thread.Sleep(2);
            }
            Assert.True(condition(), "the condition was not met in time");
        }

        /// <summary>
        /// The active object whose name is given, or the end of whose path it is.
        /// </summary>
        protected static GameObject Find(string name)
        {
            return Frames.Roots.SelectMany(All).FirstOrDefault(go => go.activeInHierarchy && go.name == name);
        }

        private static System.Collections.Generic.IEnumerable<GameObject> All(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform)
                foreach (var d in All(child.gameObject)) yield return d;
        }

        /// <summary>
        /// A context with the given bindings, as the app's own context makes them.
        /// </summary>
        protected sealed class TestContext : MVCSContext
        {
            private static Action<IInjectionBinder> bind;

            private TestContext() : base(new GameObject("Context").AddComponent<ContextView>()) { }

            public static IInjectionBinder Start(Action<IInjectionBinder> bindings)
            {
                bind = bindings;
                return new TestContext().injectionBinder;
            }

            protected override void mapBindings()
            {
                bind(injectionBinder);
            }
        }
    }
}
