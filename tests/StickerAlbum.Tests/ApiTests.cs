/*
 * Connects the client API straight to the in-process server and checks two paths. Pushed messages
 * must reach a dispatcher subscriber with JSON objects, arrays and integers turned into Peldevio
 * dictionaries, lists and longs. Stopping the server must raise the connection error message and
 * clear Ready. Connect waits for the config's API settings before connecting and for Ready before
 * returning.
 */
using Models.Boot;
using Utils.Remote;
using Xunit;

namespace StickerAlbum.Tests
{
    public class ApiTests : Scene
    {
        private IApi Connect()
        {
            Start();
            var config = Binder.GetInstance<Config>();
            RunUntil(() => config.HasApiConfig);
            var api = Binder.GetInstance<IApi>();
            // The token is the one later given to Server.Push, which is how a push finds this
            // connection.
            api.Connect("token-1");
            RunUntil(() => api.Ready);
            return api;
        }

        [Fact]
        public void DeliversPushedMessagesAsDictionariesListsAndLongs()
        {
            var api = Connect();
            ApiResponse received = null;
            api.Dispatcher.AddSubscriber("test_push", response => received = response);

            Server.Push("token-1", "test_push", new System.Collections.Generic.Dictionary<string, object>
            {
                { "nested", new System.Collections.Generic.Dictionary<string, object> { { "a", 1 } } },
                { "list", new[] { 1, 2 } },
                { "count", 3 },
            });
            RunUntil(() => received != null);

            var nested = Assert.IsType<Peldevio.Collections.Dictionary<string, object>>(received.Data["nested"]);
            // The integer 1 comes back as a long, so the expected value is written 1L.
            Assert.Equal(1L, nested["a"]);
            Assert.IsType<Peldevio.Collections.List<object>>(received.Data["list"]);
            Assert.Equal(3L, received.Data["count"]);
            Assert.False(received.HasError);
        }

        [Fact]
        public void ReportsAConnectionErrorWhenTheServerStops()
        {
            var api = Connect();
            var failed = false;
            api.Dispatcher.AddSubscriber(Message.Connection.Error, response => failed = true);

            Server.Stop();
            RunUntil(() => failed);

            // After the error, Ready must be false again.
            Assert.False(api.Ready);
        }
    }
}
