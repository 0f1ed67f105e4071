using FluentMigrator;

namespace MigrationRunner.Migrations
{
	/// <summary>
	/// Empty step between 148 and 150, kept so the migration numbering stays continuous.
	/// </summary>
	[Migration(149)]
	public class Migration3_1_67_38_2 : Sige3Migration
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

		public override string ScriptSimples { get { return ""; } }

		public override string ScriptMulti { get { return ""; } }
	}
}
