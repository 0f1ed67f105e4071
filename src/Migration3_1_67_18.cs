/*
 * Brings the schema to 1.67.18. Up creates tblREAPRVM and tblREAPTransaction if they are missing,
 * then recomputes PrecoUnitario on tblProdutoIO rows from their document lines. Down only calls
 * DeleteVersion. The two script properties name SQL files for the step from 1.67.17 to 1.67.18.
 */
#region Imports

using System;
using System.Linq;
using FluentMigrator;
using FluentMigrator.Runner.Extensions;
using FluentMigrator.Builders.Execute;
using FluentMigrator.Infrastructure.Extensions;

#endregion

namespace MigrationRunner.Migrations
{
    /// <summary>
    /// FluentMigrator runs migrations in ascending order of this number and records each number
    /// once it has been applied, so the number must stay unique.
    /// </summary>
    [Migration(111)]
    public class Migration3_1_67_18 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.67", "18");


            // Each create is guarded by an existence check, so Up does not fail when the table is
            // already there.
            if (!Schema.Table("tblREAPRVM").Exists())
            {
                Create.Table("tblREAPRVM")
                    .WithStandartColuns()
                    .WithColumn("SerialNumber").AsString(50).Nullable()
                    .WithColumn("Nome").AsString(50).Nullable();
            }

            // The foreign keys sit inside this guard, so they are added only along with a new
            // table. tblREAPRVM is created above before they are added. tblDocumento, tblCartao
            // and tblUtilizador must already exist, or creating the key fails.
            if (!Schema.Table("tblREAPTransaction").Exists())
            {
                Create.Table("tblREAPTransaction")
                    .WithStandartColuns()
                    .WithColumn("Serial").AsString(20).Nullable()
                    .WithColumn("Data").AsDateTime().Nullable()
                    .WithColumn("refREAPRVM").AsInt64().Nullable()
                    .WithColumn("TransactionID").AsInt64().Nullable()
                    .WithColumn("Valor").AsCurrency().Nullable()
                    .WithColumn("refDocumento").AsInt64().Nullable()
                    .WithColumn("TransactionStatus").AsInt32().Nullable()
                    .WithColumn("refCartao").AsInt64().Nullable()
                    .WithColumn("refUtilizador").AsInt64().Nullable()
                    .WithColumn("Obs").AsString(100).Nullable();

                Create.ForeignKey().FromTable("tblREAPTransaction")
                    .ForeignColumn("refREAPRVM").ToTable("tblREAPRVM").PrimaryColumn("ID");

                Create.ForeignKey().FromTable("tblREAPTransaction")
                    .ForeignColumn("refDocumento").ToTable("tblDocumento").PrimaryColumn("DocumentoID");

                Create.ForeignKey().FromTable("tblREAPTransaction")
                    .ForeignColumn("refCartao").ToTable("tblCartao").PrimaryColumn("CartaoID");

                Create.ForeignKey().FromTable("tblREAPTransaction")
                    .ForeignColumn("refUtilizador").ToTable("tblUtilizador").PrimaryColumn("UtilizadorID");
            }


            // This step has no guard and runs on every Up. Each live line with PrecoUnitario2
            // above zero gets both prices made tax-inclusive and added together. With IvaIncluido
            // 0, prices 10 and 2 and IvaTaxa 0.23, the result is 12.3 + 2.46 = 14.76. With
            // IvaIncluido 1, the result is 10 + 2 = 12. The UPDATE in the same batch reads
            // #temp_io, and it also stamps UPD, PC and USR.
            Execute.Sql(@"
                select 
	                ProdutoIOID,
	                case
		                when tblDocumentoLinha.IvaIncluido = 1 then tblDocumentoLinha.PrecoUnitario
		                else tblDocumentoLinha.PrecoUnitario * (1 + tblDocumentoLinha.IvaTaxa)
	                end +
	                case
		                when tblDocumentoLinha.IvaIncluido = 1 then tblDocumentoLinha.PrecoUnitario2
		                else tblDocumentoLinha.PrecoUnitario2 * (1 + tblDocumentoLinha.IvaTaxa)
	                end as PrecoUnitario
                into #temp_io
                from tblDocumentoLinha
                inner join tblProdutoIO on tblDocumentoLinha.ID = tblProdutoIO.refDocumentoLinha
	                and tblProdutoIO.deleted = 0
                where 
	                tblDocumentoLinha.deleted = 0
	                and tblDocumentoLinha.PrecoUnitario2 > 0

                update tblProdutoIO
                set UPD = GETDATE(), PC = -1, USR = -1, PrecoUnitario = #temp_io.PrecoUnitario
                from tblProdutoIO
                inner join #temp_io on tblProdutoIO.ProdutoIOID = #temp_io.ProdutoIOID

            ");


        }

        /// <summary>
        /// Down removes only the version entry. The tables, keys and rewritten prices stay.
        /// </summary>
        public override void Down()
        {
            DeleteVersion("1.67", "18");
        }
        public override string ScriptSimples
        {
            get { return "From 1.67.17 to 1.67.18.sql"; }
        }

        public override string ScriptMulti
        {
            get { return "ScriptMultiEntidade 1.67.17 to 1.67.18.sql"; }
        }


    }
}
