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
            // The foreign key must be dropped before its column, otherwise the column delete
            // fails.
            if(Schema.Table("tblApoioFamiliaFaturacao").Constraint("FK_tblApoioFamiliaFaturacao_refAnoLectico_tblAnoLectivo_ID").Exists()){
                Delete.ForeignKey("FK_tblApoioFamiliaFaturacao_refAnoLectico_tblAnoLectivo_ID").OnTable("tblApoioFamiliaFaturacao");
            }
            if (Schema.Table("tblApoioFamiliaFaturacao").Column("refAnoLectico").Exists())
            {
                // Dropping and recreating, not renaming, discards any stored school-year values in
                // this column.
                Delete.Column("refAnoLectico").FromTable("tblApoioFamiliaFaturacao");
                // The new column is not marked nullable, so adding it to a table that already
                // holds rows may fail.
                Create.Column("refAnoLectivo").OnTable("tblApoioFamiliaFaturacao").AsInt64().ForeignKey("tblAnoLectivo", "ID");
            }

            // Same drop-key-then-column sequence as above, applied to tblCandidatura.
            if (Schema.Table("tblCandidatura").Constraint("FK_tblCandidatura_refAnoLectico_tblAnoLectivo_ID").Exists())
            {
                Delete.ForeignKey("FK_tblCandidatura_refAnoLectico_tblAnoLectivo_ID").OnTable("tblCandidatura");
            }
            if (Schema.Table("tblCandidatura").Column("refAnoLectico").Exists())
            {
                Delete.Column("refAnoLectico").FromTable("tblCandidatura");
                Create.Column("refAnoLectivo").OnTable("tblCandidatura").AsInt64().ForeignKey("tblAnoLectivo", "ID");
            }

            // Widens or relaxes FicheiroNormas only when it exists, to 200 characters and
            // nullable.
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
