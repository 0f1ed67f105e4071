/*
 * Calls UpVersion for 1.67 step 52 with no schema or data changes of its own. ScriptSimples and
 * ScriptMulti name two separate SQL files for the move from step 51 to step 52.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(230)]
	public class Migration3_1_67_52 : Sige3Migration
	{
		public override void Up()
		{
			UpVersion("1.67", "52");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "52");
		}

		public override string ScriptSimples
		{
			get { return "From 1.67.51 to 1.67.52.sql"; }
		}

		public override string ScriptMulti
		{
			get { return "ScriptMultiEntidade 1.67.51 to 1.67.52.sql"; }
		}
	}
}
