using FluentMigrator;
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations
{
    [Migration(252)]
    public class Migration3_1_67_53_13 : Sige3Migration
    {
        public override void Up()
        {
            // Rows are matched by the old file name, so after the update the where clause matches
            // nothing and a second run changes no row.
            Execute.Sql(@"update tblManual set NomeFicheiro = 'SIGWEB000.007-MN-InovarSIGE_GestãoDeCartões_PT.pdf'
			, palavrasChave = 'Pedido de cartão, Criar cartão, Atribuir RF, Validade cartão, Bloquear cartão, Cartão substituição, Cartão visitantes, Histórico de cartão, Enviar pedido'
			where NomeFicheiro = 'SIGWEB000.007-MN-InovarSIGE_GestãoDeCartões.pdf'");
            
            UpVersion("1.67", "53");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "53");
        }

        public override string ScriptSimples => string.Empty;

        public override string ScriptMulti => string.Empty;
    }
}
