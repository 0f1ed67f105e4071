/*
 * Adds a nullable Fornecedor text column of up to 50 characters to tblCartaoPedidoConfiguracao
 * when it is missing, then calls UpVersion; Down only calls DeleteVersion with the same pair.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(183)]
	public class Migration3_1_67_47_5 : Sige3Migration
	{
		public override void Up()
		{
			if (!Schema.Table("tblCartaoPedidoConfiguracao").Column("Fornecedor").Exists())
			{
				Alter.Table("tblCartaoPedidoConfiguracao").AddColumn("Fornecedor").AsString(50).Nullable();
			}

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
