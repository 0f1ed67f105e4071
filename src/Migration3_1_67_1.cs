/*
 * Creates corLicencaHardware with a HardwareTipo integer and a Chave string of up to 50 characters
 * when the table is absent, then records version 1.67.1 as migration 90. Down removes only the
 * version record.
 */
using FluentMigrator;
using System;

namespace MigrationRunner.Migrations
{
    [  Migration(90)]
    public class Migration3_1_67_1 : Sige3Migration
    {
        public override void Up()
        {
            // The check lets a database that already holds the table pass through Up without a
            // duplicate-create error.
            if (!Schema.Table("corLicencaHardware").Exists())
            {
                Create.Table("corLicencaHardware")
                    .WithStandartColuns()
                    .WithColumn("HardwareTipo")
                        .AsInt32().Nullable()
                    .WithColumn("Chave")
                        .AsString(50).Nullable();
            }

            UpVersion("1.67", "1");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "1");
        }

        public override string ScriptSimples
        {
            get
            {
                return "From 1.67.0 to 1.67.1.sql";
            }
        }

        public override string ScriptMulti
        {
            get
            {
                return "ScriptMultiEntidade 1.67.0 to 1.67.1.sql";
            }
        }
    }
}
