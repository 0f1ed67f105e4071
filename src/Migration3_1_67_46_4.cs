/*
 * Renames the EntradaDeProdutos security key to RegularizacaoStock and calls UpVersion with 1.67
 * and 46. The first UPDATE changes the key row only where both the value and the description match
 * the old text. The second moves profile assignments by key value alone, so they move even if the
 * first matched nothing.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(174)]
	public class Migration3_1_67_46_4 : Sige3Migration
	{
		public override void Up()
		{
			Execute.Sql(@"
						update tblSecurityKey set Value='RegularizacaoStock', Description='Regularização de stock' where Value='EntradaDeProdutos' and Description='Entrada de produtos'
						");
			Execute.Sql(@"
						update tblSecurityProfileKey set SecurityKey = 'RegularizacaoStock' where SecurityKey = 'EntradaDeProdutos'
						");
			UpVersion("1.67", "46");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "46");
		}

		public override String ScriptSimples { get { return ""; } }

		public override String ScriptMulti { get { return ""; } }

	}
}
