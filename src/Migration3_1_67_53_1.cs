/*
 * Adds a nullable 64-bit refEscalaoAF column to tblCandidaturaFichaMAF, with a foreign key to
 * tblEscalaoAF.ID, only when the column is missing. Then calls UpVersion for 1.67 step 53.
 */
using System;
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
	[Migration(240)]
	public class Migration3_1_67_53_1 : Sige3Migration
	{
		public override void Up()
		{
			if (!Schema.Table("tblCandidaturaFichaMAF").Column("refEscalaoAF").Exists())
			{
				Alter.Table("tblCandidaturaFichaMAF")
					.AddColumn("refEscalaoAF").AsInt64().Nullable()
					.ForeignKey("tblEscalaoAF", "ID");
			}

			UpVersion("1.67", "53");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "53");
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
