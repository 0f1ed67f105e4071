/*
 * Passes the UtilizadoresComArtigosDeApoio key and two profile names, Gestor produtos and Admin,
 * to AddSecurityKeyToProfiles, then calls UpVersion with 1.67 and 55.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(270)]
	public class Migration3_1_67_55_3 : Sige3Migration
	{
		public override void Up()
		{
			AddSecurityKeyToProfiles("UtilizadoresComArtigosDeApoio", new[] { "Gestor produtos", "Admin" });

			UpVersion("1.67", "55");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "55");
		}

		public override String ScriptSimples { get { return ""; } }

		public override String ScriptMulti { get { return ""; } }

	}
}
