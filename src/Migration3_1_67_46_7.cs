/*
 * Gives every tblInformacaoPortal row a location key and then forbids nulls in that column; also
 * adds an optional Identificador column to corPostoDadosExtra and corPostoHardwareExtra where it
 * is missing.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(177)]
	public class Migration3_1_67_46_7 : Sige3Migration
	{
		public override void Up()
		{

			if (Schema.Table("tblInformacaoPortal").Column("refPortalChaveLocalizacao").Exists())
			{
				// Rows other than 4 become 5, including nulls, which the <> 4 test alone would
				// skip. This update must run before the NOT NULL change, which would fail on any
				// remaining null.
				Execute.Sql(@"
					UPDATE tblInformacaoPortal SET refPortalChaveLocalizacao = 5 
					WHERE refPortalChaveLocalizacao <> 4 OR refPortalChaveLocalizacao is null
				");
				Alter.Table("tblInformacaoPortal").AlterColumn("refPortalChaveLocalizacao").AsInt64().NotNullable();
			}
			// This runs whether or not the key column exists.
			Alter.Table("tblInformacaoPortal").AlterColumn("Titulo").AsString(255).Nullable();
			
			
			if (!Schema.Table("corPostoDadosExtra").Column("Identificador").Exists())
			{
				Create.Column("Identificador").OnTable("corPostoDadosExtra").AsString(50).Nullable();
			}

			if (!Schema.Table("corPostoHardwareExtra").Column("Identificador").Exists())
			{
				Create.Column("Identificador").OnTable("corPostoHardwareExtra").AsString(50).Nullable();
			}

		
			UpVersion("1.67", "46");
		}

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
