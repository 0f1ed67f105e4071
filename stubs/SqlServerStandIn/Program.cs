// A stand-in for SQL Server, for tests and tries on machines without one; it is no database.
using System;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        /// <summary>
        /// SqlServerStandIn port rules.json log-file: answers TDS clients on 127.0.0.1 until stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            using (StandInServer server = new StandInServer(args[1], args[2]))
            {
                int port = server.Start(int.Parse(args[0]));
                Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
