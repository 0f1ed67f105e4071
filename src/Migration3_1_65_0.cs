/*
 * Adds five nullable columns across four tables, two of them Int64 columns marked as foreign keys,
 * then calls UpVersion("1.65", "0"); Down drops the same columns and calls DeleteVersion with that
 * pair. Every change is guarded by a live schema check, so Up skips a column that already exists
 * and Down skips one that is missing. Either direction can therefore run against a partly changed
 * database. FluentMigrator runs this as migration 32, in ascending order with the other numbered
 * migrations.
 */
using System;
using FluentMigrator;
using MigrationRunner.Migrations;

namespace MigrationRunner.Migrations
{
    [Migration(32)]
    public class Migration3_1_65_0 : Sige3Migration
    {
        public override void Up()
        {
            // Each new column is nullable, so existing rows need no default value when it is
            // added. The Exists check queries the database before any queued change executes.
            if (!Schema.Table("tblChamadaAcompanhantes").Column("refAcessoPonto").Exists())
                Alter.Table("tblChamadaAcompanhantes")
                    .AddColumn("refAcessoPonto").AsInt64().Nullable().ForeignKey();


            if (!Schema.Table("tblCestoCompraProdutos").Column("refRefeicaoHistorico").Exists())
                Alter.Table("tblCestoCompraProdutos")
                    .AddColumn("refRefeicaoHistorico").AsInt64().Nullable().ForeignKey();

            if (!Schema.Table("tblTipoDocumentoSerie").Column("CodigoValidacao").Exists())
                Alter.Table("tblTipoDocumentoSerie")
                    .AddColumn("CodigoValidacao").AsString(50).Nullable();


            if (!Schema.Table("tblProduto").Column("PrecoUltimaEntrada").Exists())
                Alter.Table("tblProduto")
                    .AddColumn("PrecoUltimaEntrada").AsCurrency().Nullable();

            if (!Schema.Table("tblProduto").Column("DataUltimaEntrada").Exists())
                Alter.Table("tblProduto")
                    .AddColumn("DataUltimaEntrada").AsDateTime().Nullable();

            UpVersion("1.65", "0");
        }
        /// <summary>
        /// Columns are dropped in the same order Up added them, and the DeleteVersion call comes
        /// last, after every drop is queued.
        /// </summary>
        public override void Down()
        {
            if (Schema.Table("tblChamadaAcompanhantes").Column("refAcessoPonto").Exists())
                Delete.Column("refAcessoPonto").FromTable("tblChamadaAcompanhantes");

            if (Schema.Table("tblCestoCompraProdutos").Column("refRefeicaoHistorico").Exists())
                Delete.Column("refRefeicaoHistorico").FromTable("tblCestoCompraProdutos");

            if (Schema.Table("tblTipoDocumentoSerie").Column("CodigoValidacao").Exists())
                Delete.Column("CodigoValidacao").FromTable("tblTipoDocumentoSerie");

            if (Schema.Table("tblProduto").Column("PrecoUltimaEntrada").Exists())
                Delete.Column("PrecoUltimaEntrada").FromTable("tblProduto");

            if (Schema.Table("tblProduto").Column("DataUltimaEntrada").Exists())
                Delete.Column("DataUltimaEntrada").FromTable("tblProduto");

            DeleteVersion("1.65", "0");
        }
        /// <summary>
        /// Script names follow the pattern of the previous version to this one, here 1.64.8 to
        /// 1.65.0.
        /// </summary>
        public override string ScriptSimples { get { return "From 1.64.8 to 1.65.0.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.64.8 to 1.65.0.sql"; } }
    }
}
