/*
 * Migration 160 grants the RefeicaoVenda and RefeitorioConsumirMultiplas security keys to the
 * 'Gestor refeições' and 'Admin' profiles, then records version 1.67.43. Down deletes only that
 * version record and leaves the granted keys in place.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(160)]
    public class Migration3_1_67_43_1 : Sige3Migration
    {

        public override void Up()
        {
            // The two profile blocks run independently, so a missing profile skips only its own
            // block. Each key is inserted only when that profile does not already hold it, so a
            // rerun adds nothing. New key rows get deleted = 0 and the current server time, and
            // the insert gives no value for their other columns. Each profile ID comes from a
            // scalar subquery, which needs the name to match a single row.
            Execute.Sql(@"
				IF EXISTS (select * from tblSecurityProfile where Name = 'Gestor refeições') 
				begin
					DECLARE @GestorRefeicoesID bigint
					SET @GestorRefeicoesID = (select ID from tblSecurityProfile where Name = 'Gestor refeições')

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @GestorRefeicoesID and SecurityKey = 'RefeicaoVenda')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @GestorRefeicoesID, 'RefeicaoVenda')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @GestorRefeicoesID and SecurityKey = 'RefeitorioConsumirMultiplas')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @GestorRefeicoesID, 'RefeitorioConsumirMultiplas')
					end

				end
				IF EXISTS (select * from tblSecurityProfile where Name = 'Admin') 
				begin
					DECLARE @AdminID bigint
					SET @AdminID = (select ID from tblSecurityProfile where Name = 'Admin')

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @AdminID and SecurityKey = 'RefeicaoVenda')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @AdminID, 'RefeicaoVenda')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @AdminID and SecurityKey = 'RefeitorioConsumirMultiplas')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @AdminID, 'RefeitorioConsumirMultiplas')
					end
				end
			");

            this.UpVersion("1.67", "43");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "43");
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
