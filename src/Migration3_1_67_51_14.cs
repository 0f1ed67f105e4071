/*
 * Creates tblApoioFamiliaFaturacao if it does not exist. The table gets the columns from
 * WithStandartColuns, foreign keys to tblUtilizador, tblAnoLectivo, tblTurma, corOperador and
 * tblDocumento, and the non-null columns Ano, Mes and Pago.
 */
using System;
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
    [Migration(217)]
    public class Migration3_1_67_51_14 : Sige3Migration
    {
        public override void Up()
        {
            // The whole table is skipped when it already exists, so an existing table with
            // different columns is left as it is.
            if (!Schema.Table("tblApoioFamiliaFaturacao").Exists())
            {
                Create.Table("tblApoioFamiliaFaturacao")
                    .WithStandartColuns(withAlteracao: true)
                    .WithColumn("refUtilizador").AsInt64().ForeignKey("tblUtilizador", "UtilizadorID")
                    .WithColumn("refAnoLectico").AsInt64().ForeignKey("tblAnoLectivo","ID")
                    .WithColumn("refTurma").AsInt64().Nullable().ForeignKey("tblTurma", "TurmaID")
                    .WithColumn("Ano").AsInt32().NotNullable()
                    .WithColumn("Mes").AsInt32().NotNullable()
                    .WithColumn("refOperador").AsInt64().Nullable().ForeignKey("corOperador", "OperadorID")
                    .WithColumn("refDocumento").AsInt64().ForeignKey("tblDocumento", "DocumentoID")
                    .WithColumn("Pago").AsBoolean().NotNullable();
            }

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
