/*
 * Adds nullable tblCartaoPedidoLinha.Serial (string of 50) and
 * tblSIGACartaoSegundaVia.Sincronizado (boolean) when they are absent, and renames
 * tblRecaptchaConfig.SecreteKey to SecretKey, so each step is skipped on a rerun.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(88)]
    public class Migration3_1_66_28_1 : Sige3Migration
    {

        public override void Up()
        {
            if(!Schema.Table("tblCartaoPedidoLinha").Column("Serial").Exists())
                Create.Column("Serial").OnTable("tblCartaoPedidoLinha").AsString(50).Nullable();

            if (!Schema.Table("tblSIGACartaoSegundaVia").Column("Sincronizado").Exists())
                Create.Column("Sincronizado").OnTable("tblSIGACartaoSegundaVia").AsBoolean().Nullable();

            // The check looks for the old name, so a table that already has SecretKey is left
            // untouched.
            if (Schema.Table("tblRecaptchaConfig").Column("SecreteKey").Exists())
                Rename.Column("SecreteKey").OnTable("tblRecaptchaConfig").To("SecretKey");

            UpVersion("1.66", "28");
        }

        public override void Down()
        {
          DeleteVersion("1.66", "28");
        }

        public override string ScriptSimples { get { return ""; } }

        public override string ScriptMulti { get { return ""; } }
    }
}
