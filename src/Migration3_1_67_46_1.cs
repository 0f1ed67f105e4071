/*
 * Adds nullable integer columns NumFingerPrint and NumFace to BioTerminalInfo2, then calls
 * UpVersion with 1.67 and 46. Each column has its own existence check, so a database that already
 * has one of them still gets the other.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(171)]
	public class Migration3_1_67_46_1 : Sige3Migration
	{
		public override void Up()
		{
			if (!Schema.Table("BioTerminalInfo2").Column("NumFingerPrint").Exists())
				Alter.Table("BioTerminalInfo2").AddColumn("NumFingerPrint").AsInt32().Nullable();
			if (!Schema.Table("BioTerminalInfo2").Column("NumFace").Exists())
				Alter.Table("BioTerminalInfo2").AddColumn("NumFace").AsInt32().Nullable();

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
