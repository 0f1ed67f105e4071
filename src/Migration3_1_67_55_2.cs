/*
 * Passes the RelatorioMovimentoProdutosPosto key and three profile names, Gestor financeiro,
 * Gestor produtos and Admin, to AddSecurityKeyToProfiles, then calls UpVersion with 1.67 and 55.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(269)]
	public class Migration3_1_67_55_2 : Sige3Migration
	{
		public override void Up()
		{
			AddSecurityKeyToProfiles("RelatorioMovimentoProdutosPosto", new[] { "Gestor financeiro", "Gestor produtos", "Admin" });

			UpVersion("1.67", "55");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "55");
		}

		public override String ScriptSimples { get { return ""; } }

		public override String ScriptMulti { get { return ""; } }

	}
}
