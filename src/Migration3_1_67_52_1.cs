/*
 * Inserts one tblManual row for a portal usage guide and then calls UpVersion for 1.67 step 52.
 * The row is active, is not deleted, and has all four visibility flags off (back office, kiosk,
 * terminal and POS). Down only calls DeleteVersion, so the manual row remains.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(231)]
	public class Migration3_1_67_52_1 : Sige3Migration
	{
		public override void Up()
		{
			Insert.IntoTable("tblManual").Row(new
			{
				deleted = 0,
				Activo = true,
				NomeDocumento = "Utilização do portal",
				NomeFicheiro = "SIGWEB000.003-MN-ValnotraSIGE_Portal_Utilização.pdf",
				Descricao = "Alterar PIN, Consultar movimentos, Consultar mensagens, Marcar refeições, Consultar acessos, Consultar horário, Pedido de documentos, Loja, Carregamentos MB",
				VisivelBackoffice = false,
				VisivelQuiosque = false,
				VisivelTerminal = false,
				VisivelPOS = false,
				Perfis = "[6]"
			});

			UpVersion("1.67", "52");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "52");
		}

		public override string ScriptSimples
		{
			get { return ""; }
		}

		public override string ScriptMulti
		{
			get { return ""; }
		}
	}
}
