
/*
 * Adds a boolean EmEnvio column with default false to tblSIGADocumento, then calls UpVersion with
 * 1.67 and 53.
 */
namespace MigrationRunner.Migrations
{
	[FluentMigrator.Migration(247)]
	public class Migration3_1_67_53_8 : Sige3Migration
	{

        public override void Up()
		{
            // The schema check skips the alter when the column already exists, so Up can run again
            // without failing.
            if (!Schema.Table("tblSIGADocumento").Column("EmEnvio").Exists())
            {
                Alter.Table("tblSIGADocumento")
                    .AddColumn("EmEnvio").AsBoolean().WithDefaultValue(false);
            }



            
			UpVersion("1.67", "53");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "53");
		}

		public override string ScriptSimples
		{
			get
			{
				return
						@"
-- ****************
";

			}
		}

		public override string ScriptMulti
		{
			get
			{
				return
						@"
-- ****************
";


			}
		}

	}
}
