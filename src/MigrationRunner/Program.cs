/*
 * Migrates the SQL Server database named by the first argument with this assembly's FluentMigrator
 * migrations, either up to the latest or, with --down, down to a given version. When
 * DBMetadata.IsMultiEntidade is true it then does the same for each connection string from
 * DBMetadata.GetEntidadeConnections. Main sets DBMetadata.ConnectionString and the static Web and
 * MultiEstabelecimento flags before the first Migrate call. An exception from any database goes to
 * the shared announcer and gives exit code 1.
 */
using System;
using System.Linq;

using FluentMigrator.Runner;
using FluentMigrator.Runner.Logging;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace MigrationRunner
{
    /// <summary>
    /// MigrationRunner "connection string" [--web] [--down migration]: migrates the installation
    /// database, then each tenant database when there are several.
    /// </summary>
    public class Program
    {
        public static bool Web;
        public static bool MultiEstabelecimento;

        public static int Main(string[] args)
        {
            DBMetadata.ConnectionString = args[0];
            if (!DBMetadata.TryConnect())
            {
                Console.WriteLine("Cannot connect to the database.");
                return 1;
            }

            MultiEstabelecimento = DBMetadata.IsMultiEstabelecimento();
            Web = args.Contains("--web");
            // The version must follow --down: "--down 271" gives target 271. A missing or
            // non-numeric value throws here, outside the try, so Main ends with an exception
            // instead of returning 1.
            int down = Array.IndexOf(args, "--down");
            long? target = down < 0 ? null : long.Parse(args[down + 1]);
            LogAnnouncer announcer = new LogAnnouncer(DBMetadata.EstabelecimentoUID());

            try
            {
                Migrate(args[0], announcer, target);
                // Tenant databases are reached only after the installation database migrated
                // without an exception, and they get the same target.
                if (DBMetadata.IsMultiEntidade())
                    foreach (string connectionString in DBMetadata.GetEntidadeConnections())
                        Migrate(connectionString, announcer, target);
                return 0;
            }
            catch (Exception ex)
            {
                announcer.Error(ex);
                return 1;
            }
        }

        private static void Migrate(string connectionString, LogAnnouncer announcer, long? target)
        {
            // Each database gets its own service provider, built with scope validation off and
            // disposed after its run, so no runner carries over to the next database.
            using (ServiceProvider services = new ServiceCollection()
                .AddFluentMigratorCore()
                .ConfigureRunner(rb => rb.AddSqlServer().WithGlobalConnectionString(connectionString).ScanIn(typeof(Program).Assembly).For.Migrations())
                .AddSingleton<ILoggerProvider>(new AnnouncerLoggerProvider(announcer))
                .BuildServiceProvider(false))
            {
                IMigrationRunner runner = services.GetRequiredService<IMigrationRunner>();
                if (target.HasValue)
                    runner.MigrateDown(target.Value);
                else
                    runner.MigrateUp();
            }
        }

        /// <summary>
        /// Hands the runner's log to the announcer; FluentMigrator keeps its own provider for this
        /// internal.
        /// </summary>
        private class AnnouncerLoggerProvider : ILoggerProvider
        {
            private readonly LogAnnouncer announcer;

            public AnnouncerLoggerProvider(LogAnnouncer announcer)
            {
                this.announcer = announcer;
            }

            public ILogger CreateLogger(string categoryName)
            {
                return new AnnouncerFluentMigratorLogger(announcer);
            }

            public void Dispose()
            {
            }
        }
    }
}
