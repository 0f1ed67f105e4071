/*
 * Renames column refAnoLectico to refAnoLectivo on tblApoioFamiliaFaturacao and on tblCandidatura,
 * dropping and recreating each table's foreign key to tblAnoLectivo.ID. It also redefines
 * tblCandidatura.FicheiroNormas as a nullable 200-character string. Every step is guarded by an
 * existence check, so steps whose object is already gone or changed are skipped.
 */
using System;
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
    [Migration(222)]
    public class Migration3_1_67_51_19 : Sige3Migration
    {
        public override void Up()
        {
            // The foreign key is dropped before its column is renamed, then recreated under the
            // new name.
            if(Schema.Table("tblApoioFamiliaFaturacao").Constraint("FK_tblApoioFamiliaFaturacao_refAnoLectico_tblAnoLectivo_ID").Exists()){
                Delete.ForeignKey("FK_tblApoioFamiliaFaturacao_refAnoLectico_tblAnoLectivo_ID").OnTable("tblApoioFamiliaFaturacao");
            }
            // Schema checks run while Up builds its expressions, before the queued delete
            // executes. This test therefore sees the column as it was before this migration.
            if (Schema.Table("tblApoioFamiliaFaturacao").Column("refAnoLectico").Exists())
            {
                // Renaming keeps the stored school-year values; the key is then recreated on the
                // new name.
                Rename.Column("refAnoLectico").OnTable("tblApoioFamiliaFaturacao").To("refAnoLectivo");
                // No key name is given, so FluentMigrator's default naming applies. It produces
                // the same FK_table_column_table_column pattern as the deleted key.
                Create.ForeignKey().FromTable("tblApoioFamiliaFaturacao").ForeignColumn("refAnoLectivo").ToTable("tblAnoLectivo").PrimaryColumn("ID");
            }

            // Same drop-key-then-rename sequence as above, applied to tblCandidatura.
            if (Schema.Table("tblCandidatura").Constraint("FK_tblCandidatura_refAnoLectico_tblAnoLectivo_ID").Exists())
            {
                Delete.ForeignKey("FK_tblCandidatura_refAnoLectico_tblAnoLectivo_ID").OnTable("tblCandidatura");
            }
            if (Schema.Table("tblCandidatura").Column("refAnoLectico").Exists())
            {
                Rename.Column("refAnoLectico").OnTable("tblCandidatura").To("refAnoLectivo");
                Create.ForeignKey().FromTable("tblCandidatura").ForeignColumn("refAnoLectivo").ToTable("tblAnoLectivo").PrimaryColumn("ID");
            }

            // The column is redefined only if it is present. Any stored value longer than 200
            // characters makes SQL Server reject the alter.
            if (Schema.Table("tblCandidatura").Column("FicheiroNormas").Exists())
            {
                Alter.Column("FicheiroNormas").OnTable("tblCandidatura").AsString(200).Nullable();
            }




            UpVersion("1.67", "51");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "51");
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
