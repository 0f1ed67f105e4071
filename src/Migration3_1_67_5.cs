/*
 * Migration 96 adds a nullable 50-character E360ID column to six tables and a SIGAID column to
 * tblEscaloes. It inserts an E360Update configuration row with value 0 and, where SIGA integration
 * is switched on, copies each tblEscaloes ExternalID into SIGAID. It then records version 1.67.5,
 * and its script properties name the files for the step from 1.67.4.
 */
using System;
using System.Linq;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(96)]
    public class Migration3_1_67_5 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblDisciplina").Column("E360ID").Exists())
                Create.Column("E360ID").OnTable("tblDisciplina").AsString(50).Nullable();

            if (!Schema.Table("tblEscaloes").Column("E360ID").Exists())
                Create.Column("E360ID").OnTable("tblEscaloes").AsString(50).Nullable();

            if (!Schema.Table("tblHorario").Column("E360ID").Exists())
                Create.Column("E360ID").OnTable("tblHorario").AsString(50).Nullable();

            if (!Schema.Table("tblTurma").Column("E360ID").Exists())
                Create.Column("E360ID").OnTable("tblTurma").AsString(50).Nullable();

            if (!Schema.Table("tblTurmaCiclo").Column("E360ID").Exists())
                Create.Column("E360ID").OnTable("tblTurmaCiclo").AsString(50).Nullable();

            if (!Schema.Table("tblUtilizador").Column("E360ID").Exists())
                Create.Column("E360ID").OnTable("tblUtilizador").AsString(50).Nullable();

            if (!Schema.Table("tblEscaloes").Column("SIGAID").Exists())
                Create.Column("SIGAID").OnTable("tblEscaloes").AsString(50).Nullable();

            // Unlike the column steps, this insert has no existence check in front of it.
            Insert.IntoTable("corConfigParam")
                .Row(new { Chave = "E360Update", Valor = "0" });

            // The test matches any corConfigParam row with Chave IntegracaoSIGAActiva and Valor
            // '1', whether deleted or not. It runs after the SIGAID column is queued, so the
            // update finds that column.
            Execute.Sql(@"
                if exists (select * from corConfigParam where Chave = 'IntegracaoSIGAActiva' and Valor = '1')
                begin
                    update tblEscaloes set SIGAID = ExternalID
                end
            ");

            UpVersion("1.67", "5");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "5");
        }


        public override string ScriptSimples
        {
            get { return "From 1.67.4 to 1.67.5.sql"; }
        }

        public override string ScriptMulti
        {
            get 
            {
                return "ScriptMultiEntidade 1.67.4 to 1.67.5.sql";
            }
        }
    }
}
