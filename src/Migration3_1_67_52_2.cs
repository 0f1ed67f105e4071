/*
 * Sets the file name on every tblManual row named 'Utilização do portal', adds a QRCode column to
 * tblUtilizadorAcessoInfo, and calls UpVersion for 1.67 step 52.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(232)]
	public class Migration3_1_67_52_2 : Sige3Migration
	{
		public override void Up()
		{
			Execute.Sql("update tblManual set NomeFicheiro = 'SIGWEB000.003-MN-ValnotraSIGE_Portal_Utilização.pdf' where NomeDocumento = 'Utilização do portal'");

			// Without this existence check, AddColumn would fail on databases that already have
			// QRCode.
			if (!Schema.Table("tblUtilizadorAcessoInfo").Column("QRCode").Exists())
			{
				Alter.Table("tblUtilizadorAcessoInfo")
					.AddColumn("QRCode").AsString(250).Nullable();
			}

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
