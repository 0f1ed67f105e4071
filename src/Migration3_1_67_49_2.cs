/*
 * Migration 192 creates tblMyBrivozaResultLog with the standard columns plus nullable request,
 * error, result, message, date, serial, card and user reference columns. It then records version
 * 1.67.49 once more. Because of the existence check, Up also runs on a database that already has
 * the table; there it only writes the version row.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(192)]
    public class Migration3_1_67_49_2 : Sige3Migration
    {
        public override void Up()
        {
            if (!this.Schema.Table("tblMyBrivozaResultLog").Exists())
            {
                this.Create.Table("tblMyBrivozaResultLog")
                    .WithStandartColuns()
                    .WithColumn("IdPedidoBrivoza")
                    .AsInt64()
                    .Nullable()
                    .WithColumn("ErroBrivoza")
                    .AsInt32()
                    .Nullable()
                    .WithColumn("Resultado")
                    .AsBoolean()
                    .Nullable()
                    .WithColumn("ResultadoMessage")
                    .AsString(500)
                    .Nullable()
                    .WithColumn("Data")
                    .AsDateTime()
                    .Nullable()
                    .WithColumn("Serial")
                    .AsString(20)
                    .Nullable()
                    .WithColumn("CardNumber")
                    .AsString(20)
                    .Nullable()
                    .WithColumn("refUtilizador")
                    .AsInt64()
                    .Nullable()
                    .WithColumn("refCartao")
                    .AsInt64()
                    .Nullable();
            }

            // The version row is written even when the table already existed, because this insert
            // sits outside the check.
            this.UpVersion("1.67", "49");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "49");
        }

        /// <summary>
        /// Empty scripts make ScriptToRun return null in both single and multi mode.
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
