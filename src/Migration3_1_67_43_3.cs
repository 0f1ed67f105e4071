using FluentMigrator;
using System;
using System.Linq;
using System.Net.NetworkInformation;
using NLog;

namespace MigrationRunner.Migrations
{
	/// <summary>
	/// Corre o Script 1.67.43.sql
	/// 
	/// Alterações:
    ///     Altera todas as Stored Procedures tblUtilizadorHistoricoProcesso_Insert
	///		
	/// Branch: Main
	//  Data: 2017-12-21
	/// Version iSE: 1.67
	/// Revisão: 43
	/// </summary>
	[Migration(162)]
    public class Migration3_1_67_43_3 : Sige3Migration
    {
		/// <summary>
		/// Exactly one of the two procedure bodies is applied, picked by whether the database is
		/// multi-establishment.
		/// </summary>
		public override void Up()
        {
            if (!DBMetadata.IsMultiEstabelecimento())
            {
                AlteraStoredProceduresSimples();
            }

            if (DBMetadata.IsMultiEstabelecimento())
            {
                AlteraStoredProceduresMulti();
            }

            UpVersion("1.67", "43");			
		}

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
		/// Multi version builds ID as the establishment Numero plus the current identity times 100,
		/// so IDs from different establishments differ in the last two digits. Example: Numero 3
		/// and current identity 57 give 5703.
		/// </summary>
		private void AlteraStoredProceduresMulti()
		{
			// TABLOCKX serialises inserts so two callers cannot read the same last identity value;
			// an identity never used yet counts as 0, as IDENT_CURRENT gives the seed twice. The
			// Numero lookup matches this server's machine name case-insensitively; with no match
			// @soma is NULL and so is the ID.
			Execute.Sql(@"
				ALTER PROCEDURE [dbo].[tblUtilizadorHistoricoProcesso_Insert] @Data datetime,@deleted int,@PC bigint,@Processo bigint,@refUtilizador bigint,@USR bigint
				AS

				BEGIN
				declare @x Table (ID bigint);
				declare @soma bigint;
				set @soma = (SELECT Numero FROM tblEstablecimento where upper(tblEstablecimento.ServerName) = upper(cast(serverproperty('machinename') as nvarchar(100))))
				INSERT INTO tblUtilizadorHistoricoProcesso WITH(TABLOCKX) (Data,deleted,ID,PC,Processo,refUtilizador,UPD,USR)
				OUTPUT inserted.ID INTO @x VALUES (@Data,@deleted,@soma + ISNULL((SELECT CAST(last_value AS bigint) FROM sys.identity_columns WHERE object_id = OBJECT_ID('tblUtilizadorHistoricoProcesso')), 0) * 100,@PC,@Processo,@refUtilizador, GetDate() ,@USR)
				select top 1 ID from @x
				END
			");			
        }

        /// <summary>
        /// Single-establishment version lets the identity column assign ID and returns it with
        /// SCOPE_IDENTITY.
        /// </summary>
        private void AlteraStoredProceduresSimples()
        {
			Execute.Sql(@"
				ALTER PROCEDURE [dbo].[tblUtilizadorHistoricoProcesso_Insert] @Data datetime,@deleted int,@PC bigint,@Processo bigint,@refUtilizador bigint,@USR bigint
				AS

				BEGIN
				INSERT INTO tblUtilizadorHistoricoProcesso ( Data,deleted,PC,Processo,refUtilizador,UPD,USR)
				VALUES ( @Data,@deleted,@PC,@Processo,@refUtilizador, GetDate() ,@USR)
				SELECT SCOPE_IDENTITY()
				END
			");
        }
	}
}
