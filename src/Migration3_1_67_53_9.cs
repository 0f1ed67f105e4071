
/*
 * Grants the CartoesSemSerialAtribuido key to the 'Admin' and 'Gestor utilizadores e cartões'
 * profiles in one SQL batch, then calls UpVersion with 1.67 and 53. A profile is skipped when it
 * is absent, and a grant is skipped when a row for that profile and key already exists.
 */
namespace MigrationRunner.Migrations
{
	[FluentMigrator.Migration(248)]
	public class Migration3_1_67_53_9 : Sige3Migration
	{

        public override void Up()
		{
            // Both profiles share one batch, where a variable name can be declared only once, so
            // they use @ProfileAdminID and @ProfileGestorCartoesID. Each SET fails if two profiles
            // share the name it looks up.
            Execute.Sql(@"
			IF EXISTS (select * from tblSecurityProfile where Name = 'Admin') 
			begin
				DECLARE @ProfileAdminID bigint
				SET @ProfileAdminID = (select ID from tblSecurityProfile where Name = 'Admin')

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileAdminID and SecurityKey = 'CartoesSemSerialAtribuido')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileAdminID, 'CartoesSemSerialAtribuido')
				end
			end

			IF EXISTS (select * from tblSecurityProfile where Name = 'Gestor utilizadores e cartões') 
			begin
				DECLARE @ProfileGestorCartoesID bigint
				SET @ProfileGestorCartoesID = (select ID from tblSecurityProfile where Name = 'Gestor utilizadores e cartões')

				IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileGestorCartoesID and SecurityKey = 'CartoesSemSerialAtribuido')
				begin
					insert into tblSecurityProfileKey
					(deleted, UPD, refSecurityProfile, SecurityKey)
					values
					(0, GetDate(), @ProfileGestorCartoesID, 'CartoesSemSerialAtribuido')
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
