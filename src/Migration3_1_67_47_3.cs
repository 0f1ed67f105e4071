/*
 * Adds a nullable NotasDeImpressao text column of up to 500 characters to
 * tblCartaoPedidoConfiguracao, skipping it when the column already exists; Down only removes the
 * version entry.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(181)]
	public class Migration3_1_67_47_3 : Sige3Migration
	{
		public override void Up()
		{


			if (!Schema.Table("tblCartaoPedidoConfiguracao").Column("NotasDeImpressao").Exists())
			{
				Alter.Table("tblCartaoPedidoConfiguracao").AddColumn("NotasDeImpressao").AsString(500).Nullable();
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
