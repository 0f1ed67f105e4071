/*
 * Sets ManualPath to [3] on tblManual rows whose Design is Utilização Porteiro, then calls
 * UpVersion with 1.67 and 48. Migration 189 runs after 188, which wrote [2], so those rows end up
 * holding [3].
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(189)]
	public class Migration3_1_67_48_2 : Sige3Migration
	{
		public override void Up()
		{
			Update.Table("tblManual").Set(new
			{
				ManualPath = "[3]"
			}).Where(new
			{
				Design = "Utilização Porteiro"
			});

			UpVersion("1.67", "48");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "48");
		}

		public override String ScriptSimples { get { return ""; } }

		public override String ScriptMulti { get { return ""; } }

	}
}
