/*
 * Renames the card-request manual in tblManual to "Gestão de cartões", pointing it at a new PDF
 * file name and a longer keyword list.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(184)]
	public class Migration3_1_67_47_6 : Sige3Migration
	{
		public override void Up()
		{
			// Rows are matched on the old document name, so once the row is renamed a second run
			// changes nothing.
			Execute.Sql(@"
				UPDATE tblManual
				SET 
					NomeDocumento = 'Gestão de cartões',
					NomeFicheiro = 'SIGWEB000.007-MN-InovarSIGE_GestãoDeCartões.pdf',
					palavrasChave = 'Pedido de cartão, Criar cartão, Atribuir RF, Validade cartão, Bloquear cartão, Cartão substituição, Cartão visitantes'
				WHERE
					NomeDocumento = 'Pedido de cartões'
			");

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
