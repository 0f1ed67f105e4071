/*
 * Migration 156 adds a nullable Codigo column to tblAcessoPonto when it is absent and grants two
 * security keys to the 'Refeitório' profile. It then records version 1.67.41, the same pair as
 * migration 155.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(156)]
    public class Migration3_1_67_41_1 : Sige3Migration
    {

        public override void Up()
        {
            if (!Schema.Table("tblAcessoPonto").Column("Codigo").Exists())
                Create.Column("Codigo").OnTable("tblAcessoPonto").AsString(20).Nullable();

            // Each key is inserted only when the profile does not already hold it, so reruns add
            // no duplicates, and nothing is inserted when the profile is missing. The SET expects
            // one profile with that name, because in SQL Server a scalar subquery that returns
            // several rows raises an error.
            Execute.Sql(@"
				IF EXISTS (select * from tblSecurityProfile where Name = 'Refeitório') 
				begin
					DECLARE @ProfileID bigint
					SET @ProfileID = (select ID from tblSecurityProfile where Name = 'Refeitório')

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RefeicaoVenda')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RefeicaoVenda')
					end

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RefeitorioConsumirMultiplas')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RefeitorioConsumirMultiplas')
					end
				end
            ");

            this.UpVersion("1.67", "41");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "41");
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
