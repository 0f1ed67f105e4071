using FluentMigrator;
using MigrationRunner;
using System.Data;

namespace MigrationRunner.Migrations
{
	[Migration(209)]
	public class Migration3_1_67_51_6 : Sige3Migration
	{
		public override void Up()
		{
			// The foreign key is dropped before its column is renamed, then recreated under the
			// new name.
			if (Schema.Table("tblApoioFamilaPresenca").Constraint("FK_tblApoioFamilaPresenca_refAnoLectico_tblAnoLectivo_ID").Exists())
			{
				Delete.ForeignKey("FK_tblApoioFamilaPresenca_refAnoLectico_tblAnoLectivo_ID").OnTable("tblApoioFamilaPresenca");
			}

			// Runs only where the misspelled column still exists, so databases already repaired
			// are left alone; the rename keeps its values.
			if (Schema.Table("tblApoioFamilaPresenca").Column("refAnoLectico").Exists())
			{
				Rename.Column("refAnoLectico").OnTable("tblApoioFamilaPresenca").To("refAnoLectivo");

				Create.ForeignKey().FromTable("tblApoioFamilaPresenca")
					.ForeignColumn("refAnoLectivo").ToTable("tblAnoLectivo").PrimaryColumn("ID");
			}

			// Same version pair as the migrations before it, so each step in a release records the
			// same target version.
			UpVersion("1.67", "51");
		}
		public override void Down()
		{
			DeleteVersion("1.67", "51");
		}
		public override string ScriptSimples { get { return @""; } }
		public override string ScriptMulti { get { return @""; } }
	}
}
