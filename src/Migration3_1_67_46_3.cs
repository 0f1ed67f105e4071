/*
 * Empties Elmah_ERROR again with TRUNCATE, removing all of its rows, and calls UpVersion with 1.67
 * and 46. Down only calls DeleteVersion with that pair.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(173)]
	public class Migration3_1_67_46_3 : Sige3Migration
	{
		public override void Up()
		{
			Execute.Sql(@"
						truncate table Elmah_ERROR
						");
			UpVersion("1.67", "46");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "46");
		}

		public override String ScriptSimples { get { return ""; } }

		public override String ScriptMulti { get { return ""; } }

	}
}
