/*
 * Migration 201 grants five Relatorio security keys to each of two profiles, 'Gestor financeiro'
 * and 'Admin', in one SQL batch. Each key is inserted only where that profile does not already
 * hold it. A profile that is missing is skipped without an error, and the other profile is still
 * processed, so the batch works whichever profiles a database contains.
 */
using FluentMigrator;
using MigrationRunner;
using System.Linq;

namespace MigrationRunner.Migrations
{
	[Migration(201)]
	public class Migration3_1_67_50_5 : Sige3Migration
	{
		public override void Up()
		{
			// Each profile block starts with the profile's ID, which a scalar subquery reads by
			// name. If two profiles share that name, SQL Server raises an error because the
			// subquery returns more than one value. Each NOT EXISTS test matches on the profile
			// and key pair and ignores deleted, so a row already flagged as deleted still counts
			// as present and gets no new copy. For example, if both profiles exist and Admin
			// already holds RelatorioCaucoesVenda, nine rows are added. The two variables need
			// different names because a DECLARE is scoped to the whole batch, not to its IF block.
			Execute.Sql(@"
				IF EXISTS (select * from tblSecurityProfile where Name = 'Gestor financeiro') 
				begin
					DECLARE @GestorFinanceiroID bigint
					SET @GestorFinanceiroID = (select ID from tblSecurityProfile where Name = 'Gestor financeiro')

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @GestorFinanceiroID and SecurityKey = 'RelatorioCaucoesMovimentos')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @GestorFinanceiroID, 'RelatorioCaucoesMovimentos')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @GestorFinanceiroID and SecurityKey = 'RelatorioCaucoesVenda')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @GestorFinanceiroID, 'RelatorioCaucoesVenda')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @GestorFinanceiroID and SecurityKey = 'RelatorioCaucoesDevolucao')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @GestorFinanceiroID, 'RelatorioCaucoesDevolucao')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @GestorFinanceiroID and SecurityKey = 'RelatorioCaucoesDevolverFaturar')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @GestorFinanceiroID, 'RelatorioCaucoesDevolverFaturar')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @GestorFinanceiroID and SecurityKey = 'RelatorioCaucoesFaturacao')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @GestorFinanceiroID, 'RelatorioCaucoesFaturacao')
					end

				end
				IF EXISTS (select * from tblSecurityProfile where Name = 'Admin') 
				begin
					DECLARE @AdminID bigint
					SET @AdminID = (select ID from tblSecurityProfile where Name = 'Admin')

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @AdminID and SecurityKey = 'RelatorioCaucoesMovimentos')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @AdminID, 'RelatorioCaucoesMovimentos')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @AdminID and SecurityKey = 'RelatorioCaucoesVenda')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @AdminID, 'RelatorioCaucoesVenda')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @AdminID and SecurityKey = 'RelatorioCaucoesDevolucao')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @AdminID, 'RelatorioCaucoesDevolucao')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @AdminID and SecurityKey = 'RelatorioCaucoesDevolverFaturar')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @AdminID, 'RelatorioCaucoesDevolverFaturar')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @AdminID and SecurityKey = 'RelatorioCaucoesFaturacao')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @AdminID, 'RelatorioCaucoesFaturacao')
					end

				end
			");

			UpVersion("1.67", "50");
		}
		/// <summary>
		/// Down calls only DeleteVersion, so the granted keys stay in tblSecurityProfileKey after a
		/// rollback.
		/// </summary>
		public override void Down()
		{
			DeleteVersion("1.67", "50");
		}
		/// <summary>
		/// Both script names are empty here, unlike migration 196, which names .sql files.
		/// </summary>
		public override string ScriptSimples { get { return @""; } }
		public override string ScriptMulti { get { return @""; } }
	}
}
