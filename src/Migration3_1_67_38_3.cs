/*
 * Makes tblUtilizadorAcesso.Motivo a nullable string of 100 when that column exists, then passes
 * version 1.67 build 38 to UpVersion; Down leaves the changed type in place.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(150)]
	public class Migration3_1_67_38_3 : Sige3Migration
	{

		public override void Up()
		{
			#region Release_3_1_67_38

			if (Schema.Table("tblUtilizadorAcesso").Column("Motivo").Exists())
				Alter.Table("tblUtilizadorAcesso").AlterColumn("Motivo").AsString(100).Nullable();

			#endregion

			UpVersion("1.67", "38");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "38");
		}

		public override string ScriptSimples { get { return ""; } }

		public override string ScriptMulti { get { return ""; } }
	}
}
