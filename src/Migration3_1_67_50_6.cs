/*
 * Migration 202 adds nullable Int64 columns, AlunosRegraAcesso to tblIntegracaoGalmelioSyncConfig
 * and refRegraAcesso to tblIntegracaoGalmelioEscola. Each has a foreign key to
 * tblAcessoRegra.AcessoRegraID, and any column that already exists is skipped.
 */
using FluentMigrator;
using MigrationRunner;
using System;

namespace MigrationRunner.Migrations
{
	[Migration(202)]
	public class Migration3_1_67_50_6 : Sige3Migration
	{
		public override void Up()
		{
			// The columns are nullable so that existing rows can take them without pointing at any
			// access rule.
			if (!Schema.Table("tblIntegracaoGalmelioSyncConfig").Column("AlunosRegraAcesso").Exists())
				Alter.Table("tblIntegracaoGalmelioSyncConfig").AddColumn("AlunosRegraAcesso")
					.AsInt64().Nullable().ForeignKey("tblAcessoRegra", "AcessoRegraID");

			if (!Schema.Table("tblIntegracaoGalmelioEscola").Column("refRegraAcesso").Exists())
				Alter.Table("tblIntegracaoGalmelioEscola").AddColumn("refRegraAcesso")
					.AsInt64().Nullable().ForeignKey("tblAcessoRegra", "AcessoRegraID");

			UpVersion("1.67", "50");
		}
		public override void Down()
		{
			DeleteVersion("1.67", "50");
		}
		public override string ScriptSimples { get { return @""; } }
		public override string ScriptMulti { get { return @""; } }
	}
}
