/*
 * Creates tblIntegracaoE360SyncConfig with four boolean flags when the table is absent, then calls
 * UpVersion for 1.67/27. The script properties name the SQL files for the step from 1.67.26 to
 * 1.67.27.
 */
#region Imports

using FluentMigrator;
using FluentMigrator.Runner.Extensions;
using FluentMigrator.Builders.Execute;
using FluentMigrator.Infrastructure.Extensions;

#endregion

namespace MigrationRunner.Migrations
{
    [Migration(124)]
    public class Migration3_1_67_27 : Sige3Migration
    {
        public override void Up()
        {

            if (!Schema.Table("tblIntegracaoE360SyncConfig").Exists())
            {
                // Each flag is NotNullable and has no default, so every insert must supply all
                // four. This causes no trouble at creation because the new table has no rows.
                Create.Table("tblIntegracaoE360SyncConfig")
                    .WithStandartColuns(true)
                    .WithColumn("IntegracaoAtiva").AsBoolean().NotNullable()
                    .WithColumn("Horarios").AsBoolean().NotNullable()
                    .WithColumn("Utilizadores").AsBoolean().NotNullable()
                    .WithColumn("RegrasAcesso").AsBoolean().NotNullable();

            }

            UpVersion("1.67", "27");
        }

        /// <summary>
        /// Down leaves the table in place and only removes the version.
        /// </summary>
        public override void Down()
        {
            DeleteVersion("1.67", "27");
        }
        public override string ScriptSimples
        {
            get { return "From 1.67.26 to 1.67.27.sql"; }
        }

        public override string ScriptMulti
        {
            get { return "ScriptMultiEntidade 1.67.26 to 1.67.27.sql"; }
        }


    }
}
