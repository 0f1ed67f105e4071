/*
 * Adds a nullable boolean ImprimirGrupoUtilizador column to tblCartaoPedidoConfiguracao when it is
 * missing, then calls UpVersion with 1.67 and 55. No default is set, so existing rows hold NULL
 * there.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(271)]
	public class Migration3_1_67_55_4 : Sige3Migration
	{
		public override void Up()
		{
			if (!Schema.Table("tblCartaoPedidoConfiguracao").Column("ImprimirGrupoUtilizador").Exists())
			{
				Alter.Table("tblCartaoPedidoConfiguracao").AddColumn("ImprimirGrupoUtilizador").AsBoolean().Nullable();
			}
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
