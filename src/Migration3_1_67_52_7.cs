/*
 * Gives the profile named 'Gestor utilizadores e cartões' the key VerRegistosDeAcesso, then calls
 * UpVersion for 1.67 step 52.
 */
using System.Linq;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(237)]
	public class Migration3_1_67_52_7 : Sige3Migration
	{
		public override void Up()
		{
			// The key check counts only rows with deleted 0, so a soft-deleted grant gets a fresh
			// row. If several profiles share the name, assigning the subquery to @ProfileID raises
			// an error.
			Execute.Sql(@"
				IF EXISTS (select * from tblSecurityProfile where Name = 'Gestor utilizadores e cartões') 
				begin
					DECLARE @ProfileID bigint
					SET @ProfileID = (select ID from tblSecurityProfile where Name = 'Gestor utilizadores e cartões')

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @ProfileID and SecurityKey = 'VerRegistosDeAcesso' and deleted = 0)
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @ProfileID, 'VerRegistosDeAcesso')
					end
				end");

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
