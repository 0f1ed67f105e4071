/*
 * Grants seventeen meal report security keys to the profile named 'Gestor refeições', then calls
 * UpVersion for 1.67 step 53. All the work runs in one T-SQL batch. The profile ID is read once
 * into @ProfileID. Each key then has its own NOT EXISTS test and an insert that writes deleted 0
 * and the current time in UPD. When no profile has that name, no key rows are written.
 */
using System.Linq;
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
	[Migration(241)]
	public class Migration3_1_67_53_2 : Sige3Migration
	{
		public override void Up()
		{
			// Each key block stands alone, so a profile gains only the keys it lacks. For example,
			// if profile ID 12 already holds RelatorioRefeicaoEmenta and RelatoriosFichaConsumo,
			// those two blocks are skipped and the other fifteen insert rows. The key tests do not
			// filter on deleted, so a soft-deleted key still counts as present and is not added
			// again. A second run inserts nothing. If more than one profile has the name, the SET
			// from the subquery raises an error because it returns several values.
			Execute.Sql(@"
			IF EXISTS (select * from tblSecurityProfile where Name = 'Gestor refeições') 
				begin
					DECLARE @ProfileID bigint
					SET @ProfileID = (select ID from tblSecurityProfile where Name = 'Gestor refeições')

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosRefeicoesAcessoAoRefeitorio')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatoriosRefeicoesAcessoAoRefeitorio')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioRefeicaoAgendasConsumidasAluno')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioRefeicaoAgendasConsumidasAluno')
					end
				
					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosRefeicoesAgendamentoEConsumo')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatoriosRefeicoesAgendamentoEConsumo')
					end
				
					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioRefeicaoAgendasConsumidasCiclo')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioRefeicaoAgendasConsumidasCiclo')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioRefeicaoAgendasConsumidasSubsidio')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioRefeicaoAgendasConsumidasSubsidio')
					end
				
					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosAgendamentoEConsumoPorSubsidio')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatoriosAgendamentoEConsumoPorSubsidio')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioRefeicaoEmenta')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioRefeicaoEmenta')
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

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioRefeicaoListagemRefeicoesServidas')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioRefeicaoListagemRefeicoesServidas')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosRefeicoesReceitaporEscalao')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatoriosRefeicoesReceitaporEscalao')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosRefeicoesNaoConsumidas')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatoriosRefeicoesNaoConsumidas')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioRefeicoesDetalhe')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioRefeicoesDetalhe')
					end
				
					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosRefeicoesMarcadasDataMarcacao')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatoriosRefeicoesMarcadasDataMarcacao')
					end
				
					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioRefeicoesVendidasServidas')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioRefeicoesVendidasServidas')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatorioRefeicoesVendidasServidasDetalhe')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatorioRefeicoesVendidasServidasDetalhe')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosDeRefeicoes')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatoriosDeRefeicoes')
					end
				end
			");

			// This call comes after the batch, so it runs whether or not the profile existed.
			UpVersion("1.67", "53");
		}

		public override void Down()
		{
			// Only the version step is removed; the granted key rows remain in
			// tblSecurityProfileKey.
			DeleteVersion("1.67", "53");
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
