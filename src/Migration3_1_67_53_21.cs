using FluentMigrator;
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations
{
    [Migration(260)]
    public class Migration3_1_67_53_21 : Sige3Migration
    {
        public override void Up()
        {
            // No existence test guards this insert, so a database that already holds this manual
            // gets a second row. The three App flags and QuadroOperadorComum are false, and
            // ListaQuadroOperadores stores a bracketed list of numbers as text.
            Insert.IntoTable("tblManual")
                   .Row(new
                   {
                       deleted = 0,
                       Ativo = true,
                       Nome = "Gestão de refeições",
                       NomeFicheiro = "SIGWEB000.019-MN-InovarSIGE_GestãoDeRefeições_PT.pdf",
                       PalavrasChave = "Regras de refeições, Marcar refeição, Anular refeição, Ementas, Agendamento, Consumir refeição, Anular consumo, Refeições não servidas, Receita de refeições",
                       AppApoioFam = false,
                       AppMobile1 = false,
                       AppMobile2 = false,
                       QuadroOperadorComum = false,
                       ListaQuadroOperadores = "[1,2,4,5,6]"
                   });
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
