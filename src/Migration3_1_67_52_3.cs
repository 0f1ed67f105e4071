/*
 * Gives the profile named 'Gestor utilizadores e cartões' the key
 * RelatoriosAcessosUtilizadorDentro, then calls UpVersion for 1.67 step 52. Nothing is inserted
 * when the profile does not exist.
 */
using System.Linq;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(233)]
	public class Migration3_1_67_52_3 : Sige3Migration
	{
		public override void Up()
		{
			// The NOT EXISTS test ignores deleted, so a row for the key that is already marked
			// deleted still blocks the insert. A second run inserts nothing.
			Execute.Sql(@"
				IF EXISTS (select * from tblSecurityProfile where Name = 'Gestor utilizadores e cartões') 
				begin
					DECLARE @ProfileID bigint
					SET @ProfileID = (select ID from tblSecurityProfile where Name = 'Gestor utilizadores e cartões')

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'RelatoriosAcessosUtilizadorDentro')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'RelatoriosAcessosUtilizadorDentro')
					end
				end
            ");

			UpVersion("1.67", "52");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "52");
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
