/*
 * Migration 200 adds an Int32 Origem column to tblSIGACartaoSegundaVia. It does this only when the
 * column is missing, so Up also runs cleanly on databases that already have it.
 */
using FluentMigrator;
using MigrationRunner;

namespace MigrationRunner.Migrations
{
	[Migration(200)]
	public class Migration3_1_67_50_4 : Sige3Migration
	{
		public override void Up()
		{
			// With the default of 1, rows that already exist receive a value when the column is
			// added.
			if (!Schema.Table("tblSIGACartaoSegundaVia").Column("Origem").Exists())
				Create.Column("Origem").OnTable("tblSIGACartaoSegundaVia").AsInt32().WithDefaultValue(1);

			UpVersion("1.67", "50");
		}
		public override void Down()
		{
			DeleteVersion("1.67", "50");
		}
		public override string ScriptSimples { get { return @""; } }
		public override string ScriptMulti { get { return @""; } }
	}
}
