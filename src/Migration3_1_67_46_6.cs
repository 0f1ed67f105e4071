/*
 * Reshapes tblInformacaoPortal and moves the rows of tblPortalInformacao into it. On a
 * multi-establishment database whose tblInformacaoPortal still has an AutoID column, Up first
 * rebuilds the table without AutoID, making ID the identity and the primary key. Then, if
 * refPortalChaveLocalizacao is missing, it adds that column, drops Tamanho and LocalTipo, and
 * widens Titulo. A single script then tags the existing rows, copies the old table's rows across,
 * empties the old table and switches off two secAction entries.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(176)]
	public class Migration3_1_67_46_6 : Sige3Migration
	{
		public override void Up()
		{
			// The rebuild copies ID values under IDENTITY_INSERT, so existing IDs are kept and
			// later inserts continue numbering above the highest copied ID; AutoID values are not
			// carried over.
			if (DBMetadata.IsMultiEstabelecimento() && Schema.Table("tblInformacaoPortal").Column("AutoID").Exists())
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
				CREATE TABLE dbo.Tmp_tblInformacaoPortal
					(
					deleted int NULL,
					UPD datetime NULL,
					USR bigint NULL,
					PC bigint NULL,
					Ordem int NULL,
					Tamanho int NULL,
					IsImagem bit NULL,
					Titulo nvarchar(30) NULL,
					Conteudo text NULL,
					DataInicio datetime NULL,
					DataFim datetime NULL,
					TemValidade bit NULL,
					LocalTipo int NULL,
					refImagem bigint NULL,
					ID bigint NOT NULL IDENTITY (1, 1)
					)  ON [PRIMARY]
					 TEXTIMAGE_ON [PRIMARY]
				GO
				ALTER TABLE dbo.Tmp_tblInformacaoPortal SET (LOCK_ESCALATION = TABLE)
				GO
				SET IDENTITY_INSERT dbo.Tmp_tblInformacaoPortal ON
				GO
				IF EXISTS(SELECT * FROM dbo.tblInformacaoPortal)
					 EXEC('INSERT INTO dbo.Tmp_tblInformacaoPortal (deleted, UPD, USR, PC, Ordem, Tamanho, IsImagem, Titulo, Conteudo, DataInicio, DataFim, TemValidade, LocalTipo, refImagem, ID)
						SELECT deleted, UPD, USR, PC, Ordem, Tamanho, IsImagem, Titulo, Conteudo, DataInicio, DataFim, TemValidade, LocalTipo, refImagem, ID FROM dbo.tblInformacaoPortal WITH (HOLDLOCK TABLOCKX)')
				GO
				SET IDENTITY_INSERT dbo.Tmp_tblInformacaoPortal OFF
				GO
				DROP TABLE dbo.tblInformacaoPortal
				GO
				EXECUTE sp_rename N'dbo.Tmp_tblInformacaoPortal', N'tblInformacaoPortal', 'OBJECT' 
				GO
				ALTER TABLE dbo.tblInformacaoPortal ADD CONSTRAINT
					PK_tblInformacaoPortal PRIMARY KEY CLUSTERED 
					(
					ID
					) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]

				GO
				COMMIT
				");
			}

			if (!Schema.Table("tblInformacaoPortal").Column("refPortalChaveLocalizacao").Exists())
			{
				Create.Column("refPortalChaveLocalizacao").OnTable("tblInformacaoPortal").AsInt64().Nullable();
				Delete.Column("Tamanho").FromTable("tblInformacaoPortal");
				Delete.Column("LocalTipo").FromTable("tblInformacaoPortal");
				Alter.Table("tblInformacaoPortal").AlterColumn("Titulo").AsString(255).Nullable();

				// The UPDATE runs before the INSERT, so only rows already in tblInformacaoPortal
				// get 4, while copied rows keep their own refPortalChaveLocalizacao. TemValidade
				// inverts SemValidade: 1 gives 0, and 0 or null gives 1. IsImagem is 1 exactly
				// when refImagem is set.
				Execute.Sql(@"
					UPDATE tblInformacaoPortal SET refPortalChaveLocalizacao = 4
					
					INSERT INTO tblInformacaoPortal 
						(deleted, UPD, Titulo, Conteudo, DataInicio, DataFim, TemValidade, refImagem, refPortalChaveLocalizacao, IsImagem)

					SELECT 0, GETDATE(), Titulo, Texto, InicioApresentacao, FimApresentacao, CASE WHEN SemValidade = 1 THEN 0 ELSE 1 END AS TemValidade,
					refImagem, refPortalChaveLocalizacao, CASE WHEN refImagem is null then 0 else 1 END AS IsImagem
					FROM tblPortalInformacao

					DELETE FROM tblPortalInformacao

					update secAction set Disponivel = 0 where Name = 'InformacaoPortal' OR Name = 'NoticiasAppUnicard'
				");

			}

			UpVersion("1.67", "46");

		}

		/// <summary>
		/// Removes only the version entry; the rebuilt table, the column changes and the moved rows
		/// stay in place.
		/// </summary>
		public override void Down()
		{
			DeleteVersion("1.67", "46");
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
