/*
 * Adds nullable Serial (string of 50) to tblCartaoPedidoLinha and Sincronizado (boolean) to
 * tblSIGACartaoSegundaVia when they are absent, then passes version 1.67 build 4 to UpVersion.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(95)]
    public class Migration3_1_67_4_2 : Sige3Migration
    {

        public override void Up()
        {
            // Migration 88 adds the same two columns, so on a database that has already run it,
            // these checks turn both steps into no-ops.
            if(!Schema.Table("tblCartaoPedidoLinha").Column("Serial").Exists())
                Create.Column("Serial").OnTable("tblCartaoPedidoLinha").AsString(50).Nullable();

            if (!Schema.Table("tblSIGACartaoSegundaVia").Column("Sincronizado").Exists())
                Create.Column("Sincronizado").OnTable("tblSIGACartaoSegundaVia").AsBoolean().Nullable();

            UpVersion("1.67", "4");
        }

        public override void Down()
        {
          DeleteVersion("1.67", "4");
        }

        public override string ScriptSimples { get { return ""; } }

        public override string ScriptMulti { get { return ""; } }
    }
}
