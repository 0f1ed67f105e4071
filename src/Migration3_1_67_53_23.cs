using System;
using FluentMigrator;
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations
{
    [Migration(262)]
    public class Migration3_1_67_53_23 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblUtilizadorLog").Exists())
            {
                // Only refOperador is marked Nullable, while refAnoLetivo is explicitly
                // NotNullable and must always reference a tblAnoLectivo row. Descricao uses
                // AsMaxString, so its length has no fixed cap.
                Create.Table("tblUtilizadorLog")
                    .WithStandartColuns()
                    .WithColumn("refUtilizador").AsInt64().ForeignKey("tblUtilizador", "UtilizadorID")
                    .WithColumn("refOperador").AsInt64().Nullable().ForeignKey("corOperador", "OperadorID")
                    .WithColumn("refAnoLetivo").AsInt64().NotNullable().ForeignKey("tblAnoLectivo", "ID")
                    .WithColumn("Data").AsDateTime().NotNullable()
                    .WithColumn("Descricao").AsMaxString().NotNullable()
                    .WithColumn("Tipo").AsInt32().NotNullable();
            }
            UpVersion("1.67", "53");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "53");
        }

        public override string ScriptSimples => string.Empty;

        public override string ScriptMulti => string.Empty;
    }
}
