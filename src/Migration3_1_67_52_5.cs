/*
 * Renames the corConfigParam key QuiosqueHideRefeicoes to QuiosqueRefeicoes and inverts its stored
 * value, so the setting now has the opposite meaning. Then calls UpVersion for 1.67 step 52.
 */
using System.Linq;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(235)]
	public class Migration3_1_67_52_5 : Sige3Migration
	{
		public override void Up()
		{
			// Both updates sit inside one IF EXISTS on the old key, so a rerun finds nothing to
			// rename and never flips the value back. The CASE has no ELSE, so any Valor other than
			// 'True' or 'False' becomes NULL.
			Execute.Sql(@"
				IF EXISTS (select * from corConfigParam where Chave = 'QuiosqueHideRefeicoes')
				BEGIN
					UPDATE corConfigParam SET Chave = 'QuiosqueRefeicoes' WHERE Chave = 'QuiosqueHideRefeicoes'

					UPDATE corConfigParam 
					SET Valor = 
						CASE 
							WHEN Valor = 'True' THEN 'False'
							WHEN Valor = 'False' THEN 'True'
						END
					WHERE Chave = 'QuiosqueRefeicoes'
				END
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
