/*
 * Migration 152 adds two nullable 20-character code columns to tblCustomUtilizador, enables an
 * existing secAction entry and then records version 1.67.40. Down only deletes the version record,
 * so the columns and the action flags stay as they are.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(152)]
    public class Migration3_1_67_40 : Sige3Migration
    {

        public override void Up()
        {
            // Each column is checked before it is added, so running this again on a database that
            // already has the column does not fail.
            if (!Schema.Table("tblCustomUtilizador").Column("CodigoAluno").Exists())
                Alter.Table("tblCustomUtilizador").AddColumn("CodigoAluno").AsString(20).Nullable();
            if (!Schema.Table("tblCustomUtilizador").Column("CodigoDocente").Exists())
                Alter.Table("tblCustomUtilizador").AddColumn("CodigoDocente").AsString(20).Nullable();

            // Only rows with deleted = 0 are touched, and both availability flags are set to 1
            // together.
            Execute.Sql(@"
				update secAction 
				set 
					UPD = GETDATE(), 
					USR = -1, 
					PC = -1, 
					Disponivel = 1,
					DisponivelDefeito = 1
				where 
					deleted = 0 
					and Name = 'AlterarPasswordOperadorDentroApplicacao'
			");

            this.UpVersion("1.67", "40");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "40");
        }

        public override string ScriptSimples
        {
            get { return "From 1.67.39 to 1.67.40.sql"; }
        }

        public override string ScriptMulti
        {
            get { return "ScriptMultiEntidade 1.67.39 to 1.67.40.sql"; }
        }
    }
}
