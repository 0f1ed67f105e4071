/*
 * Runs raw SQL that sets deleted to 99 on live tblUpdatePostos rows with refPosto 0, then passes
 * version 1.67 build 37 to UpVersion.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(145)]
	public class Migration3_1_67_37 : Sige3Migration
	{

		public override void Up()
		{
			#region Release_3_1_67_37

			// Filtering on deleted = 0 means a rerun skips rows already marked; USR and PC become
			// -1 and UPD the current server time.
			Execute.Sql(@"
				update tblUpdatePostos 
				set 
					UPD = GETDATE(), 
					USR = -1, 
					PC = -1, 
					deleted = 99 
				where 
					deleted = 0 
					and refPosto = 0
			");

			#endregion

			UpVersion("1.67", "37");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "37");
		}

		public override string ScriptSimples { get { return "From 1.67.36 to 1.67.37.sql"; } }

		public override string ScriptMulti { get { return "ScriptMultiEntidade 1.67.36 to 1.67.37.sql"; } }
	}
}
