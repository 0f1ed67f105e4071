using FluentMigrator;

namespace MigrationRunner.Migrations
{
	/// <summary>
	/// First step of release 1.67.38; it changes no schema and names the scripts for 1.67.37 to
	/// 1.67.38.
	/// </summary>
	[Migration(147)]
	public class Migration3_1_67_38 : Sige3Migration
	{
		public override void Up()
		{
			#region Release_3_1_67_38

			// Script sem alterações 
			// (apenas incluído para manter o controlo de versões)

			#endregion

			UpVersion("1.67", "38");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "38");
		}

		public override string ScriptSimples { get { return "From 1.67.37 to 1.67.38.sql"; } }

		public override string ScriptMulti { get { return "ScriptMultiEntidade 1.67.37 to 1.67.38.sql"; } }
	}
}
