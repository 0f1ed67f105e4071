/*
 * Prepares tblConsumosEnviados in three steps and then calls UpVersion for 1.67 step 52. First,
 * NULL DatabaseName values in tblEntidade become empty strings. Second, on multi-establishment
 * databases the table is rebuilt without AutoID and its insert procedure is redefined to match.
 * Third, an index on deleted and refRefeicaoHistorico is created if it is missing.
 */
using System;
using System.Linq;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(236)]
	public class Migration3_1_67_52_6 : Sige3Migration
	{
		public override void Up()
		{
			Execute.Sql("update tblEntidade set DatabaseName = '' where DatabaseName is null");

			// The rebuilt table has no AutoID column, so this check lets the rebuild run only
			// once; later runs skip the whole block.
			if (DBMetadata.IsMultiEstabelecimento() && Schema.Table("tblConsumosEnviados").Column("AutoID").Exists())
			{
				// The script builds a copy of the table, moves rows across with IDENTITY_INSERT so
				// they keep their ID values, drops the old table, renames the copy and restores
				// the clustered primary key. HOLDLOCK TABLOCKX keeps the old table exclusively
				// locked while rows are copied.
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
					CREATE TABLE dbo.Tmp_tblConsumosEnviados
						(
						ID bigint NOT NULL IDENTITY (1, 1),
						deleted int NOT NULL,
						USR bigint NULL,
						PC bigint NULL,
						UPD datetime NULL,
						refRefeicaoHistorico bigint NULL,
						Data datetime NULL
						)  ON [PRIMARY]
					GO
					ALTER TABLE dbo.Tmp_tblConsumosEnviados SET (LOCK_ESCALATION = TABLE)
					GO
					SET IDENTITY_INSERT dbo.Tmp_tblConsumosEnviados ON
					GO
					IF EXISTS(SELECT * FROM dbo.tblConsumosEnviados)
							EXEC('INSERT INTO dbo.Tmp_tblConsumosEnviados (ID, deleted, USR, PC, UPD, refRefeicaoHistorico, Data)
							SELECT ID, deleted, USR, PC, UPD, refRefeicaoHistorico, Data FROM dbo.tblConsumosEnviados WITH (HOLDLOCK TABLOCKX)')
					GO
					SET IDENTITY_INSERT dbo.Tmp_tblConsumosEnviados OFF
					GO
					DROP TABLE dbo.tblConsumosEnviados
					GO
					EXECUTE sp_rename N'dbo.Tmp_tblConsumosEnviados', N'tblConsumosEnviados', 'OBJECT' 
					GO
					ALTER TABLE dbo.tblConsumosEnviados ADD CONSTRAINT
						PK_tblConsumosEnviados PRIMARY KEY CLUSTERED 
						(
						ID
						) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]

					GO
					COMMIT
					");

				// The procedure must list only the rebuilt columns. It stamps UPD with GetDate and
				// returns the new ID through SCOPE_IDENTITY.
				Execute.Sql(@"
					ALTER PROCEDURE [dbo].[tblConsumosEnviados_Insert] @Data datetime,@deleted int,@PC bigint,@refRefeicaoHistorico bigint,@USR bigint
					AS

					BEGIN
					INSERT INTO tblConsumosEnviados ( Data,deleted,PC,refRefeicaoHistorico,UPD,USR)
					 VALUES ( @Data,@deleted,@PC,@refRefeicaoHistorico, GetDate() ,@USR) 
					SELECT SCOPE_IDENTITY()
					END
					");
			}

			// This runs on every database type and after any rebuild, so the index is built on the
			// final table.
			if (!Schema.Table("tblConsumosEnviados").Index("tblConsumosEnviados_refRefeicaoHistorico").Exists())
			{
				Execute.Sql(@"
					CREATE NONCLUSTERED INDEX [tblConsumosEnviados_refRefeicaoHistorico] ON [dbo].[tblConsumosEnviados]
					(
						[deleted] ASC,
						[refRefeicaoHistorico] ASC
					)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)
					");
			}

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
