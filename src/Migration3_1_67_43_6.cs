/*
 * Resets tblNumerario to a fixed list of coins, notes and other payment forms used when closing
 * the cash register. When the AutoID column is still present, it first rebuilds the table without
 * it. Up deletes every row before anything else, inserts the new rows through the fluent API and
 * then records the version step.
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
    ///     Insere os valores na tblNumerario que vão ser usados no fecho de caixa, em função das tabelas tblNumerarioDimensoes, tblNumerarioTipos e tblNumerarioValor
    ///     Altera a tabela tblNumerario
    ///     Altera o campo FechoCaixaNumerarioTipo para int        
	///		
	/// Branch: Main
	//  Data: 2017-12-21
	/// Version iSE: 1.67
	/// Revisão: 43
	/// </summary>
	[Migration(165)]
    public class Migration3_1_67_43_6 : Sige3Migration
	{
		public override void Up()
        {
            // Runs before the optional rebuild, so the rebuild copies an empty table. After a
            // rebuild the identity starts at 1, and the eighteen rows below get IDs 1 to 18. If
            // AutoID is already gone, DELETE does not reset the identity counter, and new IDs
            // continue after the highest value already reached.
            Delete.FromTable("tblNumerario").AllRows();

            if (Schema.Table("tblNumerario").Column("AutoID").Exists())
                RemoveAutoIDNumerario();

            // moedas
            Insert.IntoTable("tblNumerario").Row(new { Valor = "0.01", ValorNumerico = 0.01, Tipo=0, FechoCaixaNumerarioTipo=0 });
            // ID is left to the identity column.
            Insert.IntoTable("tblNumerario").Row(new { Valor = "0.02", ValorNumerico = 0.02, Tipo = 0, FechoCaixaNumerarioTipo = 0 });
            // Tipo 0 marks coins. Valor holds the label as text with its trailing zeros, such as
            // "0.10", while ValorNumerico carries the amount as a number.
            Insert.IntoTable("tblNumerario").Row(new { Valor = "0.05", ValorNumerico = 0.05, Tipo = 0, FechoCaixaNumerarioTipo = 0 });
            Insert.IntoTable("tblNumerario").Row(new { Valor = "0.10", ValorNumerico = 0.10, Tipo = 0, FechoCaixaNumerarioTipo = 0 });
            Insert.IntoTable("tblNumerario").Row(new { Valor = "0.20", ValorNumerico = 0.20, Tipo = 0, FechoCaixaNumerarioTipo = 0 });
            Insert.IntoTable("tblNumerario").Row(new { Valor = "0.50", ValorNumerico = 0.50, Tipo = 0, FechoCaixaNumerarioTipo = 0 });
            Insert.IntoTable("tblNumerario").Row(new { Valor = "1", ValorNumerico = 1, Tipo = 0, FechoCaixaNumerarioTipo = 0 });
            Insert.IntoTable("tblNumerario").Row(new { Valor = "2", ValorNumerico = 2, Tipo = 0, FechoCaixaNumerarioTipo = 0 });

            // notas
            Insert.IntoTable("tblNumerario").Row(new { Valor = "5", ValorNumerico = 5, Tipo = 1, FechoCaixaNumerarioTipo = 0 });
            // Tipo 1 rows are notes from 5 to 500; every coin and note row uses
            // FechoCaixaNumerarioTipo 0.
            Insert.IntoTable("tblNumerario").Row(new { Valor = "10", ValorNumerico = 10, Tipo = 1, FechoCaixaNumerarioTipo = 0 });
            Insert.IntoTable("tblNumerario").Row(new { Valor = "20", ValorNumerico = 20, Tipo = 1, FechoCaixaNumerarioTipo = 0 });
            Insert.IntoTable("tblNumerario").Row(new { Valor = "50", ValorNumerico = 50, Tipo = 1, FechoCaixaNumerarioTipo = 0 });
            Insert.IntoTable("tblNumerario").Row(new { Valor = "100", ValorNumerico = 100, Tipo = 1, FechoCaixaNumerarioTipo = 0 });
            Insert.IntoTable("tblNumerario").Row(new { Valor = "200", ValorNumerico = 200, Tipo = 1, FechoCaixaNumerarioTipo = 0 });
            Insert.IntoTable("tblNumerario").Row(new { Valor = "500", ValorNumerico = 500, Tipo = 1, FechoCaixaNumerarioTipo = 0 });

            // outras formas
            Insert.IntoTable("tblNumerario").Row(new { Valor = "MB", ValorNumerico = 0, Tipo = 2, FechoCaixaNumerarioTipo = 1 });
            // Non-cash forms use Tipo 2 with ValorNumerico 0. Each has its own
            // FechoCaixaNumerarioTipo: 1 for MB, 2 for Cheques and 3 for Senhas.
            Insert.IntoTable("tblNumerario").Row(new { Valor = "Cheques", ValorNumerico = 0, Tipo = 2, FechoCaixaNumerarioTipo = 2 });
            Insert.IntoTable("tblNumerario").Row(new { Valor = "Senhas", ValorNumerico = 0, Tipo = 2, FechoCaixaNumerarioTipo = 3 });

            UpVersion("1.67", "43");			
		}

		/// <summary>
		/// The reseeded rows and any rebuilt table stay as they are; only the version entry is
		/// removed.
		/// </summary>
		public override void Down()
		{
			DeleteVersion("1.67", "43");
		}

		public override string ScriptSimples
		{
			get { return ""; }
		}

		public override string ScriptMulti
		{
			get { return ""; }
		}

        /// <summary>
        /// Same rebuild pattern as the licence tables. Tmp_tblNumerario has an identity ID, a money
        /// ValorNumerico and an int FechoCaixaNumerarioTipo. It takes over any rows with their IDs
        /// under IDENTITY_INSERT, replaces tblNumerario by rename, and then gets the clustered
        /// primary key on ID.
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
