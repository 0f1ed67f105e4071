/*
 * A FluentMigrator migration that gives the two security profiles named 'Gestor financeiro' and
 * 'Admin' the same eleven report security keys in tblSecurityProfileKey, then calls the base
 * class's UpVersion with "1.67" and "53". Each profile is handled by its own T-SQL batch, and
 * every insert is guarded by an existence check, so running Up again adds no duplicate rows. Up
 * first queues both grant batches and then the version call. Down passes the same version pair to
 * DeleteVersion and does not touch the inserted keys.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	/// <summary>
	/// FluentMigrator orders migrations by this number and records it once applied, so it must stay
	/// unique among the project's migrations.
	/// </summary>
	[Migration(243)]
	public class Migration3_1_67_53_4 : Sige3Migration
	{
		/// <summary>
		/// The grant batches are queued before UpVersion, so the version call comes after the key
		/// inserts in the migration's run order.
		/// </summary>
		public override void Up()
		{
            // The two batches work on different profile names, so their order relative to each
            // other does not change the result.
            ChavesGestorFinanceiro();

            ChavesAdmin();


			// Down passes this same "1.67"/"53" pair to DeleteVersion, so a change here must be
			// made in both places.
			UpVersion("1.67", "53");
		}

        /// <summary>
        /// Grants the eleven report keys to the profile named 'Gestor financeiro'. If no profile
        /// has that name, the outer IF skips everything and nothing is inserted. The SET uses a
        /// scalar subquery, so SQL Server raises an error if two profiles share the name.
        /// </summary>
        private void ChavesGestorFinanceiro()
        {
            // Each key is inserted only when no row exists for that profile and key. The check
            // ignores the deleted column, so an existing row with deleted = 1 also blocks the
            // insert. For example, if the profile already holds 3 of the 11 keys, the batch
            // inserts the other 8. New rows get deleted = 0 and UPD = the server's current time
            // from GetDate().
            Execute.Sql(@"
			IF EXISTS (select * from tblSecurityProfile where Name = 'Gestor financeiro') 
			begin
				DECLARE @ProfileID bigint
				SET @ProfileID = (select ID from tblSecurityProfile where Name = 'Gestor financeiro')

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioDocumentosEmAberto')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatorioDocumentosEmAberto')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosExtratoConta')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatoriosExtratoConta')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioFinanceiroListagemDocumentos')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatorioFinanceiroListagemDocumentos')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioFinanceiroListagemDocumentosDetalhe')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatorioFinanceiroListagemDocumentosDetalhe')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioFinanceiroMapaFaturacao')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatorioFinanceiroMapaFaturacao')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioFinanceiroMapaIVA')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatorioFinanceiroMapaIVA')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosResumoContaRazao')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatoriosResumoContaRazao')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioFinanceiroResumoCaixa')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatorioFinanceiroResumoCaixa')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosResumoConta')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatoriosResumoConta')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosUtilizadoresSaldoNegativo')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatoriosUtilizadoresSaldoNegativo')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioProdutosVendidosPorUtilizadorDetalhe')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatorioProdutosVendidosPorUtilizadorDetalhe')
				end
			end
			");
        }

        /// <summary>
        /// Runs the same guarded inserts as ChavesGestorFinanceiro with the same eleven keys, but
        /// for the profile named 'Admin'. Edit both key lists together if the two profiles are
        /// meant to keep matching grants.
        /// </summary>
        private void ChavesAdmin()
        {
            // @ProfileID is declared inside this batch. Each Execute.Sql call sends its own
            // script, so reusing the variable name in both methods causes no conflict.
            Execute.Sql(@"
			IF EXISTS (select * from tblSecurityProfile where Name = 'Admin') 
			begin
				DECLARE @ProfileID bigint
				SET @ProfileID = (select ID from tblSecurityProfile where Name = 'Admin')

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioDocumentosEmAberto')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatorioDocumentosEmAberto')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosExtratoConta')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatoriosExtratoConta')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioFinanceiroListagemDocumentos')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatorioFinanceiroListagemDocumentos')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioFinanceiroListagemDocumentosDetalhe')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatorioFinanceiroListagemDocumentosDetalhe')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioFinanceiroMapaFaturacao')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatorioFinanceiroMapaFaturacao')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioFinanceiroMapaIVA')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatorioFinanceiroMapaIVA')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosResumoContaRazao')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatoriosResumoContaRazao')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioFinanceiroResumoCaixa')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatorioFinanceiroResumoCaixa')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosResumoConta')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatoriosResumoConta')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosUtilizadoresSaldoNegativo')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatoriosUtilizadoresSaldoNegativo')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioProdutosVendidosPorUtilizadorDetalhe')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatorioProdutosVendidosPorUtilizadorDetalhe')
				end
			end
			");
        }

		/// <summary>
		/// Only the version pair is removed. Rows that Up inserted into tblSecurityProfileKey
		/// remain after rolling back.
		/// </summary>
		public override void Down()
		{
			DeleteVersion("1.67", "53");
		}

		/// <summary>
		/// This override and ScriptMulti both return empty strings, so this migration supplies no
		/// script through these properties. Its changes come from the SQL in Up.
		/// </summary>
		public override string ScriptSimples
		{
			get { return ""; }
		}

		/// <summary>
		/// Returns an empty string, the same as ScriptSimples.
		/// </summary>
		public override string ScriptMulti
		{
			get { return ""; }
		}
	}
}
