/*
 * Adds two nullable columns to tblutilizadoranolectivo: DataSituacao as a date-time and Situacao
 * as text of up to 50 characters.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(182)]
	public class Migration3_1_67_47_4 : Sige3Migration
	{
		public override void Up()
		{
			// Each column is checked separately, so a table that already has one of them still
			// gets the other.
			if (!Schema.Table("tblutilizadoranolectivo").Column("DataSituacao").Exists()) Alter.Table("tblutilizadoranolectivo").AddColumn("DataSituacao").AsDateTime().Nullable();
			if (!Schema.Table("tblutilizadoranolectivo").Column("Situacao").Exists()) Alter.Table("tblutilizadoranolectivo").AddColumn("Situacao").AsString(50).Nullable();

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
