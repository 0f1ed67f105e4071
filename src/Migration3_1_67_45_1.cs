/*
 * Empties the Elmah_ERROR table with TRUNCATE, removing all of its rows, then calls UpVersion with
 * the same 1.67 and 45 pair as migration 168.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(169)]
	public class Migration3_1_67_45_1 : Sige3Migration
	{
		public override void Up()
		{
			Execute.Sql(@"
						truncate table Elmah_ERROR
						");
			UpVersion("1.67", "45");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "45");
		}

		public override String ScriptSimples { get { return ""; } }

		public override String ScriptMulti { get { return ""; } }

	}
}
