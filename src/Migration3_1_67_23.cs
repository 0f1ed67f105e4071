/*
 * Creates tblAcessoPontoPorta with a key to tblAcessoPonto, adds refOperador and refPosto to
 * tblRefeicaoHistorico with keys to corOperador and corPosto, adds IBAN to tblModoPagamentoBanco,
 * and records version 1.67.23 as migration 119. Each step has its own existence guard, so a partly
 * upgraded database only gets the pieces it lacks.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(119)]
    public class Migration3_1_67_23 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblAcessoPontoPorta").Exists())
            {
                Create.Table("tblAcessoPontoPorta")
                    .WithStandartColuns()
                    .WithColumn("Nome").AsString(100).Nullable()
                    .WithColumn("refAcessoPonto").AsInt64().Nullable()
                    .WithColumn("TempoAbertura").AsInt32().Nullable()
                    .WithColumn("Rele").AsInt32().Nullable();

                // This sits inside the table guard, so the key is created only with a fresh table
                // and is never added twice.
                Create.ForeignKey().FromTable("tblAcessoPontoPorta").ForeignColumn("refAcessoPonto").ToTable("tblAcessoPonto").PrimaryColumn("AcessoPontoID");
            }

            // The column and its key share one guard: if refOperador already exists, its foreign
            // key is not created either.
            if (!Schema.Table("tblRefeicaoHistorico").Column("refOperador").Exists())
            {
                Create.Column("refOperador").OnTable("tblRefeicaoHistorico").AsInt64().Nullable();
                Create.ForeignKey().FromTable("tblRefeicaoHistorico").ForeignColumn("refOperador").ToTable("corOperador").PrimaryColumn("OperadorID");
            }

            if (!Schema.Table("tblRefeicaoHistorico").Column("refPosto").Exists())
            {
                Create.Column("refPosto").OnTable("tblRefeicaoHistorico").AsInt64().Nullable();
                Create.ForeignKey().FromTable("tblRefeicaoHistorico").ForeignColumn("refPosto").ToTable("corPosto").PrimaryColumn("PostoID");
            }

            if (!Schema.Table("tblModoPagamentoBanco").Column("IBAN").Exists())
                Create.Column("IBAN").OnTable("tblModoPagamentoBanco").AsString(25).Nullable();

            UpVersion("1.67", "23");
        }

        /// <summary>
        /// Only DeleteVersion is called; the tables, columns and keys added in Up stay in place.
        /// </summary>
        public override void Down()
        {
            DeleteVersion("1.67", "23");
        }

        public override string ScriptSimples
        {
            get
            {
            	return "From 1.67.22 to 1.67.23.sql";
            }
        }

        public override string ScriptMulti
        {
            get
            {
                return "ScriptMultiEntidade 1.67.22 to 1.67.23.sql";
            }
        }
    }
}
