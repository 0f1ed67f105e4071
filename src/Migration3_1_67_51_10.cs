/*
 * Changes tblLogRGPD.Vista to a nullable string of length 500 as migration 213, then calls
 * UpVersion with 1.67 and 51, the same pair the other migrations in this group use.
 */
namespace MigrationRunner.Migrations
{
    using System;
    using FluentMigrator;
    using Newtonsoft.Json;
    using NLog;


    [Migration(213)]
    public class Migration3_1_67_51_10 : Sige3Migration
    {
        public override void Up()
        {
            Alter.Table("tblLogRGPD").AlterColumn("Vista").AsString(500).Nullable();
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
