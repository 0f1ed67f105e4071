using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

using SqlServerStandIn;

namespace MigrationRunner.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on a free port with a rules file from the tests' data, or
    /// with rules given as JSON, and runs the program against it.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private readonly StandInServer server;
        private readonly string logFile = Path.GetTempFileName();

        public StandIn(string rulesFile = null, string rulesJson = null, string logAddress = "http://127.0.0.1:1/", int port = 0)
        {
            if (rulesJson != null)
                File.WriteAllText(rulesFile = Path.GetTempFileName(), rulesJson);
            server = new StandInServer(Path.Combine(AppContext.BaseDirectory, "data", rulesFile), logFile);
            Port = server.Start(port);
            Environment.SetEnvironmentVariable("MIGRATIONRUNNER_LOG_ADDRESS", logAddress);
        }

        public int Port { get; }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public string ConnectionString
        {
            get { return $"Data Source=127.0.0.1,{Port};Initial Catalog=Escola;User ID=sa;Password=p;Encrypt=False;Connect Timeout=5"; }
        }

        public int Run(params string[] flags)
        {
            return Program.Main(new[] { ConnectionString }.Concat(flags).ToArray());
        }

        /// <summary>
        /// The statements the stand-in took, one "database TAB SQL" line each.
        /// </summary>
        public string[] Log
        {
            get { return File.ReadAllLines(logFile); }
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }
}
