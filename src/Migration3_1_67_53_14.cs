using System;
using FluentMigrator;
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations
{
    [Migration(253)]
    public class Migration3_1_67_53_14 : Sige3Migration
    {
        public override void Up()
        {
			// Creation is skipped when the table exists, so the definition below has no effect on
			// a database that already holds a table of that name in any form.
			if (!Schema.Table("tblEspapDocumento").Exists())
            {
                Create.Table("tblEspapDocumento")
                    .WithStandartColuns()
                    .WithColumn("refDocumento").AsInt64().ForeignKey("tblDocumento", "DocumentoID")
                    .WithColumn("refOperador").AsInt64().ForeignKey("corOperador", "OperadorID")                    
                    .WithColumn("IdentificacaoPedido").AsString(50).NotNullable()
                    .WithColumn("Data").AsDateTime().NotNullable()
                    .WithColumn("Estado").AsInt32().NotNullable()
                    .WithColumn("DataEstado").AsDateTime().NotNullable()
                    .WithColumn("NumeroVezes").AsInt32().NotNullable()
                    .WithColumn("Ficheiro").AsString(100).Nullable()
                    ;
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
