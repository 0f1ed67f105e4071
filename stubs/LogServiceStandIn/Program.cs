// A stand-in for the remote log service, for tests and tries; it only records what it is sent.
using System;
using System.Threading;

namespace LogServiceStandIn
{
    public static class Program
    {
        /// <summary>
        /// LogServiceStandIn port output-file: takes log entries on 127.0.0.1 until stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            using (LogService service = new LogService(int.Parse(args[0]), args[1]))
            {
                Console.WriteLine($"Log service stand-in listening on http://127.0.0.1:{args[0]}/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
