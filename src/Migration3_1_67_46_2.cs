/*
 * Creates tblLogRGPD only when the table is absent, then calls UpVersion with 1.67 and 46. Apart
 * from the columns from WithStandartColuns(true), every column is nullable: two bigint references
 * with their names of up to 200 characters, an integer TipoConsultado, an unbounded Campos text,
 * and Vista and Modulo of up to 50 characters.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(172)]
	public class Migration3_1_67_46_2 : Sige3Migration
	{
		public override void Up()
		{
			if (!Schema.Table("tblLogRGPD").Exists())
			{
				Create.Table("tblLogRGPD")
				 .WithStandartColuns(true)
				 .WithColumn("refOperador").AsInt64().Nullable()
				 .WithColumn("NomeOperador").AsString(200).Nullable()
				 .WithColumn("refConsultado").AsInt64().Nullable()
				 .WithColumn("NomeConsultado").AsString(200).Nullable()
				 .WithColumn("TipoConsultado").AsInt32().Nullable()
				 .WithColumn("Campos").AsMaxString().Nullable()
				 .WithColumn("Vista").AsString(50).Nullable()
				 .WithColumn("Modulo").AsString(50).Nullable();
			}

			UpVersion("1.67", "46");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "46");
		}

		public override String ScriptSimples { get { return ""; } }

		public override String ScriptMulti { get { return ""; } }

	}
}
