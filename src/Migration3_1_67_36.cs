using FluentMigrator;

namespace MigrationRunner.Migrations
{
	/// <summary>
	/// Placeholder step that only records the release and names the matching single- and
	/// multi-entity scripts.
	/// </summary>
	[Migration(143)]
	public class Migration3_1_67_36 : Sige3Migration
	{

		public override void Up()
		{
			#region Release_3_1_67_36

			// Script sem alterações 
			// (apenas incluído para manter o controlo de versões)

			#endregion

			UpVersion("1.67", "36");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "36");
		}

		/// <summary>
		/// Script names follow the pattern "From previous to current.sql".
		/// </summary>
		public override string ScriptSimples { get { return "From 1.67.35 to 1.67.36.sql"; } }

		public override string ScriptMulti { get { return "ScriptMultiEntidade 1.67.35 to 1.67.36.sql"; } }
	}
}
