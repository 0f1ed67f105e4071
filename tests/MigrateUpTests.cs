/*
 * Runs the program against a StandIn SQL Server, loaded from a rules file or inline JSON rules,
 * and checks its statement log, where each line is "database TAB SQL", for the expected schema,
 * data, transactions and version bookkeeping. Migrations() reflects over the program's assembly to
 * get the expected (version, type name) pairs in ascending version order. One test compares the
 * VersionInfo inserts against that list, and another seeds VersionInfo with it so that nothing
 * should run. Each test disposes its StandIn through a using block.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

using FluentMigrator;

using Xunit;

namespace MigrationRunner.Tests
{
    public class MigrateUpTests
    {
        /// <summary>
        /// GetCustomAttribute gives null for types without MigrationAttribute, so the Where keeps
        /// only migrations; ordering by Version gives the sequence the runner is expected to apply.
        /// </summary>
        public static (long Version, string Name)[] Migrations()
        {
            return typeof(Program).Assembly.GetTypes()
                .Select(t => (Type: t, Attribute: (MigrationAttribute)Attribute.GetCustomAttribute(t, typeof(MigrationAttribute))))
                .Where(m => m.Attribute != null)
                .Select(m => (m.Attribute.Version, m.Type.Name))
                .OrderBy(m => m.Version).ToArray();
        }

        [Fact]
        public void EmptyInstallationGetsTheSchemaTheScriptsAndEveryVersion()
        {
            using (StandIn standIn = new StandIn("empty-installation.json"))
            {
                // Exit code 0 means the whole run succeeded.
                Assert.Equal(0, standIn.Run());
                // Log rereads the log file on every access, so it is read once here and kept as a
                // snapshot.
                string[] log = standIn.Log;

                Assert.Contains("Escola\tCREATE TABLE [dbo].[VersionInfo] ([Version] BIGINT NOT NULL)", log);
                Assert.Contains("Escola\tCREATE TABLE [dbo].[tblModulos] ([ID] BIGINT NOT NULL IDENTITY(1,1), [deleted] INT, [UPD] DATETIME, [USR] BIGINT, [PC] BIGINT, [Ativo] BIT, [Modulo] INT NOT NULL, CONSTRAINT [PK_tblModulos] PRIMARY KEY ([ID]))", log);
                // Only the start of the statement and the Valor column are pinned, so the other
                // columns of tblTmp may vary.
                Assert.Contains(log, l => l.StartsWith("Escola\tCREATE TABLE [dbo].[tblTmp] (") && l.Contains("[Valor] NVARCHAR(MAX)"));
                Assert.Contains("Escola\tINSERT INTO tblStoredProcedureScripts(deleted,Script,Corrido,DateInsercao) values(0,'From 1.62.3 to 1.62.4.sql',cast(0 as bit),getdate())", log);
                // All three fragments must appear in the same logged line, which is one batch.
                Assert.Contains(log, l => l.Contains("DECLARE @ID_0 bigint") && l.Contains("where Name = 'Gestor financeiro'")
                    && l.Contains("SecurityKey = 'RelatorioMovimentoProdutosPosto'"));
                // The cash values leave ID to the identity column, and the manual catalogue is not
                // inserted as deleted.
                Assert.Contains("Escola\tINSERT INTO [dbo].[tblNumerario] ([Valor], [ValorNumerico], [Tipo], [FechoCaixaNumerarioTipo]) VALUES (N'0.01', 0.01, 0, 0)", log);
                // Fails if any tblNumerario insert lists ID as an explicit column.
                Assert.DoesNotContain(log, l => l.StartsWith("Escola\tINSERT INTO [dbo].[tblNumerario] ([ID]"));
                string manuals = string.Join("\n", log.Where(l => l.Contains("INSERT INTO [dbo].[tblManual] ([ordem], [deleted],")));
                // With ordem first and deleted second, "VALUES (0, 0, N'" matches rows with ordem
                // 0 and deleted 0, and exactly 11 such rows are required.
                Assert.Equal(11, Regex.Matches(manuals, @"VALUES \(0, 0, N'").Count);
                Assert.DoesNotContain("VALUES (0, 1, N'", manuals);

                // Group 1 captures the version digits and group 2 the description word; lines that
                // are not VersionInfo inserts fail the match and are dropped.
                var inserted = log.Select(l => Regex.Match(l, @"INSERT INTO \[dbo\]\.\[VersionInfo\] .* VALUES \((\d+), GETUTCDATE\(\), N'(\w+)'\)"))
                    .Where(m => m.Success).Select(m => (long.Parse(m.Groups[1].Value), m.Groups[2].Value));
                // The sequences are compared element by element, so each migration must be
                // recorded exactly once and in ascending version order; any missing, extra or
                // reordered insert fails.
                Assert.Equal(Migrations(), inserted);
            }
        }

        [Fact]
        public void FamilyWideSupportEntryIsSplitPerProductInOneTransaction()
        {
            using (StandIn standIn = new StandIn("artigo-apoio.json"))
            {
                Assert.Equal(0, standIn.Run());
                string[] log = standIn.Log;

                // If no line matches, FindIndex gives -1 and the index below throws, which also
                // fails the test.
                int first = Array.FindIndex(log, l => l.Contains("tblUtilizadorArtigoApoio_Insert"));
                Assert.Equal("Escola\tbegin", log[first - 1]);
                // The five lines are expected to be: an insert for product 21, a delete of the
                // original row 41, an insert for product 22, the same delete again, and commit.
                string[] transaction = log.Skip(first).Take(5).ToArray();
                Assert.StartsWith("Escola\ttblUtilizadorArtigoApoio_Insert @deleted=0, @Descricao='Prolongamento'", transaction[0]);
                Assert.Contains("@refFamilia=NULL, @refProduto=21, @refUtilizador=7", transaction[0]);
                // Null fields go as database nulls, not left to the procedure's defaults.
                Assert.Contains("@Fim=NULL, @FimActive=1, @Inicio=NULL, @PC=NULL", transaction[0]);
                Assert.Equal("Escola\tdelete tblUtilizadorArtigoApoio where UtilizadorArtigoApoioID = @UtilizadorArtigoApoioID @UtilizadorArtigoApoioID=41", transaction[1]);
                Assert.Contains("@refProduto=22", transaction[2]);
                // The delete of row 41 is logged once after each per-product insert.
                Assert.Equal(transaction[1], transaction[3]);
                Assert.Equal("Escola\tcommit", transaction[4]);
            }
        }

        [Fact]
        public void OldColumnsAreRenamedAndRekeyedOnTheFirstRun()
        {
            // These rules give a one-row answer to queries carrying these conditions, so the old
            // column refAcessoPontoElevador, every refAnoLectico column and the table
            // tblCandidaturaFicha are treated as present.
            string rules = @"[
                { ""match"": ""TABLE_NAME = 'tblAcessoRegraElevadorProfiles' AND COLUMN_NAME = 'refAcessoPontoElevador'"", ""columns"": [""x""], ""rows"": [[1]] },
                { ""match"": ""COLUMN_NAME = 'refAnoLectico'"", ""columns"": [""x""], ""rows"": [[1]] },
                { ""match"": ""TABLE_NAME = 'tblCandidaturaFicha'"", ""columns"": [""x""], ""rows"": [[1]] }
            ]";
            using (StandIn standIn = new StandIn(rulesJson: rules))
            {
                Assert.Equal(0, standIn.Run());
                string[] log = standIn.Log;

                // The translation table is created with its old key, which is then dropped for the
                // new one, and the renamed column is altered though the rename was only queued.
                foreach (string migration in new[] { "Migration3_1_65_10", "Migration3_1_65_12" })
                {
                    // The index of the VersionInfo insert that records this migration marks the
                    // end of its statements.
                    int end = Array.FindIndex(log, l => l.Contains($"N'{migration}')"));
                    // FindLastIndex searches backwards from just before end for the previous
                    // version insert; if there is none it gives -1 and Skip(-1) skips nothing, so
                    // the step then starts at the beginning of the log.
                    string[] step = log.Take(end).Skip(Array.FindLastIndex(log, end - 1, l => l.Contains("INSERT INTO [dbo].[VersionInfo]"))).ToArray();
                    const string oldKey = "[FK_tblAcessoRegraProfilesTranslation_refAcessoRegraElevadorProfiles_tblAcessoRegraElevadorProfiles_ID]";
                    int added = Array.FindIndex(step, l => l.Contains("ADD CONSTRAINT " + oldKey));
                    // IndexOf gives -1 when the drop is missing, so the check also fails then; the
                    // migration name is the failure message.
                    Assert.True(added >= 0 && added < Array.IndexOf(step, "Escola\tALTER TABLE [dbo].[tblAcessoRegraProfilesTranslation] DROP CONSTRAINT " + oldKey), migration);
                    int renamed = Array.IndexOf(step, "Escola\tsp_rename N'[dbo].[tblAcessoRegraElevadorProfiles].[refAcessoPontoElevador]', N'refAcessoPontoElevadorPiso'");
                    Assert.True(renamed >= 0 && renamed < Array.IndexOf(step, "Escola\tALTER TABLE [dbo].[tblAcessoRegraElevadorProfiles] ALTER COLUMN [refAcessoPontoElevadorPiso] BIGINT"), migration);
                }

                // The misspelled school-year columns keep their values, and the new reference on a
                // table that may hold rows is nullable.
                foreach (string table in new[] { "tblApoioFamilaPresenca", "tblApoioFamiliaFaturacao", "tblCandidatura" })
                    Assert.Contains($"Escola\tsp_rename N'[dbo].[{table}].[refAnoLectico]', N'refAnoLectivo'", log);
                // The values survive because the columns are renamed, not added anew, and no
                // lookup by the old column name is made.
                Assert.DoesNotContain(log, l => l.Contains("ADD [refAnoLectivo]") || l.Contains("name = 'refAnoLectico'"));
                // The column carries no NOT NULL, so it can be added to a table that already holds
                // rows.
                Assert.Contains("Escola\tALTER TABLE [dbo].[tblCandidaturaFicha] ADD [refUtilizador] BIGINT", log);
            }
        }

        [Fact]
        public void NothingIsMigratedWhenVersionInfoHoldsEveryVersion()
        {
            // Each migration becomes a JSON row [version, null, "TypeName"] matching the Version,
            // AppliedOn and Description columns below.
            string versions = string.Join(", ", Migrations().Select(m => $"[{m.Version}, null, \"{m.Name}\"]"));
            // The first rule reports the VersionInfo table as existing, and the second answers the
            // select from it with every known version.
            string rules = @"[
                { ""match"": ""TABLE_NAME = 'VersionInfo'"", ""columns"": [""x""], ""rows"": [[1]] },
                { ""match"": ""FROM [dbo].[VersionInfo]"", ""columns"": [""Version"", ""AppliedOn"", ""Description""], ""rows"": [" + versions + @"] }
            ]";
            using (StandIn standIn = new StandIn(rulesJson: rules))
            {
                Assert.Equal(0, standIn.Run());
                // Any begin, insert, create or alter statement would mean some migration ran.
                Assert.DoesNotContain(standIn.Log, l => l.Contains("\tbegin") || l.Contains("INSERT") || l.Contains("CREATE") || l.Contains("ALTER"));
            }
        }
    }
}
