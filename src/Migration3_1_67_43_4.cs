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
    ///     Adiciona a coluna "ZKTecoID" à tabela "tblCustomUtilizador"
    ///     Remove a coluna "ZKTecoID" da tabelA "tblUtilizadorGrupo"
	///		
	/// Branch: Main
	//  Data: 2017-12-21
	/// Version iSE: 1.67
	/// Revisão: 43
	/// </summary>
	[Migration(163)]
    public class Migration3_1_67_43_4 : Sige3Migration
	{
		/// <summary>
		/// Applies only the tblCustomUtilizador and tblUtilizadorGrupo column changes, with the
		/// same existence checks so it is harmless if an earlier step already made them.
		/// </summary>
		public override void Up()
        {
            if (!Schema.Table("tblCustomUtilizador").Column("ZKTecoID").Exists())
                Create.Column("ZKTecoID").OnTable("tblCustomUtilizador").AsInt64().Nullable();

            if (Schema.Table("tblUtilizadorGrupo").Column("ZKTecoID").Exists())
                Delete.Column("ZKTecoID").FromTable("tblUtilizadorGrupo");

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
	}
}
