/*
 * Adds a nullable CodigoCurso column of up to 20 characters to tblCustomUtilizador when it is
 * missing, then calls UpVersion with 1.67 and 46. The script properties name the 1.67.45 to
 * 1.67.46 files.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(170)]
	public class Migration3_1_67_46 : Sige3Migration
	{
		public override void Up()
		{
			if (!Schema.Table("tblCustomUtilizador").Column("CodigoCurso").Exists())
				Alter.Table("tblCustomUtilizador").AddColumn("CodigoCurso").AsString(20).Nullable();

			UpVersion("1.67", "46");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "46");
		}

		public override String ScriptSimples { get { return "From 1.67.45 to 1.67.46.sql"; } }

		public override String ScriptMulti { get { return "ScriptMultiEntidade 1.67.45 to 1.67.46.sql"; } }

	}
}
