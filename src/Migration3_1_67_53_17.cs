using System;
using FluentMigrator;
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations
{
    [Migration(256)]
    public class Migration3_1_67_53_17 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblAmaCertificadoAssinatura").Column("CredencialID").Exists())
            {
                Alter.Table("tblAmaCertificadoAssinatura")
                    .AddColumn("CredencialID").AsString(50).Nullable();
            }
            // Each column is checked on its own, so a database holding only one of them still gets
            // the other. CredencialInfo uses a custom nvarchar(max) type, which is SQL Server
            // syntax.
            if (!Schema.Table("tblAmaCertificadoAssinatura").Column("CredencialInfo").Exists())
            {
                Alter.Table("tblAmaCertificadoAssinatura")
                    .AddColumn("CredencialInfo").AsCustom("nvarchar(max)").Nullable();
            }
            
            UpVersion("1.67", "53");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "53");
        }

        public override string ScriptSimples => string.Empty;

        public override string ScriptMulti => string.Empty;
    }
}
