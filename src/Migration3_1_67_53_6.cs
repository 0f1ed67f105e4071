
/*
 * Grants eight security keys to the 'Admin' profile and seven of them to the 'Gestor financeiro'
 * profile, then calls UpVersion with 1.67 and 53. Up runs the two grant methods, and each sends
 * its own SQL batch through Execute.Sql. Every grant is guarded twice: a block runs only when the
 * named profile exists, and each key is inserted only when no row already links that profile to
 * it, so rerunning Up adds no duplicates. Down calls only DeleteVersion and issues no statement
 * against tblSecurityProfileKey.
 */
namespace MigrationRunner.Migrations
{
	[FluentMigrator.Migration(245)]
	public class Migration3_1_67_53_6 : Sige3Migration
	{

        public override void Up()
		{
            ChavesAdmin();

			// The two methods touch different profiles, so swapping their order would not change
			// which rows are inserted.
			ChavesGestorFinanceiro();            
            
			// Runs after both grant batches and passes the same version pair as the other
			// migrations in this group.
			UpVersion("1.67", "53");
		}

        private void ChavesAdmin()
        {
            // Each IF NOT EXISTS block checks for one key and inserts it. A row with deleted set
            // to 1 still counts as existing, so that key is not added again. UPD takes the
            // server's current time from GetDate().
            Execute.Sql(@"
			IF EXISTS (select * from tblSecurityProfile where Name = 'Admin') 
			begin
				DECLARE @ProfileID bigint
				SET @ProfileID = (select ID from tblSecurityProfile where Name = 'Admin')

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'CartoesSubstituicaoAtribuidos')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'CartoesSubstituicaoAtribuidos')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosProdutosVendidosVendaDireta')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatoriosProdutosVendidosVendaDireta')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'ConfiguracaoGeraisFinaceiras')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'ConfiguracaoGeraisFinaceiras')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'CorrigirValorFundoCaixa')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'CorrigirValorFundoCaixa')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MenuDadosInstituicao')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'MenuDadosInstituicao')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'TipoDocumentoSerie')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'TipoDocumentoSerie')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'PrecoEstabelecimento')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'PrecoEstabelecimento')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RequisicaoAFornecedor')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RequisicaoAFornecedor')
				end
			end");
        }

        /// <summary>
        /// Grants the same keys as ChavesAdmin, except CartoesSubstituicaoAtribuidos, to the
        /// 'Gestor financeiro' profile, with the same existence guards.
        /// </summary>
        private void ChavesGestorFinanceiro()
        {
            // This is a separate Execute.Sql batch from the one in ChavesAdmin, so declaring
            // @ProfileID again here does not clash with the declaration there.
            Execute.Sql(@"
			IF EXISTS (select * from tblSecurityProfile where Name = 'Gestor financeiro') 
			begin
				DECLARE @ProfileID bigint
				SET @ProfileID = (select ID from tblSecurityProfile where Name = 'Gestor financeiro')

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosProdutosVendidosVendaDireta')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RelatoriosProdutosVendidosVendaDireta')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'ConfiguracaoGeraisFinaceiras')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'ConfiguracaoGeraisFinaceiras')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'CorrigirValorFundoCaixa')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'CorrigirValorFundoCaixa')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'MenuDadosInstituicao')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'MenuDadosInstituicao')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'TipoDocumentoSerie')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'TipoDocumentoSerie')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'PrecoEstabelecimento')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'PrecoEstabelecimento')
				end

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RequisicaoAFornecedor')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileID, 'RequisicaoAFornecedor')
				end
			end");
        }

		public override void Down()
		{
			DeleteVersion("1.67", "53");
		}

		/// <summary>
		/// Holds only a SQL comment line and no statements, and ScriptMulti below returns the same
		/// text.
		/// </summary>
		public override string ScriptSimples
		{
			get
			{
				return
						@"
-- ****************
";

			}
		}

		public override string ScriptMulti
		{
			get
			{
				return
						@"
-- ****************
";


			}
		}

	}
}
