/*
 * Makes no schema change: Up passes version 1.66 build 4 to UpVersion and Down passes the same
 * pair to DeleteVersion.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(49)]
	public class Migration3_1_66_4 : Sige3Migration
	{
		public override void Up()
		{
			#region Release_3_1_66


			#endregion

			UpVersion("1.66", "4");
		}

		public override void Down()
		{
			DeleteVersion("1.66", "4");
		}

		public override string ScriptSimples { get { return ""; } }

		public override string ScriptMulti { get { return ""; } }
	}
}
