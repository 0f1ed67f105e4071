
/*
 * Grants the ExportarUtilizadores key to the 'Admin' and 'Gestor utilizadores e cartões' profiles
 * in one SQL batch, then calls UpVersion with 1.67 and 53. Each grant runs only when its profile
 * exists and no row already pairs that profile with the key, so repeated runs add nothing.
 */
namespace MigrationRunner.Migrations
{
	[FluentMigrator.Migration(255)]
	public class Migration3_1_67_53_16 : Sige3Migration
	{

        public override void Up()
		{
            // T-SQL rejects declaring one variable name twice in a batch, so the two profiles use
            // two names here. The NOT EXISTS test ignores the deleted column, so a row marked
            // deleted still blocks a new grant.
            Execute.Sql(@"
			IF EXISTS (select * from tblSecurityProfile where Name = 'Admin') 
			begin
				DECLARE @ProfileAdminID bigint
				SET @ProfileAdminID = (select ID from tblSecurityProfile where Name = 'Admin')

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileAdminID and SecurityKey = 'ExportarUtilizadores')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileAdminID, 'ExportarUtilizadores')
				end
			end

			IF EXISTS (select * from tblSecurityProfile where Name = 'Gestor utilizadores e cartões') 
			begin
				DECLARE @ProfileGestorCartoesID bigint
				SET @ProfileGestorCartoesID = (select ID from tblSecurityProfile where Name = 'Gestor utilizadores e cartões')

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileGestorCartoesID and SecurityKey = 'ExportarUtilizadores')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileGestorCartoesID, 'ExportarUtilizadores')
				end
			end");



            
			UpVersion("1.67", "53");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "53");
		}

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
