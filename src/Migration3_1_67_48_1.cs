/*
 * Sets ManualPath to the text [2] on every tblManual row whose Design equals Utilização Porteiro,
 * then calls UpVersion with 1.67 and 48. Rows with any other Design are left unchanged.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(188)]
	public class Migration3_1_67_48_1 : Sige3Migration
	{
		public override void Up()
		{

			Update.Table("tblManual").Set(new
			{
				ManualPath = "[2]"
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
