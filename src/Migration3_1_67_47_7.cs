/*
 * Inserts the POS usage manual into tblManual for application [2], with its file name and search
 * keywords.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(185)]
	public class Migration3_1_67_47_7 : Sige3Migration
	{
		public override void Up()
		{
			// Unlike the column additions in the other migrations, this insert has no existence
			// check, so each run of Up adds another row.
			Insert.IntoTable("tblManual").Row(new
			{
				ordem = 0,
				deleted = false,
				NomeDocumento = "Utilização POS",
				NomeFicheiro = "SIGWEB000.009-MN-InovarSIGE_POS_PT.pdf",
				palavrasChave = "POS, Venda de produtos, Venda a dinheiro, Venda direta, Anulação, Refeições, Abrir caixa, Fechar caixa,  Consulta movimentos",
				mostrarNasDefinicoes = false,
				mostrarNoIndex = false,
				mostrarAbrirPortal = false,
				DestaqueNECAGE = false,
				Aplicacoes = "[2]",
			});

			UpVersion("1.67", "47");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "47");
		}

		#region Scripts
		public override string ScriptSimples
		{
			get
			{
				return "";
			}
		}

		public override string ScriptMulti
		{
			get
			{
				return "";
			}
		}

		#endregion
	}
}
