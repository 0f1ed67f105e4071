/*
 * Renames the scheduled task key E360SincronicaoHorarios to E360SincronizacaoHorarios in
 * tblScheduleTasks, then calls UpVersion for 1.67 step 52. Down keeps the new key.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(238)]
	public class Migration3_1_67_52_8 : Sige3Migration
	{
		public override void Up()
		{
			Execute.Sql("update tblScheduleTasks set Chave = 'E360SincronizacaoHorarios' where Chave = 'E360SincronicaoHorarios'");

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
