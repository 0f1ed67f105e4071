/*
 * Migration 155 renames two scheduled tasks, each matched by its Chave, and records version
 * 1.67.41. Down deletes that version record but does not restore the old names.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(155)]
    public class Migration3_1_67_41 : Sige3Migration
    {

        public override void Up()
        {
            // Rows whose deleted value is not 0 keep their name. If no live row has the key, the
            // update changes nothing and raises no error.
            Execute.Sql(@"
				update tblScheduleTasks 
				set 
					UPD = GETDATE(), 
					USR = -1, 
					PC = -1, 
					Nome = 'Envio de Email/SMS - Envia' 
				where 
					deleted = 0
					and Chave = 'ProcessSMSSend'
			");
            Execute.Sql(@"
				update tblScheduleTasks 
				set 
					UPD = GETDATE(), 
					USR = -1, 
					PC = -1, 
					Nome = 'Envio de Email/SMS - Verifica' 
				where 
					deleted = 0
					and Chave = 'ProcessSMSAgenda'
			");

            this.UpVersion("1.67", "41");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "41");
        }

        public override string ScriptSimples
        {
            get { return "From 1.67.40 to 1.67.41.sql"; }
        }

        public override string ScriptMulti
        {
            get { return "ScriptMultiEntidade 1.67.40 to 1.67.41.sql"; }
        }
    }
}
