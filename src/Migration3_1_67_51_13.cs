/*
 * Redefines the meal allergy and diet columns of tblCandidaturaFichaMAF as nullable strings of
 * length 200, then calls UpVersion for 1.67 step 51. Down only calls DeleteVersion, so both column
 * changes stay.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(216)]
	public class Migration3_1_67_51_13 : Sige3Migration
	{
		public override void Up()
		{
			Alter.Table("tblCandidaturaFichaMAF")
				.AlterColumn("RefeicaoAlergias").AsString(200).Nullable();

			Alter.Table("tblCandidaturaFichaMAF")
				.AlterColumn("RefeicaoDietaAlimentar").AsString(200).Nullable();

			UpVersion("1.67", "51");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "51");
		}

		public override string ScriptSimples
		{
			get { return ""; }
		}

		public override string ScriptMulti
		{
			get { return ""; }
		}
	}
}
