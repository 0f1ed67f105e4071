/*
 * Migration 93 records version 1.67 build 4 in Up and deletes that same pair in Down. Both script
 * properties return file names for the 1.67.3 to 1.67.4 step.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(93)]
    public class Migration3_1_67_4 : Sige3Migration
    {
        public override void Up()
        {
            this.UpVersion("1.67", "4");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "4");
        }

        public override string ScriptSimples
        {
            get { return "From 1.67.3 to 1.67.4.sql"; }
        }

        public override string ScriptMulti
        {
            get { return "ScriptMultiEntidade 1.67.3 to 1.67.4.sql"; }
        }
    }
}
