/*
 * Creates two tables, BioUtilizadorTerminalInfo and tblAssiduidadeRegisto, each with two foreign
 * keys, and then records version 1.66.8. Each table and its keys sit inside one existence check,
 * so a database that already has a table skips both the table and its keys. Down removes only the
 * version record, and both tables stay.
 */
using FluentMigrator;
using System;

namespace MigrationRunner.Migrations
{
    [  Migration(53)]
    public class Migration3_1_66_8 : Sige3Migration
    {
        public override void Up()
        {
            // The keys are inside this block, so they are added only alongside a newly created
            // table; a table that already exists gets no keys from here.
            if (!Schema.Table("BioUtilizadorTerminalInfo").Exists())
            {
                // refUtilizador and refTerminal are nullable, so a row can exist without a user or
                // terminal link; when they are set, the keys below require a matching UtilizadorID
                // or TerminalID.
                Create.Table("BioUtilizadorTerminalInfo")
                    .WithStandartColuns()
                    .WithColumn("refUtilizador")
                        .AsInt64().Nullable()
                    .WithColumn("refTerminal")
                        .AsInt64().Nullable()
                    .WithColumn("ValidadeInicio")
                        .AsDateTime().Nullable()
                    .WithColumn("ValidadeFim")
                        .AsDateTime().Nullable()
                    .WithColumn("NumCartoes")
                        .AsInt32().Nullable()
                    .WithColumn("NumDedos")
                        .AsInt32().Nullable()
                    .WithColumn("NumCaras")
                        .AsInt32().Nullable()
                    .WithColumn("Regras")
                        .AsString(1000).Nullable()
                    .WithColumn("IDTerminal")
                        .AsInt64().Nullable()
                    .WithColumn("Enviado")
                        .AsInt32().Nullable()
                    .WithColumn("Obs")
                        .AsString(1000).Nullable();

                // The keys come after Create.Table because they name columns of the new table, and
                // tblUtilizador and BioTerminal must already exist with these primary columns or
                // key creation fails.
                Create.ForeignKey()
                        .FromTable("BioUtilizadorTerminalInfo")
                        .ForeignColumn("refUtilizador")
                        .ToTable("tblUtilizador")
                        .PrimaryColumn("UtilizadorID");

                Create.ForeignKey()
                        .FromTable("BioUtilizadorTerminalInfo")
                        .ForeignColumn("refTerminal")
                        .ToTable("BioTerminal")
                        .PrimaryColumn("TerminalID");
            }

            // Migration 54 creates this same table and keys under the same check. Because 53 runs
            // first, a database that goes through both gets the table here, and 54 skips its
            // block.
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

                // A null refUtilizador or refRelogioMotivo is allowed, but any non-null value must
                // match a row in tblUtilizador or tblRelogioMotivo.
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


            UpVersion("1.66","8");
        }

        public override void Down()
        {
            DeleteVersion("1.66", "8");
        }

        public override string ScriptSimples
        {
            get
            {
                return "From 1.66.7 to 1.66.8.sql";
            }
        }

        public override string ScriptMulti
        {
            get
            {
                return "ScriptMultiEntidade 1.66.7 to 1.66.8.sql";
            }
        }
    }
}
