/*
 * Adds nullable ZKTecoSN (13 characters) and ZKTecoID (64-bit) columns to bioTerminal, and a
 * nullable ZKTecoID to tblEstablecimento, tblAcessoLocal, tblAcessoPonto and tblCustomUtilizador.
 * It also drops ZKTecoID from tblUtilizadorGrupo. Each change is guarded by an existence check, so
 * rerunning Up on a database already in this shape makes no schema change.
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
    ///     Adiciona a coluna "ZKTecoSN" à tabela "bioTerminal"
    ///     Adiciona a coluna "ZKTecoID" às tabelas "bioTerminal", "tblEstablecimento", "tblAcessoLocal", "tblAcessoPonto", "tblCustomUtilizador"
    ///     Remove a coluna "ZKTecoID" da tabelA "tblUtilizadorGrupo"
	///		
	/// Branch: Main
	//  Data: 2017-12-21
	/// Version iSE: 1.67
	/// Revisão: 43
	/// </summary>
	[Migration(161)]
    public class Migration3_1_67_43_2 : Sige3Migration
	{
		public override void Up()
        {
            // Nullable, so existing rows take NULL and no default value is needed.
            if (!Schema.Table("bioTerminal").Column("ZKTecoSN").Exists())
                Create.Column("ZKTecoSN").OnTable("bioTerminal").AsString(13).Nullable();

            if (!Schema.Table("bioTerminal").Column("ZKTecoID").Exists())
                Create.Column("ZKTecoID").OnTable("bioTerminal").AsInt64().Nullable();

            if (!Schema.Table("tblEstablecimento").Column("ZKTecoID").Exists())
                Create.Column("ZKTecoID").OnTable("tblEstablecimento").AsInt64().Nullable();

            if (!Schema.Table("tblAcessoLocal").Column("ZKTecoID").Exists())
                Create.Column("ZKTecoID").OnTable("tblAcessoLocal").AsInt64().Nullable();

            if (!Schema.Table("tblAcessoPonto").Column("ZKTecoID").Exists())
                Create.Column("ZKTecoID").OnTable("tblAcessoPonto").AsInt64().Nullable();

            if (!Schema.Table("tblCustomUtilizador").Column("ZKTecoID").Exists())
                Create.Column("ZKTecoID").OnTable("tblCustomUtilizador").AsInt64().Nullable();

            // Any values stored in tblUtilizadorGrupo.ZKTecoID are lost here, and Down does not
            // bring the column back.
            if (Schema.Table("tblUtilizadorGrupo").Column("ZKTecoID").Exists())
                Delete.Column("ZKTecoID").FromTable("tblUtilizadorGrupo");

            UpVersion("1.67", "43");			
		}

		public override void Down()
		{
			DeleteVersion("1.67", "43");
		}

		/// <summary>
		/// Both script names are empty, so this step has no script file name to report.
		/// </summary>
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
