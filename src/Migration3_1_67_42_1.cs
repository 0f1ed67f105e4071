/*
 * Migration 158 replaces the stored procedure tblInovarMovimentosPorFamilia_clist_Select and
 * records version 1.67.42 again. The procedure returns one row per product family with the signed
 * total of that family's document lines in a date range. It adds two fixed rows with ID 0 for
 * canteen meal sales and meal fines. Down only deletes the version record, so the new procedure
 * stays in place.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(158)]
    public class Migration3_1_67_42_1 : Sige3Migration
    {

        public override void Up()
        {
            // #Refeicoes counts meals of product Tipo 2 from @Inicio inclusive to @fim exclusive.
            // The unit price is CustoRefeicao minus ValorMulta. The fine is ValorMulta when
            // IsMulta = 1 or ValorMulta is nonzero; otherwise it is MultaPreco minus Preco if the
            // tier's fine is active, else 0. For example, CustoRefeicao 3.00, ValorMulta 0.50 and
            // two meals with IsMulta 1 add 5.00 to TotalSemMulta and 1.00 to TotalMulta. When no
            // meals fall in the range, both sums are NULL.
            Execute.Sql(@"
				IF EXISTS (SELECT name FROM sysobjects
				WHERE name = 'tblInovarMovimentosPorFamilia_clist_Select' AND type = 'P')
				DROP PROCEDURE tblInovarMovimentosPorFamilia_clist_Select

				GO

				CREATE PROCEDURE[dbo].[tblInovarMovimentosPorFamilia_clist_Select] @Inicio datetime, @fim datetime
				AS 
				BEGIN
					SET NOCOUNT ON

					select
					 sum(Quantidade * PrecoUnitario) as TotalSemMulta,
					 sum(case when IsMulta = 1 then Quantidade * Multa else 0 end) as TotalMulta
					 into #Refeicoes
					from (select 
								tblrefeicao.CustoRefeicao - tblrefeicao.ValorMulta as PrecoUnitario,
								tblrefeicao.RefeicoesMarcadas as Quantidade,
								ISNULL(
									case
									when tblRefeicao.IsMulta = 1 or tblRefeicao.ValorMulta <> 0 then tblRefeicao.ValorMulta 
									when tblProdutoEscalao.MultaActiva = 1 then tblProdutoEscalao.MultaPreco - tblProdutoEscalao.Preco
									else 0
									end
								, 0) as Multa,
								tblrefeicao.IsMulta
							from tblrefeicao 
							inner join  tblProduto on tblProduto.ProdutoID = tblrefeicao.refProduto
								and tblProduto.Tipo = 2
							left join tblProdutoEscalao on tblRefeicao.refProduto = tblProdutoEscalao.refProduto
								and tblRefeicao.refEscalao = tblProdutoEscalao.refEscalao
								and tblProdutoEscalao.deleted = 0
							where 
								tblrefeicao.deleted = 0 
								and tblrefeicao.DataRefeicao >= @Inicio 
								and tblrefeicao.DataRefeicao < @fim
						) as Refeicao


						select 
							tblFamilia.ID,
							tblFamilia.deleted,
							tblFamilia.UPD,
							tblFamilia.USR,
							tblFamilia.PC,
							tblFamilia.Nome,
							tblFamilia.refSectorIRS,
							tblFamilia.Codigo,
							tblFamilia.refEntidade,
							tblFamilia.ExternalID,
							Totais.Total,
							Totais.refFamilia
						from tblFamilia 
							inner join (
								select 
									sum(
										case 
											when tblDocumento.TipoDocumentoTipo in (-1, -5, 7)  then - (linha.preco1) 
											else (linha.preco1) 
										end
									) as Total,
									tblProduto.refFamilia  
								from tblDocumento 
								inner join calcDocumentoLinha() as linha on tblDocumento.DocumentoID = linha.refDocumento
									and linha.deleted = 0
								inner join tblProduto on linha.refProduto = tblProduto.ProdutoID
								where 
									tblDocumento.TipoDocumentoTipo in (1, -1, 5, -5, 2, 3, 7, 8) 
									and tblDocumento.Data > @Inicio 
									and tblDocumento.Data <= @Fim 
									and tblDocumento.Status = 30 
									and tblDocumento.deleted = 0 
								group by tblProduto.refFamilia
							) as Totais
						on Totais.refFamilia = tblFamilia.ID
						union
						select 
							cast(0 as bigint) as ID,
							0 as deleted,
							GETDATE() as UPD,
							0 as USR,
							0 as PC,
							'Refeitório - Refeições (vendas)' as Nome,
							null as refSectorIRS,
							'' as Codigo,
							null as refEntidade,
							null as ExternalID,
							#Refeicoes.TotalSemMulta as Total,
							cast(0 as bigint) as refFamilia
						from #Refeicoes
						union
						select 
							cast(0 as bigint) as ID,
							0 as deleted,
							GETDATE() as UPD,
							0 as USR,
							0 as PC,
							'Refeitório - Multas (vendas)' as Nome,
							null as refSectorIRS,
							'' as Codigo,
							null as refEntidade,
							null as ExternalID,
							#Refeicoes.TotalMulta as Total,
							cast(0 as bigint) as refFamilia
						from #Refeicoes


					SET NOCOUNT OFF
				END
			");

            this.UpVersion("1.67", "42");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "42");
        }

        public override string ScriptSimples
        {
            get { return ""; }
        }

        public override string ScriptMulti
        {
            get { return ""; }
        }
    }
}
