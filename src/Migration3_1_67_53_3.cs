/*
 * Grants report and movement security keys to existing security profiles by inserting rows into
 * tblSecurityProfileKey, then calls UpVersion with the pair "1.67" and "53". Up queues three raw
 * SQL scripts in a fixed order: one for the profile named 'Gestor financeiro', one for 'Admin',
 * and one written inline for 'Gestor utilizadores e cartões'. Each script looks up its profile by
 * name, does nothing when the name is absent, and inserts a key only when that profile has no row
 * for it yet, so running it again adds nothing already present. Down only calls DeleteVersion with
 * the same pair and leaves the inserted key rows in place.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations {
	/// <summary>
	/// FluentMigrator orders migrations by this number and stores it in its version table once Up
	/// has run, so it must not collide with another migration's number. Changing it after a
	/// database has applied this migration makes the runner see an unapplied migration and run Up
	/// again; the NOT EXISTS guards then insert nothing already present.
	/// </summary>
	[Migration(242)]
	public class Migration3_1_67_53_3 : Sige3Migration {

		#region Migracao

		/// <summary>
		/// Each Execute.Sql call queues its own SQL batch, and the batches run in the order they
		/// are queued. The two helper grants therefore run first, the single-key grant third, and
		/// UpVersion is reached last. None of the scripts reads another's result, because each
		/// targets a different profile, so reordering the three grant calls changes nothing in the
		/// rows that end up stored.
		/// </summary>
		public override void Up() {

			// Grants the key list for the profile named 'Gestor financeiro'. If no profile has
			// that name, the script still executes but its outer IF is false, so it inserts
			// nothing and raises no error.
			ChavesGestorFinanceiro();
			// Grants the same key list, in the same order, to the profile named 'Admin'. The two
			// helpers are independent, so a database that has only one of the two profiles still
			// gets that profile's keys, and a failure in one script is not masked by the other.
			ChavesAdmin();

			// Gives one key, CartoesSubstituicaoAtribuidos, to the profile named 'Gestor
			// utilizadores e cartões', with the same guard pattern as the helpers. It skips
			// everything when the name is absent and inserts only when no row already pairs the
			// profile ID with the key. The existence check ignores the deleted column, so a row
			// already marked deleted counts as present and is neither reinserted nor revived. If
			// two profiles share the name, the scalar subquery in SET returns more than one value
			// and SQL Server stops the batch with an error.
			Execute.Sql(@"
			IF EXISTS (select * from tblSecurityProfile where Name = 'Gestor utilizadores e cartões') 
				begin
					DECLARE @ProfileID bigint
					SET @ProfileID = (select ID from tblSecurityProfile where Name = 'Gestor utilizadores e cartões')

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'CartoesSubstituicaoAtribuidos')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'CartoesSubstituicaoAtribuidos')
					end
				end
			");

			// Reached only after the three grant scripts have been queued. The pair passed here
			// has to match the one Down passes to DeleteVersion, so that rolling back targets the
			// same version entry this call uses.
			UpVersion("1.67","53");
		}

		/// <summary>
		/// Builds one batch for the profile named 'Gestor financeiro' that checks and inserts 31
		/// keys one at a time. Each new row gets deleted = 0 and UPD from GetDate(), the server's
		/// local date and time. For example, if the profile exists and already holds 5 of the keys,
		/// the 31 NOT EXISTS checks find 26 missing and insert 26 rows; a second run finds all 31
		/// and inserts none. To add a key, copy one IF NOT EXISTS block and change the key string
		/// in both the check and the values list, or the check will never match the row it inserts.
		/// </summary>
		private void ChavesGestorFinanceiro() {
			// @ProfileID is resolved once and reused by every block below it. The DECLARE sits
			// inside the IF block, which T-SQL accepts because a variable's scope is the whole
			// batch. This works because each Execute.Sql string is sent as a separate batch.
			// Joining this script with another that also declares @ProfileID into one string would
			// fail with a duplicate declaration error. As in the inline script in Up, more than
			// one profile with this name makes the SET subquery fail and stops the batch.
			Execute.Sql(@"
			IF EXISTS (select * from tblSecurityProfile where Name = 'Gestor financeiro') 
				begin
					DECLARE @ProfileID bigint
					SET @ProfileID = (select ID from tblSecurityProfile where Name = 'Gestor financeiro')

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioMovimentosCarregamentoFuncionario')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioMovimentosCarregamentoFuncionario')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioListagemMovimentosDeCarregamentoDeCartoes')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioListagemMovimentosDeCarregamentoDeCartoes')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioMapaVendasProdutoPorConta')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioMapaVendasProdutoPorConta')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioMovimentoProdutosOperador')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioMovimentoProdutosOperador')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosDocumentosContaDetalhe')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosDocumentosContaDetalhe')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosMovimentosPorFamiliaContasResumo')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatoriosMovimentosPorFamiliaContasResumo')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'ProdutosVendingCusto')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'ProdutosVendingCusto')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioMovimentoResumoDia')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioMovimentoResumoDia')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioMovimentosSaldoUtilizadores')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioMovimentosSaldoUtilizadores')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioMovimentosSubsidioCusto')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioMovimentosSubsidioCusto')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioListagemDocsContaSubsidiada')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioListagemDocsContaSubsidiada')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioListagemDocsContaSubsidiadaDetalhe')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioListagemDocsContaSubsidiadaDetalhe')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioSaldoContaSubsidiada')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioSaldoContaSubsidiada')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioResumoContaSubsidiada')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioResumoContaSubsidiada')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioResumoVendasSubsidiadasPorCiclo')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioResumoVendasSubsidiadasPorCiclo')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioResumoVendasSubsidiadasPorEscalao')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioResumoVendasSubsidiadasPorEscalao')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioVendasSubsidiadasPorGrupoResumo')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioVendasSubsidiadasPorGrupoResumo')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosSuplementosCusto')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosSuplementosCusto')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosSuplementosCustoDetalhe')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosSuplementosCustoDetalhe')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosSuplementosDocumentosConta')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosSuplementosDocumentosConta')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosSuplementosDocumentosContaDetalhe')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosSuplementosDocumentosContaDetalhe')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosSuplementosProdVendidosPorUtilizador')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosSuplementosProdVendidosPorUtilizador')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosSuplementosQuantidade')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosSuplementosQuantidade')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosVisitasDeEstudoCusto')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosVisitasDeEstudoCusto')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosVisitasDeEstudoCustoDetalhe')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosVisitasDeEstudoCustoDetalhe')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosVisitasDeEstudoDocumentosConta')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosVisitasDeEstudoDocumentosConta')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosVisitasDeEstudoDocumentosContaDetalhe')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosVisitasDeEstudoDocumentosContaDetalhe')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosVisitasDeEstudoProdVendidosPorUtilizador')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosVisitasDeEstudoProdVendidosPorUtilizador')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosVisitasDeEstudoResumoConta')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosVisitasDeEstudoResumoConta')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosFichaConsumo')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatoriosFichaConsumo')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioRefeicaoAnuladas')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioRefeicaoAnuladas')
					end
				end
			");
		}

		/// <summary>
		/// Mirrors ChavesGestorFinanceiro for the profile named 'Admin'. The key strings and their
		/// order are identical, so adding a key to one list or removing it also requires the same
		/// change in the other if both profiles are to keep matching grants. Keeping the two lists
		/// in separate methods means each profile's grants can diverge later without touching the
		/// other script.
		/// </summary>
		private void ChavesAdmin() {
			// The profile is found by Name rather than by a fixed ID, so the script works whatever
			// ID the 'Admin' row has in a given database. When no row has that name, the outer IF
			// skips every insert and the batch completes without error. If the profile is renamed
			// before this migration runs, none of these keys is granted and nothing reports it.
			Execute.Sql(@"
			IF EXISTS (select * from tblSecurityProfile where Name = 'Admin') 
				begin
					DECLARE @ProfileID bigint
					SET @ProfileID = (select ID from tblSecurityProfile where Name = 'Admin')

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioMovimentosCarregamentoFuncionario')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioMovimentosCarregamentoFuncionario')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioListagemMovimentosDeCarregamentoDeCartoes')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioListagemMovimentosDeCarregamentoDeCartoes')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioMapaVendasProdutoPorConta')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioMapaVendasProdutoPorConta')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioMovimentoProdutosOperador')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioMovimentoProdutosOperador')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosDocumentosContaDetalhe')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosDocumentosContaDetalhe')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosMovimentosPorFamiliaContasResumo')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatoriosMovimentosPorFamiliaContasResumo')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'ProdutosVendingCusto')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'ProdutosVendingCusto')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioMovimentoResumoDia')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioMovimentoResumoDia')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioMovimentosSaldoUtilizadores')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioMovimentosSaldoUtilizadores')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioMovimentosSubsidioCusto')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioMovimentosSubsidioCusto')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioListagemDocsContaSubsidiada')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioListagemDocsContaSubsidiada')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioListagemDocsContaSubsidiadaDetalhe')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioListagemDocsContaSubsidiadaDetalhe')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioSaldoContaSubsidiada')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioSaldoContaSubsidiada')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioResumoContaSubsidiada')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioResumoContaSubsidiada')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioResumoVendasSubsidiadasPorCiclo')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioResumoVendasSubsidiadasPorCiclo')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioResumoVendasSubsidiadasPorEscalao')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioResumoVendasSubsidiadasPorEscalao')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioVendasSubsidiadasPorGrupoResumo')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioVendasSubsidiadasPorGrupoResumo')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosSuplementosCusto')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosSuplementosCusto')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosSuplementosCustoDetalhe')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosSuplementosCustoDetalhe')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosSuplementosDocumentosConta')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosSuplementosDocumentosConta')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosSuplementosDocumentosContaDetalhe')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosSuplementosDocumentosContaDetalhe')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosSuplementosProdVendidosPorUtilizador')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosSuplementosProdVendidosPorUtilizador')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosSuplementosQuantidade')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosSuplementosQuantidade')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosVisitasDeEstudoCusto')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosVisitasDeEstudoCusto')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosVisitasDeEstudoCustoDetalhe')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosVisitasDeEstudoCustoDetalhe')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosVisitasDeEstudoDocumentosConta')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosVisitasDeEstudoDocumentosConta')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosVisitasDeEstudoDocumentosContaDetalhe')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosVisitasDeEstudoDocumentosContaDetalhe')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosVisitasDeEstudoProdVendidosPorUtilizador')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosVisitasDeEstudoProdVendidosPorUtilizador')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MovimentosVisitasDeEstudoResumoConta')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'MovimentosVisitasDeEstudoResumoConta')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosFichaConsumo')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatoriosFichaConsumo')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioRefeicaoAnuladas')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioRefeicaoAnuladas')
					end
				end
			");
		}

		/// <summary>
		/// Rolls back only the version entry. The key rows inserted by Up stay in
		/// tblSecurityProfileKey. Running Up again after Down creates no duplicate profile-key
		/// pairs, because every insert is guarded by NOT EXISTS. Only keys that were removed in the
		/// meantime are inserted again.
		/// </summary>
		public override void Down() {

			// Uses the same "1.67" and "53" arguments as the UpVersion call in Up. Changing one
			// without the other would make Down target a different pair than the one Up passed.
			DeleteVersion("1.67","53");
		}

		/// <summary>
		/// Returns an empty string. All of this migration's SQL is issued from Up through
		/// Execute.Sql, not through this property.
		/// </summary>
		public override string ScriptSimples {
			get {
				return "";
			}
		}

		/// <summary>
		/// Returns an empty string, like ScriptSimples. No SQL for this migration is supplied
		/// through this property.
		/// </summary>
		public override string ScriptMulti {
			get {
				return "";
			}
		}
		#endregion
	}
}
