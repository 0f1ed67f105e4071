/*
 * Adds a Descricao column to tblHorario and two boolean flags to tblIntegracaoInovarSyncConfig,
 * each only if absent. It then passes "1.66" and "27" to UpVersion, the same pair as migration 85.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(86)]
    public class Migration3_1_66_27_1 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblHorario").Column("Descricao").Exists())
            {
                // Create.Column adds to an existing table as Alter.Table with AddColumn does
                // elsewhere; Descricao takes up to 255 characters.
                Create.Column("Descricao").OnTable("tblHorario").AsString(255).Nullable();
            }

            if (!Schema.Table("tblIntegracaoInovarSyncConfig").Column("HorariosAtividades").Exists())
            {
                Create.Column("HorariosAtividades").OnTable("tblIntegracaoInovarSyncConfig").AsBoolean().Nullable();
            }

            if (!Schema.Table("tblIntegracaoInovarSyncConfig").Column("HorariosApoios").Exists())
            {
                Create.Column("HorariosApoios").OnTable("tblIntegracaoInovarSyncConfig").AsBoolean().Nullable();
            }

            UpVersion("1.66", "27");
        }

        public override void Down()
        {
            // Down passes the same pair as migration 85's Down and issues no column drops.
            DeleteVersion("1.66", "27");
        }
        public override string ScriptSimples { get { return  ""; } }
        public override string ScriptMulti { get { return ""; } }
    }
}
