/*
 * Step 72 creates two tables, each only when absent, then records version 1.66 build 19 once more.
 * Both tables start with the columns added by WithStandartColuns(true) and then add their own. The
 * ref-prefixed Int64 columns get no foreign key constraint here, unlike refCartaoPedido in step
 * 83.
 */
using FluentMigrator; 
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations
{
    [Migration(72)]
    public class Migration3_1_66_19_2 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblRegistoAlteracaoUtilizador").Exists())
            {
                // TipoOperacao is the only column declared without Nullable, so FluentMigrator
                // creates it NOT NULL and every insert must supply it. ValorAntigo and ValorAtual
                // are also capped at 100 characters.
                Create.Table("tblRegistoAlteracaoUtilizador")
                    .WithStandartColuns(true)
                    .WithColumn("TipoOperacao").AsString(100)
                    .WithColumn("refUtilizador").AsInt64().Nullable()
                    .WithColumn("Data").AsDateTime().Nullable()
                    .WithColumn("ValorAntigo").AsString(100).Nullable()
                    .WithColumn("ValorAtual").AsString(100).Nullable()
                    .WithColumn("refOperador").AsInt64().Nullable()
                ;
            }

            if (!Schema.Table("tblComponentesRefeicaoEmenta").Exists())
            {
                // Quantidade is an integer, Stock is a double, and Preco and Total are decimals
                // with FluentMigrator's default precision.
                Create.Table("tblComponentesRefeicaoEmenta")
                    .WithStandartColuns(true)
                    .WithColumn("refRefeicaoEmenta").AsInt64().Nullable()
                    .WithColumn("refOperador").AsInt64().Nullable()
                    .WithColumn("refProduto").AsInt64().Nullable()
                    .WithColumn("Quantidade").AsInt32().Nullable()
                    .WithColumn("Stock").AsDouble().Nullable()
                    .WithColumn("Preco").AsDecimal().Nullable()
                    .WithColumn("Total").AsDecimal().Nullable()
                ;
            }
            UpVersion("1.66", "19");
        }

        public override void Down()
        {
        }

        public override string ScriptSimples { get { return ""; } }
        public override string ScriptMulti { get { return ""; } }
    }
}
