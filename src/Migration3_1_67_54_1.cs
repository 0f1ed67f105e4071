/*
 * Grants the RelatorioTotalVendasSubsidiadasPorCiclo security key to the Gestor financeiro and
 * Admin profiles, then calls UpVersion with 1.67 and 54. Down only calls DeleteVersion, so the
 * granted rows stay.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(266)]
	public class Migration3_1_67_54_1 : Sige3Migration
	{
		public override void Up()
		{
			// Each profile is handled on its own. A missing profile name is skipped, and the key
			// row is inserted only when that profile lacks it, so running this again adds no
			// duplicates. The ID lookup is a scalar subquery, so the SET raises an error if two
			// profiles share the name.
			Execute.Sql(@"
			IF EXISTS (select * from tblSecurityProfile where Name = 'Gestor financeiro') 
			begin
				DECLARE @GestorFinanceiroID bigint
				SET @GestorFinanceiroID = (select ID from tblSecurityProfile where Name = 'Gestor financeiro')

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @GestorFinanceiroID and SecurityKey = 'RelatorioTotalVendasSubsidiadasPorCiclo')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @GestorFinanceiroID, 'RelatorioTotalVendasSubsidiadasPorCiclo')
				end
			end
			IF EXISTS (select * from tblSecurityProfile where Name = 'Admin') 
			begin
				DECLARE @AdminID bigint
				SET @AdminID = (select ID from tblSecurityProfile where Name = 'Admin')

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @AdminID and SecurityKey = 'RelatorioTotalVendasSubsidiadasPorCiclo')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @AdminID, 'RelatorioTotalVendasSubsidiadasPorCiclo')
				end
			end");
			UpVersion("1.67", "54");
		}

		public override void Down()
		{

			DeleteVersion("1.67", "54");
		}

		public override String ScriptSimples { get { return ""; } }

		public override String ScriptMulti { get { return ""; } }

	}
}
