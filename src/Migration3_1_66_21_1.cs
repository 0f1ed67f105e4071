/*
 * Creates tblSIGACartaoSegundaVia with foreign keys to tblUtilizador, tblCartaoPedidoLinha and
 * corOperador. It then passes "1.66" and "21" to UpVersion, the same pair as migration 75. Down
 * does nothing.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(76)]
    public class Migration3_1_66_21_1 : Sige3Migration
    {
        public override void Up()
        {

            // The table and all three keys sit inside one existence check, so running Up again
            // never tries to create a key twice.
            if (!Schema.Table("tblSIGACartaoSegundaVia").Exists())
            {
                Create.Table("tblSIGACartaoSegundaVia")
                    .WithStandartColuns(true)
                    .WithColumn("refUtilizador").AsInt64().NotNullable()
                    .WithColumn("Data").AsDateTime().NotNullable()
                    .WithColumn("refOperador").AsInt64().Nullable()
                    .WithColumn("DataConfirmacao").AsDateTime().NotNullable()
                    .WithColumn("Estado").AsInt32().NotNullable()
                    .WithColumn("refCartaoPedidoLinha").AsInt64().Nullable();

                Create.ForeignKey()
                    .FromTable("tblSIGACartaoSegundaVia").ForeignColumn("refUtilizador")
                    .ToTable("tblUtilizador").PrimaryColumn("UtilizadorID");

                // refCartaoPedidoLinha and refOperador are nullable, so a row may leave them empty
                // without breaking these keys.
                Create.ForeignKey()
                    .FromTable("tblSIGACartaoSegundaVia").ForeignColumn("refCartaoPedidoLinha")
                    .ToTable("tblCartaoPedidoLinha").PrimaryColumn("CartaoPedidoLinhaID");

                Create.ForeignKey()
                    .FromTable("tblSIGACartaoSegundaVia").ForeignColumn("refOperador")
                    .ToTable("corOperador").PrimaryColumn("OperadorID");
            }

            UpVersion("1.66", "21");
        }

        public override void Down()
        {
        }
        public override string ScriptSimples { get { return ""; } }
        public override string ScriptMulti { get { return ""; } }
    }
}
