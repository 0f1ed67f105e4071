/*
 * Migration 15 creates five tables, and each is created only if the live schema lacks it:
 * tblPIUtilizadorCartaHistorico, BioUtilizadorFace, tblSIGAUtilizador, tblSIGADocumento and
 * tblSIGALogSaldo. Each table gets the shared standard columns from WithStandartColuns before its
 * own columns. After the tables are created, Up calls the base Up and UpVersion("1.63", "0"). Down
 * drops all five tables without checks and then calls DeleteVersion with the same pair.
 */
using System;
using FluentMigrator;
using FluentMigrator.Runner.Initialization;
using FluentMigrator.Expressions;

namespace MigrationRunner.Migrations
{
    [Migration(15)]
    public class Migration3_1_63_0 : Sige3Migration
    {
        public override void Up()
        {
            // Each Exists check queries the database while Up builds its expressions. A table that
            // was created by hand or by a partial earlier run is therefore skipped rather than
            // created again.
            if (!Schema.Table("tblPIUtilizadorCartaHistorico").Exists())
            {
                // Both reference columns are nullable Int64 columns marked with a parameterless
                // ForeignKey(); no target table is named here.
                Create.Table("tblPIUtilizadorCartaHistorico")
                    .WithStandartColuns()
                    .WithColumn("refPIUtilizador")
                        .AsInt64().Nullable()
                        .ForeignKey()
                    .WithColumn("refPICarta")
                        .AsInt64().Nullable()
                        .ForeignKey()
                    .WithColumn("Destinatario")
                        .AsInt32().Nullable()
                    .WithColumn("DataEnvio")
                        .AsDateTime().Nullable();
            }

            if (!Schema.Table("BioUtilizadorFace").Exists())
            {
                // The bracketed column names and the "image" type are passed to FluentMigrator as
                // literal strings, exactly as written.
                Create.Table("BioUtilizadorFace")
                   .WithStandartColuns()
                   .WithColumn("refUtilizador")
                       .AsInt64().Nullable()
                       .ForeignKey()
                   .WithColumn("[FaceImageData]")
                       .AsCustom("image").Nullable()
                   .WithColumn("[FaceTemplateData]")
                       .AsCustom("image").Nullable()
                   .WithColumn("FaceIndex")
                       .AsInt32().Nullable()
                   .WithColumn("FaceNumOfTemplates")
                       .AsInt32().Nullable()
                   .WithColumn("FaceFlag")
                       .AsInt32().Nullable()
                   .WithColumn("FaceImageLen")
                       .AsInt32().Nullable();
            }

            if (!Schema.Table("tblSIGAUtilizador").Exists())
            {
                // Here refUtilizador is required, unlike the nullable user references in the other
                // tables, and it carries no ForeignKey marker.
                Create.Table("tblSIGAUtilizador")
                    .WithStandartColuns()
                    .WithColumn("refUtilizador")
                        .AsInt64().NotNullable()
                    .WithColumn("IDSiga")
                        .AsString(100).Nullable()
                    .WithColumn("Saldo")
                        .AsDecimal().Nullable()
                    .WithColumn("TemWallet")
                        .AsBoolean().Nullable()
                    .WithColumn("PodeMarcarRefeicoes")
                        .AsBoolean().Nullable()
                    .WithColumn("NumeroRefeicoesANegativo")
                        .AsBoolean().Nullable();
            }

            if (!Schema.Table("tblSIGADocumento").Exists())
            {
                // Message allows up to 4000 characters, and every column after the standard ones
                // is nullable.
                Create.Table("tblSIGADocumento")
                    .WithStandartColuns()
                    .WithColumn("Message")
                        .AsString(4000).Nullable()
                    .WithColumn("DocumentoID")
                        .AsInt64().Nullable()
                    .WithColumn("Tipo")
                        .AsInt32().Nullable()
                    .WithColumn("Data")
                        .AsDateTime().Nullable()
                    .WithColumn("Sincronizado")
                        .AsBoolean().Nullable();
            }

            if (!Schema.Table("tblSIGALogSaldo").Exists())
            {
                // Every column in this log table is NotNullable, so each row needs an IDSiga, a
                // date and a balance.
                Create.Table("tblSIGALogSaldo")
                    .WithStandartColuns()
                    .WithColumn("IDSiga")
                        .AsString(100).NotNullable()
                    .WithColumn("Data")
                        .AsDateTime().NotNullable()
                    .WithColumn("Saldo")
                        .AsDecimal().NotNullable();
            }


            // base.Up is called only after all five guarded creations are queued.
            base.Up();
            UpVersion("1.63", "0");
        }

        public override void Down()
        {
            // The drops have no existence checks, so all five tables must exist for the rollback
            // to succeed. tblPIUtilizadorCartaHistorico is dropped first and BioUtilizadorFace
            // last.
            Delete.Table("tblPIUtilizadorCartaHistorico");
            Delete.Table("tblSIGAUtilizador");
            Delete.Table("tblSIGADocumento");
            Delete.Table("tblSIGALogSaldo");
            Delete.Table("BioUtilizadorFace");

            DeleteVersion("1.63", "0");
        }



        /// <summary>
        /// The script names span the step from 1.62.15 to 1.63.0, not from the previous class's
        /// version.
        /// </summary>
        public override string ScriptSimples
        {
            get
            {
                return "From 1.62.15 to 1.63.0.sql";
            }
        }

        public override string ScriptMulti
        {
            get
            {
                return "ScriptMultiEntidade 1.62.15 to 1.63.0.sql";
            }
        }
    }

}
