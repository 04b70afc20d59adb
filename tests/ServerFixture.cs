using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalteVex.Zenvarel.Tests
{
    /// <summary>
    /// Starts the ForestAll server stand-in once for every test that talks to it, on the port of App.config.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public const int Port = 18181;
        public ForestAllServer.Server Server { get; }

        public ServerFixture()
        {
            Server = ForestAllServer.Server.Start(Port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"));
        }

        public void Dispose() { Server.Stop(); }

        /// <summary>Pumps the WinForms message loop until the condition holds or the time runs out.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 30000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }
}
