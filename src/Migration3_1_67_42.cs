/*
 * Migration 157 gives four scheduled tasks new display names and records version 1.67.42. Each
 * task is matched by Chave among rows with deleted = 0. Down deletes only the version record.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(157)]
    public class Migration3_1_67_42 : Sige3Migration
    {

        public override void Up()
        {
            // Every update stamps UPD with the server time and sets USR and PC to -1, in the same
            // way as the task renames in migration 155. A key with no live row updates nothing.
            Execute.Sql(@"
				update tblScheduleTasks 
				set 
					UPD = GETDATE(), 
					USR = -1, 
					PC = -1, 
					Nome = 'Exportar SIAG - ManageUCPAAccounts' 
				where 
					deleted = 0
					and Chave = 'ManageUCPAAccounts'
			");
            Execute.Sql(@"
				update tblScheduleTasks 
				set 
					UPD = GETDATE(), 
					USR = -1, 
					PC = -1, 
					Nome = 'Saída automática' 
				where 
					deleted = 0
					and Chave = 'SaidaAutomatica'
			");
            Execute.Sql(@"
				update tblScheduleTasks 
				set 
					UPD = GETDATE(), 
					USR = -1, 
					PC = -1, 
					Nome = 'Processa faturas subsidiadas mensais' 
				where 
					deleted = 0
					and Chave = 'ProcessaFacturasMensal'
			");
            Execute.Sql(@"
				update tblScheduleTasks 
				set 
					UPD = GETDATE(), 
					USR = -1, 
					PC = -1, 
					Nome = 'SAP - Processa registos' 
				where 
					deleted = 0
					and Chave = 'ProcessaRegistosSAP'
			");

            this.UpVersion("1.67", "42");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "42");
        }

        public override string ScriptSimples
        {
            get { return "From 1.67.41 to 1.67.42.sql"; }
        }

        public override string ScriptMulti
        {
            get { return "ScriptMultiEntidade 1.67.41 to 1.67.42.sql"; }
        }
    }
}
