using FluentMigrator;
using MigrationRunner.Extensions;
using System.Linq;

namespace MigrationRunner.Migrations
{
    [Migration(258)]
    public class Migration3_1_67_53_19 : Sige3Migration
    {
        public override void Up()
        {
            // Each block runs only if a profile of that name exists, and it inserts only when that
            // profile and key pair is not already present. A missing profile is therefore skipped,
            // and a rerun adds no duplicate. If several profiles share a name, the SET subquery
            // returns more than one value and SQL Server raises an error.
            Execute.Sql(@"
				IF EXISTS (select * from tblSecurityProfile where Name = 'Gestor financeiro') 
					begin
						DECLARE @GestorFinanceiroID bigint
						SET @GestorFinanceiroID = (select ID from tblSecurityProfile where Name = 'Gestor financeiro')

						IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @GestorFinanceiroID and SecurityKey = 'RelatorioResumoVendasPorGrupo')
						begin
							insert into tblSecurityProfileKey
							(deleted, UPD, refSecurityProfile, SecurityKey)
							values
							(0, GetDate(), @GestorFinanceiroID, 'RelatorioResumoVendasPorGrupo')
						end
					end
					IF EXISTS (select * from tblSecurityProfile where Name = 'Admin') 
					begin
						DECLARE @AdminID bigint
						SET @AdminID = (select ID from tblSecurityProfile where Name = 'Admin')

						IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @AdminID and SecurityKey = 'RelatorioResumoVendasPorGrupo')
						begin
							insert into tblSecurityProfileKey
							(deleted, UPD, refSecurityProfile, SecurityKey)
							values
							(0, GetDate(), @AdminID, 'RelatorioResumoVendasPorGrupo')
						end
					end
			");

            UpVersion("1.67", "53");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "53");
        }

        public override string ScriptSimples => string.Empty;

        public override string ScriptMulti => string.Empty;
    }
}
