/*
 * Up and Down only call UpVersion and DeleteVersion with 1.67 and 47. The script properties name
 * the 1.67.46 to 1.67.47 files.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(178)]
	public class Migration3_1_67_47 : Sige3Migration
	{
		public override void Up()
		{
			UpVersion("1.67", "47");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "47");
		}

		public override String ScriptSimples { get { return "From 1.67.46 to 1.67.47.sql"; } }

		public override String ScriptMulti { get { return "ScriptMultiEntidade 1.67.46 to 1.67.47.sql"; } }

	}
}
