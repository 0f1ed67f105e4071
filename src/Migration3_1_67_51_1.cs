/*
 * Grants the security key RegistoDeAssiduidade to the security profile named Quiosque, as
 * migration 204. Up runs one SQL batch and then calls UpVersion with 1.67 and 51. Down calls only
 * DeleteVersion with the same pair, so the inserted key row stays after a rollback.
 */
using System.Linq;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(204)]
    public class Migration3_1_67_51_1 : Sige3Migration
    {
        public override void Up()
        {
            // Both guards let the batch run again: it does nothing when no Quiosque profile
            // exists, and a second run finds the key already present.
            Execute.Sql(@"
				IF EXISTS (select * from tblSecurityProfile where Name = 'Quiosque') 
				begin
					DECLARE @QuiosqueID bigint
					SET @QuiosqueID = (select ID from tblSecurityProfile where Name = 'Quiosque')

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @QuiosqueID and SecurityKey = 'RegistoDeAssiduidade')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @QuiosqueID, 'RegistoDeAssiduidade')
					end
				end
			");
            UpVersion("1.67", "51");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "51");
        }

        public override string ScriptSimples
        {
            get { return @"From 1.67.50 to 1.67.51.sql"; }
        }

        public override string ScriptMulti
        {
            get { return @"ScriptMultiEntidade 1.67.50 to 1.67.51.sql"; }
        }
    }
}
