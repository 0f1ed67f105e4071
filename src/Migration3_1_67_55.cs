using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(267)]
	public class Migration3_1_67_55 : Sige3Migration
	{
		/// <summary>
		/// Marker migration for version 1.67.55 that only records the version and names its
		/// scripts.
		/// </summary>
		public override void Up()
		{

			UpVersion("1.67", "55");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "55");
		}

		public override String ScriptSimples { get { return "From 1.67.54 to 1.67.55.sql"; } }

		public override String ScriptMulti { get { return "ScriptMultiEntidade 1.67.54 to 1.67.55.sql"; } }

	}
}
