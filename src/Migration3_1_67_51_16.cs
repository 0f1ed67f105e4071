/*
 * Drops ServicoTransportes from tblCandidaturaFichaTE, discarding its data. Makes EscalaoAbono and
 * EscalaoASE on tblCandidaturaFichaASE nullable integers.
 */
using System;
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
    [Migration(219)]
    public class Migration3_1_67_51_16 : Sige3Migration
    {
        public override void Up()
        {
            // These steps have no existence checks, so each fails if its column is absent.
            // Migration 221 later drops EscalaoASE altogether.
            Delete.Column("ServicoTransportes").FromTable("tblCandidaturaFichaTE");
            Alter.Table("tblCandidaturaFichaASE").AlterColumn("EscalaoAbono").AsInt32().Nullable();
            Alter.Table("tblCandidaturaFichaASE").AlterColumn("EscalaoASE").AsInt32().Nullable();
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
