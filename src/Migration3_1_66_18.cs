/*
 * Adds three nullable columns, each only when missing, then records version 1.66 build 18. The
 * Migration attribute number 69 fixes where FluentMigrator runs this step in ascending order. Down
 * removes only that version record and leaves the columns in place.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(69)]
    public class Migration3_1_66_18 : Sige3Migration
    {
        public override void Up()
        {
            // Each existence check lets Up run on a database that already has the column instead
            // of failing there.
            if (!Schema.Table("BioActualizarUPD").Column("RefreshUtilizadoresUPD").Exists())
                Create.Column("RefreshUtilizadoresUPD").OnTable("BioActualizarUPD").AsDateTime().Nullable();
            if (!Schema.Table("tblScheduleTasks").Column("AtivoSIGEweb").Exists())
                Create.Column("AtivoSIGEweb").OnTable("tblScheduleTasks").AsBoolean().Nullable();
            if (!Schema.Table("BioUtilizadorTerminalInfo").Column("GrupoAcessoValido").Exists())
                Create.Column("GrupoAcessoValido").OnTable("BioUtilizadorTerminalInfo").AsBoolean().Nullable();
            UpVersion("1.66", "18");
        }

        public override void Down()
        {
            DeleteVersion("1.66", "18");
        }

        public override string ScriptSimples { get { return "From 1.66.17 to 1.66.18.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.66.17 to 1.66.18.sql"; } }
    }
}
