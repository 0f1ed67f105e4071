/*
 * Migration 146 only records version 1.67.37 through UpVersion, and both of its script properties
 * return empty strings.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(146)]
    public class Migration3_1_67_37_1 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.67", "37");
        }

        public override void Down()
        {
            // Down passes DeleteVersion the same 1.67.37 pair that Up records.
            DeleteVersion("1.67", "37");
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
