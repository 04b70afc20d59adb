// Stand-in for the ForestAll REST server: console entry point (port, data folder).
using System;
using System.IO;
using System.Threading;

namespace ForestAllServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18080;
            string dataDir = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            Server.Start(port, dataDir);
            Console.WriteLine("ForestAll stand-in listening on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
