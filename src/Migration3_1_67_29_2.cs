/*
 * Creates the tblSIGAErro table when absent, renames UtilizadorID to refUtilizador on
 * tblUtilizadorMyBrivoza, then records version 1.67.29, the same pair that migration 127 records.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(128)]
    public class Migration3_1_67_29_2 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblSIGAErro").Exists())
            {
                Create.Table("tblSIGAErro")
					.WithStandartColuns()
					.WithColumn("tipo").AsInt32().Nullable()
					.WithColumn("refUtilizador").AsInt64().Nullable()
					.WithColumn("Data").AsDateTime().Nullable()
					.WithColumn("Assunto").AsString(200).Nullable()
					.WithColumn("Erro").AsString(1000).Nullable();
            }

			// The rename runs only while the old column name exists, so a second run, or a
			// database that is already renamed, skips it.
			if (Schema.Table("tblUtilizadorMyBrivoza").Column("UtilizadorID").Exists())
				Rename.Column("UtilizadorID").OnTable("tblUtilizadorMyBrivoza").To("refUtilizador");

            UpVersion("1.67", "29");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "29");
        }

        public override string ScriptSimples
        {
            get
			{
				return "";
			}
        }

        public override string ScriptMulti
        {
            get
            {
                return "";
            }
        }
    }
}
