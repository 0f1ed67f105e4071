/*
 * Drops the AutoID column from corLicenca and corLicencaChave by rebuilding each table, then
 * replaces their Insert stored procedures. Up checks each table for AutoID first, so a table that
 * was already rebuilt is left alone. The procedure script runs afterwards whether or not any table
 * was rebuilt. The rebuild keeps every row and its ID, so the new procedures can leave ID to the
 * identity column and return SCOPE_IDENTITY().
 */
using FluentMigrator;
using System;
using System.Net.NetworkInformation;
using NLog;

namespace MigrationRunner.Migrations
{
	/// <summary>
	/// Corre o Script 1.67.43.sql
	/// 
	/// Alterações:
	///		Remove colunas de AutoID na tabela corLicenca e corLicencaChave
	///		
	/// Branch: Main
	//  Data: 2017-12-21
	/// Version iSE: 1.67
	/// Revisão: 43
	/// </summary>
	[Migration(159)]
	public class Migration3_1_67_43 : Sige3Migration
	{
		public override void Up()
		{
			// The existence check keeps a rerun from dropping and recreating a table that no
			// longer has AutoID.
			if (Schema.Table("corLicenca").Column("AutoID").Exists())
				RemoveAutoIDLicenca();

			if (Schema.Table("corLicencaChave").Column("AutoID").Exists())
				RemoveAutoIDLicencaChave();

			// Always runs, even when neither table had AutoID; the recreated procedures never name
			// ID or AutoID in their inserts.
			AlteraStoredPrecedures();

			UpVersion("1.67", "43");			
		}

		/// <summary>
		/// Only the 1.67 revision 43 version entry is removed; the rebuilt tables and new
		/// procedures stay in place.
		/// </summary>
		public override void Down()
		{
			DeleteVersion("1.67", "43");
		}

		/// <summary>
		/// Script names for the single-entity and multi-entity paths, both covering the step from
		/// 1.67.42 to 1.67.43.
		/// </summary>
		public override string ScriptSimples
		{
			get { return "From 1.67.42 to 1.67.43.sql"; }
		}

		public override string ScriptMulti
		{
			get { return "ScriptMultiEntidade 1.67.42 to 1.67.43.sql"; }
		}

		/// <summary>
		/// Rebuilds corLicenca without AutoID. It creates Tmp_corLicenca with an identity ID and
		/// copies the rows with IDENTITY_INSERT on, so each row keeps its ID. It then drops the old
		/// table, renames the copy and re-adds the clustered primary key on ID. If the copied rows
		/// have IDs 1, 2 and 7, the next identity insert gets 8.
		/// </summary>
		private void RemoveAutoIDLicenca()
		{
			// The copy runs only when the old table has rows, and it holds an exclusive table lock
			// until the transaction ends; the primary key is added only after the rename.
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
				CREATE TABLE dbo.Tmp_corLicenca
					(
					ID bigint NOT NULL IDENTITY (1, 1),
					deleted int NULL,
					UPD datetime NULL,
					USR bigint NULL,
					PC bigint NULL,
					SYSID nvarchar(50) NULL,
					Nome nvarchar(50) NULL
					)  ON [PRIMARY]
				GO
				ALTER TABLE dbo.Tmp_corLicenca SET (LOCK_ESCALATION = TABLE)
				GO
				SET IDENTITY_INSERT dbo.Tmp_corLicenca ON
				GO
				IF EXISTS(SELECT * FROM dbo.corLicenca)
					 EXEC('INSERT INTO dbo.Tmp_corLicenca (ID, deleted, UPD, USR, PC, SYSID, Nome)
						SELECT ID, deleted, UPD, USR, PC, SYSID, Nome FROM dbo.corLicenca WITH (HOLDLOCK TABLOCKX)')
				GO
				SET IDENTITY_INSERT dbo.Tmp_corLicenca OFF
				GO
				DROP TABLE dbo.corLicenca
				GO
				EXECUTE sp_rename N'dbo.Tmp_corLicenca', N'corLicenca', 'OBJECT' 
				GO
				ALTER TABLE dbo.corLicenca ADD CONSTRAINT
					PK_corLicenca PRIMARY KEY CLUSTERED 
					(
					ID
					) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]

				GO
				COMMIT
			");
		}

		/// <summary>
		/// Same rebuild as RemoveAutoIDLicenca, applied to corLicencaChave, keeping Utilizacao,
		/// Activacao, Actualizacao and every row's ID.
		/// </summary>
		private void RemoveAutoIDLicencaChave()
		{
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
				CREATE TABLE dbo.Tmp_corLicencaChave
					(
					ID bigint NOT NULL IDENTITY (1, 1),
					deleted int NULL,
					UPD datetime NULL,
					USR bigint NULL,
					PC bigint NULL,
					Utilizacao nvarchar(50) NULL,
					Activacao nvarchar(50) NULL,
					Actualizacao nvarchar(50) NULL
					)  ON [PRIMARY]
				GO
				ALTER TABLE dbo.Tmp_corLicencaChave SET (LOCK_ESCALATION = TABLE)
				GO
				SET IDENTITY_INSERT dbo.Tmp_corLicencaChave ON
				GO
				IF EXISTS(SELECT * FROM dbo.corLicencaChave)
					 EXEC('INSERT INTO dbo.Tmp_corLicencaChave (ID, deleted, UPD, USR, PC, Utilizacao, Activacao, Actualizacao)
						SELECT ID, deleted, UPD, USR, PC, Utilizacao, Activacao, Actualizacao FROM dbo.corLicencaChave WITH (HOLDLOCK TABLOCKX)')
				GO
				SET IDENTITY_INSERT dbo.Tmp_corLicencaChave OFF
				GO
				DROP TABLE dbo.corLicencaChave
				GO
				EXECUTE sp_rename N'dbo.Tmp_corLicencaChave', N'corLicencaChave', 'OBJECT' 
				GO
				ALTER TABLE dbo.corLicencaChave ADD CONSTRAINT
					PK_corLicencaChave PRIMARY KEY CLUSTERED 
					(
					ID
					) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]

				GO
				COMMIT
			");
		}

		/// <summary>
		/// Drops each Insert procedure if present and creates it again. Each insert stamps UPD with
		/// the server's current time and returns the new identity ID through SCOPE_IDENTITY(), so
		/// callers pass no ID.
		/// </summary>
		private void AlteraStoredPrecedures()
		{
			Execute.Sql(@"
				IF EXISTS (SELECT name FROM sysobjects
				WHERE name = 'corLicenca_Insert' AND type = 'P')
				DROP PROCEDURE corLicenca_Insert

				GO

				CREATE PROCEDURE [dbo].[corLicenca_Insert] @deleted int,@Nome nvarchar(50),@PC bigint,@SYSID nvarchar(50),@USR bigint
				AS

				BEGIN
				INSERT INTO corLicenca ( deleted,Nome,PC,SYSID,UPD,USR)
				 VALUES ( @deleted,@Nome,@PC,@SYSID, GetDate() ,@USR) 
				SELECT SCOPE_IDENTITY()
				END

				GO

				IF EXISTS (SELECT name FROM sysobjects
				WHERE name = 'corLicencaChave_Insert' AND type = 'P')
				DROP PROCEDURE corLicencaChave_Insert

				GO

				CREATE PROCEDURE [dbo].[corLicencaChave_Insert] @Activacao nvarchar(50),@Actualizacao nvarchar(50),@deleted int,@PC bigint,@USR bigint,@Utilizacao nvarchar(50)
				AS

				BEGIN
				INSERT INTO corLicencaChave ( Activacao,Actualizacao,deleted,PC,UPD,USR,Utilizacao)
				 VALUES ( @Activacao,@Actualizacao,@deleted,@PC, GetDate() ,@USR,@Utilizacao) 
				SELECT SCOPE_IDENTITY()
				END
			");			
		}
	}
}
