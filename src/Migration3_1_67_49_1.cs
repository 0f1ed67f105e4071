/*
 * Migration 191 creates tblCameraLPR, adds a refCameraLPR column to tblAcessoTerminal and an
 * Imagem column to tblUtilizadorAcessoInfo, then records version 1.67.49 again. Each step checks
 * the schema first. A database that already has a table or column keeps it unchanged, so Up also
 * works on a partly updated database.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    using System.Data.SqlClient;

    using DBManager;

    using MigrationRunner.Extensions;

    using QuabeLor.DataAccess;

    [Migration(191)]
    public class Migration3_1_67_49_1 : Sige3Migration
    {
        public override void Up()
        {
            // Every column beyond the standard set is nullable, so an insert may leave any of them
            // out.
            if (!this.Schema.Table("tblCameraLPR").Exists())
            {
                this.Create.Table("tblCameraLPR")
                    .WithStandartColuns()
                    .WithColumn("Nome")
                    .AsString(200)
                    .Nullable()
                    .WithColumn("Endereco")
                    .AsString(200)
                    .Nullable()
                    .WithColumn("Utilizador")
                    .AsString(50)
                    .Nullable()
                    .WithColumn("Senha")
                    .AsString(50)
                    .Nullable()
                    .WithColumn("refPosto")
                    .AsInt64()
                    .Nullable()
                    .WithColumn("TipoAccesso")
                    .AsInt32()
                    .Nullable()
                    .WithColumn("Tipo")
                    .AsInt32()
                    .Nullable();
            }

            if (!this.Schema.Table("tblAcessoTerminal").Column("refCameraLPR").Exists())
                this.Alter.Table("tblAcessoTerminal")
                    .AddColumn("refCameraLPR")
                    .AsInt64()
                    .Nullable();

            // AsCustom passes the type name through verbatim, giving SQL Server's legacy binary
            // image type rather than a type mapped by FluentMigrator.
            if (!this.Schema.Table("tblUtilizadorAcessoInfo").Column("Imagem").Exists())
                this.Alter.Table("tblUtilizadorAcessoInfo")
                    .AddColumn("Imagem")
                    .AsCustom("image")
                    .Nullable();

            this.UpVersion("1.67", "49");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "49");
        }

        /// <summary>
        /// Both script names are empty, so ScriptToRun yields null whichever mode Program is in.
        /// </summary>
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
