/*
 * Rebuilds tblNumerario without its AutoID column on databases that still have it, then calls
 * UpVersion with 1.67 and 45. The rebuild copies every row into a new table whose columns leave
 * out AutoID and keeps the existing ID values. It then swaps the new table in under the old name
 * and puts back the clustered primary key on ID. Down only calls DeleteVersion with the same pair
 * and leaves the rebuilt table in place.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(168)]
	public class Migration3_1_67_45 : Sige3Migration
	{
		public override void Up()
		{
			// Checking for AutoID first means the rebuild runs only once; where the column is
			// already gone, Up only makes the version call.
			if (Schema.Table("tblNumerario").Column("AutoID").Exists())
				RemoveAutoIDNumerario();

			UpVersion("1.67", "45");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "45");
		}

		public override String ScriptSimples { get { return "From 1.67.44 to 1.67.45.sql"; } }

		public override String ScriptMulti { get { return "ScriptMultiEntidade 1.67.44 to 1.67.45.sql"; } }

		/// <summary>
		/// The order matters. IDENTITY_INSERT is on during the copy so ID values are kept. The old
		/// table is dropped before sp_rename gives the copy its name. PK_tblNumerario is added
		/// last, because a constraint with that name can exist only after the old table is gone.
		/// </summary>
		private void RemoveAutoIDNumerario()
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
				CREATE TABLE dbo.Tmp_tblNumerario
					(
					ID bigint NOT NULL IDENTITY (1, 1),
					deleted int NULL,
					UPD datetime NULL,
					USR bigint NULL,
					PC bigint NULL,
					Valor nvarchar(50) NULL,
					ValorNumerico money NULL,
					Tipo int NULL,
					FechoCaixaNumerarioTipo int NULL
					)  ON [PRIMARY]
				GO
				ALTER TABLE dbo.Tmp_tblNumerario SET (LOCK_ESCALATION = TABLE)
				GO
				SET IDENTITY_INSERT dbo.Tmp_tblNumerario ON
				GO
				IF EXISTS(SELECT * FROM dbo.tblNumerario)
					 EXEC('INSERT INTO dbo.Tmp_tblNumerario (ID, deleted, UPD, USR, PC, Valor, ValorNumerico, Tipo, FechoCaixaNumerarioTipo)
						SELECT ID, deleted, UPD, USR, PC, Valor, ValorNumerico, Tipo, FechoCaixaNumerarioTipo FROM dbo.tblNumerario WITH (HOLDLOCK TABLOCKX)')
				GO
				SET IDENTITY_INSERT dbo.Tmp_tblNumerario OFF
				GO
				DROP TABLE dbo.tblNumerario
				GO
				EXECUTE sp_rename N'dbo.Tmp_tblNumerario', N'tblNumerario', 'OBJECT' 
				GO
				ALTER TABLE dbo.tblNumerario ADD CONSTRAINT
					PK_tblNumerario PRIMARY KEY CLUSTERED 
					(
					ID
					) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]

				GO
				COMMIT
			");
		}
	}
}
