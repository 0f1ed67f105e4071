/*
 * Sets every null TipoUtilizador in tblUtilizadoresConjunto to -1000 and leaves non-null values as
 * they are, then calls UpVersion with 1.67 and 56.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(273)]
	public class Migration3_1_67_56_1 : Sige3Migration
	{
		public override void Up()
		{
			Execute.Sql("update tblUtilizadoresConjunto set TipoUtilizador = -1000 where TipoUtilizador is null");
			UpVersion("1.67", "56");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "56");
		}

		public override String ScriptSimples { get { return ""; } }

		public override String ScriptMulti { get { return ""; } }

	}
}
