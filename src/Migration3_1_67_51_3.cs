/*
 * Adds a nullable integer column Perfil to tblCartao as migration 206, then calls UpVersion.
 */
namespace MigrationRunner.Migrations
{
    using System;
    using FluentMigrator;
    using Newtonsoft.Json;
    using NLog;


    [Migration(206)]
    public class Migration3_1_67_51_3 : Sige3Migration
    {
        public override void Up()
        {
            // Creation is skipped when Perfil already exists, so Up can run again without a
            // duplicate-column error.
            if (!Schema.Table("tblCartao").Column("Perfil").Exists())
                Create.Column("Perfil").OnTable("tblCartao").AsInt32().Nullable();

            UpVersion("1.67", "51");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "51");
        }

        public override string ScriptSimples
        {
            get { return @""; }
        }

        public override string ScriptMulti
        {
            get { return @""; }
        }
    }
}
