/*
 * Adds a nullable Origem column to tblRefeicaoHistorico and creates tblAssiduidadeRegisto with its
 * two foreign keys, then records version 1.66.9. Each change has its own existence check, so a
 * step is skipped wherever its column or table is already there.
 */
using FluentMigrator;
using System;

namespace MigrationRunner.Migrations
{
    [  Migration(54)]
    public class Migration3_1_66_9 : Sige3Migration
    {
        public override void Up()
        {
            // Only the column is checked, so tblRefeicaoHistorico itself must exist; existing rows
            // get null in Origem because the column is nullable.
            if (!Schema.Table("tblRefeicaoHistorico").Column("Origem").Exists())
                Alter.Table("tblRefeicaoHistorico")
                        .AddColumn("Origem").AsInt32().Nullable();

            // Migration 53 creates this same table under the same check and runs first, so after
            // 53 this block is skipped. The definition here must match 53's, so that both paths
            // give the same table.
            if (!Schema.Table("tblAssiduidadeRegisto").Exists())
            {
                Create.Table("tblAssiduidadeRegisto")
                   .WithStandartColuns()
                   .WithColumn("HorasAPagar")
                       .AsDouble().Nullable()
                   .WithColumn("TipoFerias")
                       .AsInt32().Nullable()
                   .WithColumn("Horas")
                       .AsDouble().Nullable()
                   .WithColumn("refRelogioMotivo")
                       .AsInt64().Nullable()
                   .WithColumn("Date")
                       .AsDateTime().Nullable()
                   .WithColumn("refUtilizador")
                       .AsInt64().Nullable()
                   .WithColumn("HoraExtraOuFalta")
                       .AsDouble().Nullable();

                Create.ForeignKey()
                        .FromTable("tblAssiduidadeRegisto")
                        .ForeignColumn("refUtilizador")
                        .ToTable("tblUtilizador")
                        .PrimaryColumn("UtilizadorID");

                Create.ForeignKey()
                        .FromTable("tblAssiduidadeRegisto")
                        .ForeignColumn("refRelogioMotivo")
                        .ToTable("tblRelogioMotivo")
                        .PrimaryColumn("ID");
            }

            UpVersion("1.66","9");
        }

        public override void Down()
        {
            DeleteVersion("1.66", "9");
        }

        public override string ScriptSimples
        {
            get
            {
                return "From 1.66.8 to 1.66.9.sql";
            }
        }

        public override string ScriptMulti
        {
            get
            {
                return "ScriptMultiEntidade 1.66.8 to 1.66.9.sql";
            }
        }
    }
}
