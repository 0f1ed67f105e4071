/*
 * Creates the tblRecaptchaConfig table when it is missing and then records version 1.66.10 through
 * UpVersion. As migration 55 it runs after migrations 50 to 54. Down removes only the version
 * record, so the table stays after a rollback.
 */
using FluentMigrator;
using System;

namespace MigrationRunner.Migrations
{
    [  Migration(55)]
    public class Migration3_1_66_10 : Sige3Migration
    {
        public override void Up()
        {
            // The existence check lets Up run on a database that already has this table without
            // failing on a duplicate create.
            if (!Schema.Table("tblRecaptchaConfig").Exists())
            {
                Create.Table("tblRecaptchaConfig")
                    .WithStandartColuns(isId:true)
                    .WithColumn("SiteKey")
                        .AsString(100).Nullable()
                    .WithColumn("SecretKey")
                        .AsString(100).Nullable()
                    .WithColumn("NumeroTentativas")
                        .AsInt32().Nullable()
                    .WithColumn("Ativo")
                        .AsBoolean().Nullable();
            }

            UpVersion("1.66","10");
        }

        public override void Down()
        {
            DeleteVersion("1.66", "10");
        }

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
    }
}
