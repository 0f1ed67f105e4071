/*
 * Migration 153 rebuilds tblUtilizadorHistoricoProcesso with an extra identity column, AutoID. It
 * does this only on multi-establishment databases that lack the column, then records the same
 * 1.67.40 pair as migration 152. The rebuild copies the rows into a temporary table, drops the
 * original, renames the copy and restores the clustered primary key on ID. Both script properties
 * are empty strings.
 */
using System.Data.SqlClient;

using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(153)]
    public class Migration3_1_67_40_1 : Sige3Migration
    {

        public override void Up()
        {
            // The DBMetadata check runs first, so single-establishment databases skip the schema
            // lookup and their table stays unchanged. The column check turns a rerun into a no-op.
            if (DBMetadata.IsMultiEstabelecimento() && 
                !Schema.Table("tblUtilizadorHistoricoProcesso").Column("AutoID").Exists())
            {
                this.AdicionaAutoIDUtilizadorHistoricoProcesso();
            }

            this.UpVersion("1.67", "40");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "40");
        }

        public override string ScriptSimples
        {
            get { return ""; }
        }

        public override string ScriptMulti
        {
            get { return ""; }
        }

        private void AdicionaAutoIDUtilizadorHistoricoProcesso()
        {
            // The copy lists every column except AutoID, so existing rows receive AutoID values
            // counting up from 1 in the order the SELECT returns them. TABLOCKX holds an exclusive
            // lock on the source table during the copy. On an empty table the insert is skipped
            // and the new table starts empty. The final select only reports the ALTER, VIEW
            // DEFINITION and CONTROL permission flags and changes nothing.
            Execute.Sql(@"
			/* To prevent any potential data loss issues, you should review this script in detail before running it outside the context of the database designer.*/
			BEGIN TRANSACTION
			SET QUOTED_IDENTIFIER ON
			SET ARITHABORT ON
			SET NUMERIC_ROUNDABORT OFF
			SET CONCAT_NULL_YIELDS_NULL ON
			SET ANSI_NULLS ON
			SET ANSI_PADDING ON
			SET ANSI_WARNINGS ON
			COMMIT
			BEGIN TRANSACTION
			GO
			CREATE TABLE dbo.Tmp_tblUtilizadorHistoricoProcesso
				(
				ID bigint NOT NULL,
				deleted int NULL,
				UPD datetime NULL,
				USR bigint NULL,
				PC bigint NULL,
				Processo bigint NULL,
				refUtilizador bigint NULL,
				Data datetime NULL,
				AutoID bigint NOT NULL IDENTITY (1, 1)
				)  ON [PRIMARY]
			GO
			ALTER TABLE dbo.Tmp_tblUtilizadorHistoricoProcesso SET (LOCK_ESCALATION = TABLE)
			GO
			SET IDENTITY_INSERT dbo.Tmp_tblUtilizadorHistoricoProcesso OFF
			GO
			IF EXISTS(SELECT * FROM dbo.tblUtilizadorHistoricoProcesso)
				 EXEC('INSERT INTO dbo.Tmp_tblUtilizadorHistoricoProcesso (ID, deleted, UPD, USR, PC, Processo, refUtilizador, Data)
					SELECT ID, deleted, UPD, USR, PC, Processo, refUtilizador, Data FROM dbo.tblUtilizadorHistoricoProcesso WITH (HOLDLOCK TABLOCKX)')
			GO
			DROP TABLE dbo.tblUtilizadorHistoricoProcesso
			GO
			EXECUTE sp_rename N'dbo.Tmp_tblUtilizadorHistoricoProcesso', N'tblUtilizadorHistoricoProcesso', 'OBJECT' 
			GO
			ALTER TABLE dbo.tblUtilizadorHistoricoProcesso ADD CONSTRAINT
				PK_tblUtilizadorHistoricoProcesso PRIMARY KEY CLUSTERED 
				(
				ID
				) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]

			GO
			COMMIT
			select Has_Perms_By_Name(N'dbo.tblUtilizadorHistoricoProcesso', 'Object', 'ALTER') as ALT_Per, Has_Perms_By_Name(N'dbo.tblUtilizadorHistoricoProcesso', 'Object', 'VIEW DEFINITION') as View_def_Per, Has_Perms_By_Name(N'dbo.tblUtilizadorHistoricoProcesso', 'Object', 'CONTROL') as Contr_Per 
            ");
        }
    }
}
