/*
 * Rebuilds dbo.corEscolaExtensions with a new clustered primary key on ID, keeping its rows and
 * their ID values, as migration 207. The rebuild runs only when
 * DBMetadata.IsMultiEstabelecimento() is true and tblInformacaoPortal has an AutoID column.
 * Otherwise, only the UpVersion call runs.
 */
namespace MigrationRunner.Migrations
{
    using FluentMigrator;
    using Newtonsoft.Json;
    using NLog;


    [Migration(207)]
    public class Migration3_1_67_51_4 : Sige3Migration
    {
        public override void Up()
        {
            if(DBMetadata.IsMultiEstabelecimento() && Schema.Table("tblInformacaoPortal").Column("AutoID").Exists())
            {
                // The first transaction only sets session options. default_deleted is dropped
                // before the temp table re-creates it, because constraint names must be unique
                // within a schema. IDENTITY_INSERT lets the copy keep the old ID values. The
                // INSERT sits inside EXEC so it runs only when the source has rows, and TABLOCKX
                // holds the source table exclusively during the copy. After the drop, sp_rename
                // gives the new table the old name before the primary key is added.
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
					ALTER TABLE dbo.corEscolaExtensions
						DROP CONSTRAINT default_deleted
					GO
					CREATE TABLE dbo.Tmp_corEscolaExtensions
						(
						ID bigint NOT NULL IDENTITY (1, 1),
						Latitude float(53) NULL,
						Longitude float(53) NULL,
						refEscola bigint NULL,
						PC bigint NULL,
						USR bigint NULL,
						UPD datetime NULL,
						deleted int NOT NULL
						)  ON [PRIMARY]
					GO
					ALTER TABLE dbo.Tmp_corEscolaExtensions SET (LOCK_ESCALATION = TABLE)
					GO
					ALTER TABLE dbo.Tmp_corEscolaExtensions ADD CONSTRAINT
						default_deleted DEFAULT ((0)) FOR deleted
					GO
					SET IDENTITY_INSERT dbo.Tmp_corEscolaExtensions ON
					GO
					IF EXISTS(SELECT * FROM dbo.corEscolaExtensions)
						 EXEC('INSERT INTO dbo.Tmp_corEscolaExtensions (ID, Latitude, Longitude, refEscola, PC, USR, UPD, deleted)
							SELECT ID, Latitude, Longitude, refEscola, PC, USR, UPD, deleted FROM dbo.corEscolaExtensions WITH (HOLDLOCK TABLOCKX)')
					GO
					SET IDENTITY_INSERT dbo.Tmp_corEscolaExtensions OFF
					GO
					DROP TABLE dbo.corEscolaExtensions
					GO
					EXECUTE sp_rename N'dbo.Tmp_corEscolaExtensions', N'corEscolaExtensions', 'OBJECT' 
					GO
					ALTER TABLE dbo.corEscolaExtensions ADD CONSTRAINT
						PK_corEscolaExtensions PRIMARY KEY CLUSTERED 
						(
						ID
						) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]

					GO
					COMMIT
				");
            }

            UpVersion("1.67", "51");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "51");
        }

        public override string ScriptSimples
        {
            get { return @""; }
        }

        public override string ScriptMulti
        {
            get { return @""; }
        }
    }
}
