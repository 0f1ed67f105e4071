/*
 * Makes tblCandidaturaFicha.refOperador a nullable 64-bit column that still references
 * corOperador.OperadorID, then calls UpVersion with "1.67" and "51".
 */
using System;
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
    [Migration(215)]
    public class Migration3_1_67_51_12 : Sige3Migration
    {
        public override void Up()
        {
            // SQL Server will not alter a column that a foreign key depends on, so the key is
            // dropped first. The ForeignKey call on the altered column then recreates it.
            Delete.ForeignKey("FK_tblCandidaturaFicha_refOperador_corOperador_OperadorID").OnTable("tblCandidaturaFicha");
            Alter.Table("tblCandidaturaFicha").AlterColumn("refOperador").AsInt64().Nullable().ForeignKey("corOperador", "OperadorID");
           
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
