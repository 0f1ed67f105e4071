/*
 * Creates corAccessIO when it is missing and links tblAcessoTerminal to it, then calls UpVersion
 * with 1.67 and 55. The new table requires Nome and Modo, gives Identificador no explicit
 * nullability, and sets Ativa to true and Ligada to false by default.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(268)]
	public class Migration3_1_67_55_1 : Sige3Migration
	{
		public override void Up()
		{
			if (!Schema.Table("corAccessIO").Exists())
			{
				Create.Table("corAccessIO")
				 .WithStandartColuns(true)
				 .WithColumn("Nome").AsString(50).NotNullable()
				 .WithColumn("Modo").AsInt32().NotNullable()
				 .WithColumn("Identificador").AsString(100)
				 .WithColumn("Ativa").AsBoolean().WithDefaultValue(true).NotNullable()
				 .WithColumn("Ligada").AsBoolean().WithDefaultValue(false).NotNullable();
			}

			// refAccessIO is nullable so existing terminal rows meet the foreign key to
			// corAccessIO's ID. The table is created first because the key needs its target.
			if (!Schema.Table("tblAcessoTerminal").Column("refAccessIO").Exists())
			{
				Alter.Table("tblAcessoTerminal")
				 .AddColumn("refAccessIO").AsInt64().Nullable()
				 .ForeignKey("corAccessIO", "ID");
			}

			UpVersion("1.67", "55");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "55");
		}

		public override String ScriptSimples { get { return ""; } }

		public override String ScriptMulti { get { return ""; } }

	}
}
