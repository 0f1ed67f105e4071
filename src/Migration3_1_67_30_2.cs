/*
 * Creates the tblMedidataDRC table if it is missing, adds a nullable Ano column to
 * tblMedidataCRRLinha, and records version 1.67.30 as migration 131.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(131)]
    public class Migration3_1_67_30_2 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblMedidataDRC").Exists())
            {
                // Every column here can be NOT NULL only because the table is new and empty.
                // Counts and amounts such as NumLin and ValorTot are stored as text.
                Create.Table("tblMedidataDRC")
					.WithStandartColuns()
					.WithColumn("Ano").AsString(4).NotNullable()
					.WithColumn("Numero").AsInt32().NotNullable()
					.WithColumn("Tipo").AsString(4).NotNullable()
					.WithColumn("Data").AsDateTime().NotNullable()
					.WithColumn("NumLin").AsString(10).NotNullable()
					.WithColumn("ValorTot").AsString(10).NotNullable()
					.WithColumn("RIdtrans").AsString(50).NotNullable()
					.WithColumn("Rstatus").AsString(50).NotNullable()
					.WithColumn("Rdata").AsString(50).NotNullable();
			}

            if (!Schema.Table("tblMedidataCRRLinha").Column("Ano").Exists())
            {
                // The column is nullable because tblMedidataCRRLinha may already hold rows that
                // have no value for it.
                Create.Column("Ano").OnTable("tblMedidataCRRLinha").AsString(4).Nullable();
            }

            UpVersion("1.67", "30");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "30");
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
