/*
 * Migration 208 creates tblEscalaoAF and links tblUtilizadorAnoLectivo to it through a nullable
 * refEscalaoAF column. It also adds two tables, tblProdutoEscalaoAF and tblApoioFamilaPresenca. An
 * existence check guards each step, so a database where only some of this was applied is completed
 * rather than failing.
 */
using FluentMigrator;
using MigrationRunner;
using System;

namespace MigrationRunner.Migrations
{
	[Migration(208)]
	public class Migration3_1_67_51_5 : Sige3Migration
	{
		public override void Up()
		{
			// tblEscalaoAF must be created first, because the foreign keys further down point at
			// its ID column.
			if (!Schema.Table("tblEscalaoAF").Exists())
			{
				Extensions.WithStandartColuns(Create.Table("tblEscalaoAF"), true)
					.WithColumn("Nome").AsString(50).Nullable();
			}

			if (!Schema.Table("tblUtilizadorAnoLectivo").Column("refEscalaoAF").Exists())
				Create.Column("refEscalaoAF").OnTable("tblUtilizadorAnoLectivo")
					.AsInt64().Nullable().ForeignKey("tblEscalaoAF", "ID");

			if (!Schema.Table("tblProdutoEscalaoAF").Exists())
			{
				// Preco, MultaAtiva and MultaPreco are NOT NULL and have no default, so every
				// insert into this table must supply all three.
				Extensions.WithStandartColuns(Create.Table("tblProdutoEscalaoAF"), true)
					.WithColumn("refProduto").AsInt64().ForeignKey("tblProduto", "ProdutoID")
					.WithColumn("refEscalaoAF").AsInt64().ForeignKey("tblEscalaoAF", "ID")
					.WithColumn("Preco").AsCurrency().NotNullable()
					.WithColumn("MultaAtiva").AsBoolean().NotNullable()
					.WithColumn("MultaPreco").AsCurrency().NotNullable();
			}

			if (!Schema.Table("tblApoioFamilaPresenca").Exists())
			{
				// The year column is created here as refAnoLectico. Migration 209 renames it to
				// refAnoLectivo and recreates its foreign key.
				Extensions.WithStandartColuns(Create.Table("tblApoioFamilaPresenca"), true)
					.WithColumn("refUtilizador").AsInt64().ForeignKey("tblUtilizador", "UtilizadorID")
					.WithColumn("refProduto").AsInt64().ForeignKey("tblProduto", "ProdutoID")
					.WithColumn("refAnoLectico").AsInt64().ForeignKey("tblAnoLectivo", "ID")
					.WithColumn("Data").AsDateTime().NotNullable()
					.WithColumn("refOperador").AsInt64().ForeignKey("corOperador", "OperadorID")
					.WithColumn("DataRegisto").AsDateTime().NotNullable()
					.WithColumn("refDocumentoLinha").AsInt64().Nullable().ForeignKey("tblDocumentoLinha", "ID");
			}

			UpVersion("1.67", "51");
		}
		public override void Down()
		{
			DeleteVersion("1.67", "51");
		}
		public override string ScriptSimples { get { return @""; } }
		public override string ScriptMulti { get { return @""; } }
	}
}
