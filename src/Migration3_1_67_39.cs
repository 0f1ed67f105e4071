/*
 * Rebuilds tblRegistoAcessoInformacao without its AutoID column when that column exists. It then
 * drops and recreates the tblRegistoAcessoInformacao_Insert procedure, which does not name AutoID,
 * and passes version 1.67 build 39 to UpVersion. The procedure step runs on every Up, while the
 * rebuild is skipped once AutoID is gone.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(151)]
	public class Migration3_1_67_39 : Sige3Migration
	{

		public override void Up()
		{
			//tblRegistoAcessoInformacao
			if(Schema.Table("tblRegistoAcessoInformacao").Column("AutoID").Exists()) RemoveAutoIDRegistoAcessoInformacao();

			AlteraStoredPrecedures();

			UpVersion("1.67", "39");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "39");
		}

		public override string ScriptSimples { get { return "From 1.67.38 to 1.67.39.sql"; } }

		public override string ScriptMulti { get { return "ScriptMultiEntidade 1.67.38 to 1.67.39.sql"; } }

		/// <summary>
		/// Copies the rows into a new table with the same columns minus AutoID, keeping their ID
		/// values through IDENTITY_INSERT. It then drops the old table, renames the copy and adds
		/// back the clustered primary key on ID.
		/// </summary>
		private void RemoveAutoIDRegistoAcessoInformacao()
        {
			// The copy is skipped when the source table is empty, and TABLOCKX holds an exclusive
			// lock on it while it is read; only the primary key is recreated, so any other index
			// or trigger on the old table is lost with the drop.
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
				CREATE TABLE dbo.Tmp_tblRegistoAcessoInformacao
					(
					ID bigint NOT NULL IDENTITY (1, 1),
					refUtilizador bigint NULL,
					ObjetoVisualizado bigint NULL,
					Crud nvarchar(150) NULL,
					Data datetime NULL,
					IP nvarchar(50) NULL,
					Porto nvarchar(10) NULL,
					Host nvarchar(150) NULL,
					Tabela nvarchar(150) NULL,
					Detalhe text NULL,
					UPD datetime NULL,
					PC bigint NULL,
					USR bigint NULL,
					deleted int NULL
					)  ON [PRIMARY]
					 TEXTIMAGE_ON [PRIMARY]
				GO
				ALTER TABLE dbo.Tmp_tblRegistoAcessoInformacao SET (LOCK_ESCALATION = TABLE)
				GO
				SET IDENTITY_INSERT dbo.Tmp_tblRegistoAcessoInformacao ON
				GO
				IF EXISTS(SELECT * FROM dbo.tblRegistoAcessoInformacao)
					 EXEC('INSERT INTO dbo.Tmp_tblRegistoAcessoInformacao (ID, refUtilizador, ObjetoVisualizado, Crud, Data, IP, Porto, Host, Tabela, Detalhe, UPD, PC, USR, deleted)
						SELECT ID, refUtilizador, ObjetoVisualizado, Crud, Data, IP, Porto, Host, Tabela, Detalhe, UPD, PC, USR, deleted FROM dbo.tblRegistoAcessoInformacao WITH (HOLDLOCK TABLOCKX)')
				GO
				SET IDENTITY_INSERT dbo.Tmp_tblRegistoAcessoInformacao OFF
				GO
				DROP TABLE dbo.tblRegistoAcessoInformacao
				GO
				EXECUTE sp_rename N'dbo.Tmp_tblRegistoAcessoInformacao', N'tblRegistoAcessoInformacao', 'OBJECT' 
				GO
				ALTER TABLE dbo.tblRegistoAcessoInformacao ADD CONSTRAINT
					PK_tblRegistoAcessoInformacao PRIMARY KEY CLUSTERED 
					(
					ID
					) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]

				GO
				COMMIT
			");
        }

		/// <summary>
		/// Recreates the procedure with every column except ID and UPD as a parameter; UPD is
		/// filled from GetDate(), and SCOPE_IDENTITY() returns the new row's ID.
		/// </summary>
		private void AlteraStoredPrecedures()
        {
			Execute.Sql(@"
				IF EXISTS (SELECT name FROM sysobjects
				WHERE name = 'tblRegistoAcessoInformacao_Insert' AND type = 'P')
				DROP PROCEDURE tblRegistoAcessoInformacao_Insert

				GO

				CREATE PROCEDURE [dbo].[tblRegistoAcessoInformacao_Insert] @Crud nvarchar(150),@Data datetime,@deleted int,@Detalhe text,@Host nvarchar(150),@IP nvarchar(50),@ObjetoVisualizado bigint,@PC bigint,@Porto nvarchar(10),@refUtilizador bigint,@Tabela nvarchar(150),@USR bigint
				AS

				BEGIN
				INSERT INTO tblRegistoAcessoInformacao ( Crud,Data,deleted,Detalhe,Host,IP,ObjetoVisualizado,PC,Porto,refUtilizador,Tabela,UPD,USR)
				 VALUES ( @Crud,@Data,@deleted,@Detalhe,@Host,@IP,@ObjetoVisualizado,@PC,@Porto,@refUtilizador,@Tabela, GetDate() ,@USR) 
				SELECT SCOPE_IDENTITY()
				END
			");
		}
	}
}
