/*
 * Replaces the integer EscalaoASE column on tblCandidaturaFichaASE with refEscalao, a nullable
 * reference to tblEscaloes.EscalaoID.
 */
using System;
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
    [Migration(221)]
    public class Migration3_1_67_51_18 : Sige3Migration
    {
        public override void Up()
        {
            // EscalaoASE values are dropped, not copied, so refEscalao starts as null on every
            // existing row. Neither step checks for existence first.
            Delete.Column("EscalaoASE").FromTable("tblCandidaturaFichaASE");
            Alter.Table("tblCandidaturaFichaASE").AddColumn("refEscalao").AsInt64().Nullable().ForeignKey("tblEscaloes", "EscalaoID");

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
