/*
 * Makes no schema or data change. Up only calls UpVersion with 1.67 and 46, and Down only calls
 * DeleteVersion with the same pair.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(175)]
	public class Migration3_1_67_46_5 : Sige3Migration
	{
		public override void Up()
		{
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
