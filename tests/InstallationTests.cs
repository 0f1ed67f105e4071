/*
 * Runs the migration program against StandIn, answered from a rules file or inline rules JSON, and
 * checks the statements it logs; each line is the database name, a tab and the SQL. The tests
 * cover version rows following their schema and being skipped with --web, and which
 * multi-establishment scripts are queued. They also cover tenant databases migrating after the
 * installation one, rollback order with --down, and the exact queries the DBMetadata helpers send.
 */
using System;
using System.Linq;

using Xunit;

namespace MigrationRunner.Tests
{
    public class InstallationTests
    {
        /// <summary>
        /// ModulosTable is matched as a line prefix, ModulosVersion as a whole line.
        /// </summary>
        private const string ModulosTable = "Escola\tCREATE TABLE [dbo].[tblModulos]";
        private const string ModulosVersion = "Escola\tINSERT INTO [dbo].[corVersao] ([versao], [revisao], [deleted], [data]) VALUES (N'1.62', N'12', 0, GETDATE())";

        [Fact]
        public void MigrateUpRecordsEachVersionAfterItsSchemaUnlessWeb()
        {
            using (StandIn standIn = new StandIn("empty-installation.json"))
            {
                Assert.Equal(0, standIn.Run());
                string[] log = standIn.Log;

                int table = Array.FindIndex(log, l => l.StartsWith(ModulosTable));
                int version = Array.IndexOf(log, ModulosVersion);
                // The tblModulos table must be created before its 1.62/12 corVersao row is
                // inserted, and that row before the line naming Migration3_1_62_12.
                Assert.True(table < version && version < Array.FindIndex(log, l => l.Contains("N'Migration3_1_62_12'")));
                // Every migration but Migration3_1_67_30_1, which returns early with nothing to split.
                Assert.Equal(MigrateUpTests.Migrations().Length - 1, log.Count(l => l.Contains("INSERT INTO [dbo].[corVersao]")));

                // This is a second run on the same StandIn. Skip(log.Length) keeps only its lines:
                // with 500 lines from the first run it looks from index 500 on, and none of them
                // may touch corVersao.
                Assert.Equal(0, standIn.Run("--web"));
                Assert.DoesNotContain(standIn.Log.Skip(log.Length), l => l.Contains("[corVersao]"));
            }
        }

        [Fact]
        public void MultiEstablishmentQueuesTheMultiScriptsUnlessTheVersionIsRecorded()
        {
            using (StandIn standIn = new StandIn("multi-establishment.json"))
            {
                Assert.Equal(0, standIn.Run());
                string[] queued = standIn.Log.Where(l => l.Contains("INSERT INTO tblStoredProcedureScripts")).ToArray();

                // The 1.62.11 to 1.62.12 script must be queued, the 1.62.3 to 1.62.4 one must not,
                // and no "From " script may be queued.
                Assert.Contains(queued, l => l.Contains("'ScriptMultiEntidade 1.62.11 to 1.62.12.sql'"));
                Assert.DoesNotContain(queued, l => l.Contains("'ScriptMultiEntidade 1.62.3 to 1.62.4.sql'"));
                Assert.DoesNotContain(queued, l => l.Contains("'From "));
            }
        }

        [Fact]
        public void TenantDatabasesAreMigratedAfterTheInstallationOnlyWhenThereAreSeveral()
        {
            int port = StandIn.FreePort();
            // A count of 2 marks several tenants. Tenant1's password comes from Encrypt, while
            // Tenant2's is "plain", which is not valid Base64, yet the run must still exit with 0.
            string tenants = $@"[
                {{ ""match"": ""select count(*) from tblEntidade"", ""columns"": [""c""], ""rows"": [[2]] }},
                {{ ""match"": ""select Server,DatabaseName,Username,Password from tblEntidade"", ""columns"": [""Server"", ""DatabaseName"", ""Username"", ""Password""],
                   ""rows"": [[""127.0.0.1,{port}"", ""Tenant1"", ""u1"", ""{DBMetadataTests.Encrypt("secret")}""], [""127.0.0.1,{port}"", ""Tenant2"", ""u2"", ""plain""]] }}
            ]";
            using (StandIn standIn = new StandIn(rulesJson: tenants, port: port))
            {
                Assert.Equal(0, standIn.Run());
                string[] log = standIn.Log;

                // Each tenant's VersionInfo table must be created after the installation's last
                // VersionInfo insert, and each tenant must record every migration, with none left
                // out.
                int lastInstallation = Array.FindLastIndex(log, l => l.StartsWith("Escola\tINSERT INTO [dbo].[VersionInfo]"));
                foreach (string tenant in new[] { "Tenant1", "Tenant2" })
                {
                    Assert.True(Array.IndexOf(log, tenant + "\tCREATE TABLE [dbo].[VersionInfo] ([Version] BIGINT NOT NULL)") > lastInstallation);
                    Assert.Equal(MigrateUpTests.Migrations().Length, log.Count(l => l.StartsWith(tenant + "\tINSERT INTO [dbo].[VersionInfo]")));
                }
            }

            // With a count of 1 no tenant is migrated, so every line belongs to Escola.
            using (StandIn standIn = new StandIn(rulesJson: tenants.Replace("[[2]]", "[[1]]")))
            {
                Assert.Equal(0, standIn.Run());
                Assert.All(standIn.Log, l => Assert.StartsWith("Escola\t", l));
            }
        }

        [Fact]
        public void DownRollsBackTheNewerMigrationsNewestFirst()
        {
            using (StandIn standIn = new StandIn("rollback.json"))
            {
                // Going down to 271 with rollback.json must undo 273 and then 272, each removing
                // its corVersao row before its VersionInfo row.
                Assert.Equal(0, standIn.Run("--down", "271"));
                string[] changes = standIn.Log.Where(l => l.Contains("DELETE") || l.Contains("INSERT") || l.Contains("CREATE") || l.Contains("ALTER")).ToArray();
                Assert.Equal(new[]
                {
                    "Escola\tDELETE FROM [dbo].[corVersao] WHERE [versao] = N'1.67' AND [revisao] = N'56' AND [deleted] = 0",
                    "Escola\tDELETE FROM [dbo].[VersionInfo] WHERE [Version] = 273",
                    "Escola\tDELETE FROM [dbo].[corVersao] WHERE [versao] = N'1.67' AND [revisao] = N'56' AND [deleted] = 0",
                    "Escola\tDELETE FROM [dbo].[VersionInfo] WHERE [Version] = 272",
                }, changes);
            }

            using (StandIn standIn = new StandIn("rollback.json"))
            {
                // With --web the same rollback leaves corVersao alone but still removes
                // VersionInfo 272.
                Assert.Equal(0, standIn.Run("--down", "271", "--web"));
                Assert.DoesNotContain(standIn.Log, l => l.Contains("corVersao"));
                Assert.Contains("Escola\tDELETE FROM [dbo].[VersionInfo] WHERE [Version] = 272", standIn.Log);
            }

            // VersionInfo exists and holds 111 and 112. Going down to 111 must remove the 1.67/18
            // corVersao row and insert nothing.
            string versions = @"[
                { ""match"": ""TABLE_NAME = 'VersionInfo'"", ""columns"": [""x""], ""rows"": [[1]] },
                { ""match"": ""FROM [dbo].[VersionInfo]"", ""columns"": [""Version"", ""AppliedOn"", ""Description""],
                  ""rows"": [[111, null, ""Migration3_1_67_18""], [112, null, ""Migration3_1_67_18_1""]] }
            ]";
            using (StandIn standIn = new StandIn(rulesJson: versions))
            {
                Assert.Equal(0, standIn.Run("--down", "111"));
                Assert.Contains("Escola\tDELETE FROM [dbo].[corVersao] WHERE [versao] = N'1.67' AND [revisao] = N'18' AND [deleted] = 0", standIn.Log);
                Assert.DoesNotContain(standIn.Log, l => l.Contains("INSERT"));
            }
        }

        [Fact]
        public void InstallationQueriesReturnWhatTheDatabaseHolds()
        {
            using (StandIn standIn = new StandIn("installation-queries.json"))
            {
                // It is set statically too, for the two calls below that are given no connection
                // string.
                string connection = DBMetadata.ConnectionString = standIn.ConnectionString;

                Assert.Equal("1.67.56", DBMetadata.VersaoInstalacao(connection));
                var last = DBMetadata.LastVersionInfo(connection);
                Assert.Equal(("1.67", "56"), (last.Key, last.Value));
                Assert.Equal(new[] { "4 From 1.67.55 to 1.67.56.sql", "9 From 1.67.56 to 1.67.57.sql" },
                    DBMetadata.ScriptsToRun(connection).Select(s => s.Key + " " + s.Value));
                Assert.True(DBMetadata.ScriptExiste("From 1.67.55 to 1.67.56.sql", connection));
                Assert.False(DBMetadata.ScriptCorrido("From 1.67.55 to 1.67.56.sql", connection));
                Assert.Equal("SYS-42", DBMetadata.SYSID(connection));
                Assert.False(DBMetadata.TemRelatoriosPersonalizados());
                Assert.Equal(17, DBMetadata.LastInsertedID("tblModulos"));

                // Each call must send exactly one statement, in call order, with the "Escola" and
                // tab prefix stripped before comparing.
                Assert.Equal(new[]
                {
                    "select top 1 Versao+'.'+ Revisao from corVersao where deleted=0 order by data desc",
                    "select top 1 Description from VersionInfo Order by Version desc",
                    "select ID,Script from tblStoredProcedureScripts where deleted=0 and Corrido=0 Order by DateInsercao asc",
                    "select count(*) from tblStoredProcedureScripts where script='From 1.67.55 to 1.67.56.sql'",
                    "select count(*) from tblStoredProcedureScripts where script='From 1.67.55 to 1.67.56.sql' and Corrido=1",
                    "select SYSID from corLicenca where deleted=0",
                    "select top 1 cast(Valor as bit) from corConfigParam where deleted = 0 and Chave like 'RelatoriosPersonalizadosSIGE3'",
                    "select IDENT_CURRENT('tblModulos')",
                }, standIn.Log.Select(l => l.Substring("Escola\t".Length)));
            }
        }
    }
}
