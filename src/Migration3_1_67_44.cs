using FluentMigrator;
using System;
using System.Net.NetworkInformation;
using NLog;

namespace MigrationRunner.Migrations
{
	/// <summary>
	/// Corre o Script 1.67.44.sql
	/// 
	/// Alterações:
    ///     Adição da Coluna refEscalao à tabela corOperadorAlerta
	///		
	/// Branch: Main
	//  Data: 2018-01-04
	/// Version iSE: 1.67
	/// Revisão: 44
	/// </summary>
	[Migration(167)]
    public class Migration3_1_67_44 : Sige3Migration
	{
		/// <summary>
		/// The column is added only if absent, so a rerun leaves an existing refEscalao and its
		/// data unchanged.
		/// </summary>
		public override void Up()
        {
            if (!Schema.Table("corOperadorAlerta").Column("refEscalao").Exists())
                Alter.Table("corOperadorAlerta").AddColumn("refEscalao").AsInt64().Nullable();

            UpVersion("1.67", "44");			
		}

		/// <summary>
		/// Down only removes the version record and leaves the column in place.
		/// </summary>
		public override void Down()
		{
			DeleteVersion("1.67", "44");
		}

		public override string ScriptSimples
		{
			get { return "From 1.67.43 to 1.67.44.sql"; }
		}

		public override string ScriptMulti
		{
			get { return "ScriptMultiEntidade 1.67.43 to 1.67.44.sql"; }
		}		
	}
}
