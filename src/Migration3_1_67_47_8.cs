/*
 * On a multi-establishment database, rebuilds tblDocumentoCarregamentoMB so that ID becomes a
 * plain bigint primary key and a new AutoID column carries the identity. It then redefines the
 * table's insert procedure to compute each ID from the establishment number and AutoID's last
 * identity value. The rebuild keeps OperationID unique and restores the foreign key to
 * tblDocumentoMultibanco. The procedure returns the computed ID to its caller as a one-row result.
 * Down removes only the version entry, leaving the new table shape and the procedure in place.
 */
using System.Linq;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(186)]
	public class Migration3_1_67_47_8 : Sige3Migration
	{
		public override void Up()
		{

			// A missing AutoID column marks a table that has not been rebuilt yet, so a second run
			// skips both scripts.
			if (DBMetadata.IsMultiEstabelecimento() && !Schema.Table("tblDocumentoCarregamentoMB").Column("AutoID").Exists())
			{
				// The foreign key is dropped first, when present, and recreated under the same
				// name once the rebuilt table is in place. Existing rows keep their ID values but
				// not AutoID, so AutoID numbers them afresh from 1; the copy runs only when the
				// old table has rows. After copying 40 rows the last identity value is 40, so with
				// Numero 3 the procedure's next ID is 3 + 40 * 100 = 4003. The UNIQUE constraint
				// on OperationID lets SQL Server accept at most one row with a null OperationID.
				Execute.Sql(@"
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
						IF OBJECT_ID('FK_tblDocumentoCarregamentoMB_refDocumentoMultibanco_tblDocumentoMultibanco_ID', 'F') IS NOT NULL 
							ALTER TABLE dbo.tblDocumentoCarregamentoMB
								DROP CONSTRAINT FK_tblDocumentoCarregamentoMB_refDocumentoMultibanco_tblDocumentoMultibanco_ID
						GO
						ALTER TABLE dbo.tblDocumentoMultibanco SET (LOCK_ESCALATION = TABLE)
						GO
						COMMIT

						BEGIN TRANSACTION
						GO
						CREATE TABLE dbo.Tmp_tblDocumentoCarregamentoMB
							(
							ID bigint NOT NULL,
							deleted int NULL,
							UPD datetime NULL,
							PC bigint NULL,
							USR bigint NULL,
							refDocumento bigint NULL,
							OperationID nvarchar(50) NULL,
							refDocumentoMultibanco bigint NULL,
							AutoID bigint NOT NULL IDENTITY (1, 1)
							)  ON [PRIMARY]
						GO
						ALTER TABLE dbo.Tmp_tblDocumentoCarregamentoMB SET (LOCK_ESCALATION = TABLE)
						GO
						SET IDENTITY_INSERT dbo.Tmp_tblDocumentoCarregamentoMB OFF
						GO
						IF EXISTS(SELECT * FROM dbo.tblDocumentoCarregamentoMB)
							 EXEC('INSERT INTO dbo.Tmp_tblDocumentoCarregamentoMB (ID, deleted, UPD, PC, USR, refDocumento, OperationID, refDocumentoMultibanco)
								SELECT ID, deleted, UPD, PC, USR, refDocumento, OperationID, refDocumentoMultibanco FROM dbo.tblDocumentoCarregamentoMB WITH (HOLDLOCK TABLOCKX)')
						GO
						DROP TABLE dbo.tblDocumentoCarregamentoMB
						GO
						EXECUTE sp_rename N'dbo.Tmp_tblDocumentoCarregamentoMB', N'tblDocumentoCarregamentoMB', 'OBJECT' 
						GO
						ALTER TABLE dbo.tblDocumentoCarregamentoMB ADD CONSTRAINT
							PK_tblDocumentoCarregamentoMB PRIMARY KEY CLUSTERED 
							(
							ID
							) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]

						GO
						ALTER TABLE dbo.tblDocumentoCarregamentoMB ADD CONSTRAINT
							IX_tblDocumentoCarregamentoMB UNIQUE NONCLUSTERED 
							(
							OperationID
							) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]

						GO
						ALTER TABLE dbo.tblDocumentoCarregamentoMB ADD CONSTRAINT
							FK_tblDocumentoCarregamentoMB_refDocumentoMultibanco_tblDocumentoMultibanco_ID FOREIGN KEY
							(
							refDocumentoMultibanco
							) REFERENCES dbo.tblDocumentoMultibanco
							(
							ID
							) ON UPDATE  NO ACTION 
							 ON DELETE  NO ACTION 
	
						GO
						COMMIT
				");

				// The new ID is the establishment Numero plus the last identity value times 100, for
				// example Numero 3 with identity 57 gives 5703, so IDs from different establishments
				// do not collide while Numero stays below 100. An identity never used yet counts as
				// 0, since IDENT_CURRENT would give the seed both before and after the first insert.
				// If no establishment matches the server name, @soma is null and the ID is null,
				// which the NOT NULL column rejects.
				Execute.Sql(@"
						ALTER PROCEDURE [dbo].[tblDocumentoCarregamentoMB_Insert] @deleted int,@OperationID nvarchar(50),@PC bigint,@refDocumento bigint,@refDocumentoMultibanco bigint,@USR bigint
						AS

						BEGIN
						declare @x Table  (ID bigint);
						declare @soma bigint;
						set @soma = (SELECT Numero FROM tblEstablecimento where upper(tblEstablecimento.ServerName) = upper(cast(serverproperty('machinename') as nvarchar(100))))INSERT INTO tblDocumentoCarregamentoMB  WITH(TABLOCKX) ( deleted,ID,OperationID,PC,refDocumento,refDocumentoMultibanco,UPD,USR)
						 OUTPUT inserted.ID INTO @x VALUES ( @deleted,@soma + ISNULL((SELECT CAST(last_value AS bigint) FROM sys.identity_columns WHERE object_id = OBJECT_ID('tblDocumentoCarregamentoMB')), 0) * 100,@OperationID,@PC,@refDocumento,@refDocumentoMultibanco, GetDate() ,@USR) 
						 select top 1 ID from @x
						END
				");
				
			}

			UpVersion("1.67", "47");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "47");
		}

		#region Scripts
		public override string ScriptSimples
		{
			get
			{
				return "";
			}
		}

		public override string ScriptMulti
		{
			get
			{
				return "";
			}
		}

		#endregion
	}
}
