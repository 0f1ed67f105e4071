/*
 * Runs the program with a LogService that listens on a free port and writes each entry it receives
 * to a temporary file, then checks those entries and what NLog appended to its file during the
 * run. The entries are tab-separated: a number (2 for headings, 6 for the statement error),
 * escola-1, the machine name and the message.
 */
using System;
using System.IO;
using System.Linq;

using LogServiceStandIn;

using Xunit;

namespace MigrationRunner.Tests
{
    public class ReportingTests
    {
        private static readonly string NLogFile = Path.Combine(AppContext.BaseDirectory, "logs", "MigrationRunner.log");

        private static long NLogLength()
        {
            // A missing file counts as length 0, so the later read starts from its beginning.
            return File.Exists(NLogFile) ? new FileInfo(NLogFile).Length : 0;
        }

        /// <summary>
        /// What NLog wrote from the given length of its file on.
        /// </summary>
        private static string NLogFrom(long start)
        {
            if (!File.Exists(NLogFile))
                return "";
            // FileShare.ReadWrite allows the file to be read while the logger may still hold it
            // open for writing.
            using (FileStream stream = new FileStream(NLogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Skips everything written before the test started.
                stream.Seek(start, SeekOrigin.Begin);
                return new StreamReader(stream).ReadToEnd();
            }
        }

        /// <summary>
        /// The using blocks dispose the StandIn first and then the LogService, and only after that
        /// are the received entries read.
        /// </summary>
        private static string[] RunWithLogService(string rulesFile, int expectedExit)
        {
            string received = Path.GetTempFileName();
            int port = StandIn.FreePort();
            using (new LogService(port, received))
            using (StandIn standIn = new StandIn(rulesFile, logAddress: $"http://127.0.0.1:{port}/"))
                Assert.Equal(expectedExit, standIn.Run());
            return File.ReadAllLines(received);
        }

        [Fact]
        public void HeadingsReachTheLogServiceAndNLog()
        {
            long start = NLogLength();
            string[] entries = RunWithLogService("empty-installation.json", 0);

            Assert.Contains($"2\tescola-1\t{Environment.MachineName}\t11: Migration3_1_62_12 migrating", entries);
            Assert.All(entries, e => Assert.StartsWith("2\tescola-1\t", e));
            string nlog = NLogFrom(start);
            // The message field of each entry must appear in NLog's file after the DEBUG
            // LogAnnouncer prefix.
            Assert.All(entries, e => Assert.Contains("DEBUG MigrationRunner.LogAnnouncer " + e.Split('\t')[3], nlog));
        }

        [Fact]
        public void StatementErrorEndsTheRunAndIsReportedAsNivelSix()
        {
            string[] entries = RunWithLogService("error-on-modulos.json", 1);

            Assert.Contains(entries, e => e.StartsWith("6\tescola-1\t") && e.Contains("There is already an object named 'tblModulos' in the database."));
            // No later migration starts once the error has ended the run.
            Assert.DoesNotContain(entries, e => e.Contains("Migration3_1_63_0 migrating"));
        }

        [Fact]
        public void RunCompletesWhenTheLogServiceIsDownAndLogsTheFailureLocally()
        {
            long start = NLogLength();
            // Nothing listens on the chosen port, so posts to the log address fail, yet the run
            // must still exit 0 and the HttpRequestException must be logged as an ERROR in NLog's
            // file.
            using (StandIn standIn = new StandIn("empty-installation.json", logAddress: $"http://127.0.0.1:{StandIn.FreePort()}/"))
                Assert.Equal(0, standIn.Run());

            string nlog = NLogFrom(start);
            Assert.Contains("ERROR MigrationRunner.LogAnnouncer", nlog);
            Assert.Contains("HttpRequestException", nlog);
        }
    }
}
