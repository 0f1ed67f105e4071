/*
 * Migration 142 only records version 1.67.35 through UpVersion, with no schema or data change, and
 * names no script files.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(142)]
    public class Migration3_1_67_35_3 : Sige3Migration
    {
        public override void Up()
        {
            // Migrations 139, 140 and 141 pass this same 1.67.35 pair to UpVersion.
            UpVersion("1.67", "35");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "35");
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
