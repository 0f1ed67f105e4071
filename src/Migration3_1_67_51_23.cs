/*
 * Adds refEscalaoAF to tblCandidaturaFichaASE as a nullable 64-bit foreign key to tblEscalaoAF.ID,
 * only when the column is absent.
 */
using System;
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
    [Migration(226)]
    public class Migration3_1_67_51_23 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblCandidaturaFichaASE").Column("refEscalaoAF").Exists())
            {
                // This column is separate from refEscalao, which migration 221 added and which
                // references tblEscaloes.EscalaoID. Existing rows get null here.
                Alter.Table("tblCandidaturaFichaASE").AddColumn("refEscalaoAF").AsInt64().Nullable().ForeignKey("tblEscalaoAF","ID");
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
