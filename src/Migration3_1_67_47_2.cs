/*
 * Adds one manual, "Chamada acompanhada", to tblManual for application [1], using the Aplicacoes
 * column that the catalogue migration before it added.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(180)]
	public class Migration3_1_67_47_2 : Sige3Migration
	{
		public override void Up()
		{
			// Nothing checks for an existing row with this name, so each run of Up inserts another
			// copy.
			Insert.IntoTable("tblManual").Row(new
			{
				ordem = 0,
				deleted = false,
				NomeDocumento = "Chamada acompanhada",
				NomeFicheiro = "SIGWEB000.013-MN-InovarSIGE_ChamadaAcompanhada.pdf",
				palavrasChave = "Acompanhados, Acompanhantes, Chamada acompanhada, Saída acompanhada",
				mostrarNasDefinicoes = false,
				mostrarNoIndex = false,
				mostrarAbrirPortal = false,
				DestaqueNECAGE = false,
				Aplicacoes = "[1]",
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
