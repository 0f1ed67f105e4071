/*
 * Migration 92 records version 1.67 build 3 in Up and deletes that same pair in Down. Both script
 * properties name the 1.67.2 to 1.67.3 script files.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(92)]
    public class Migration3_1_67_3 : Sige3Migration
    {

        public override void Up()
        {
            this.UpVersion("1.67", "3");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "3");
        }

        public override string ScriptSimples
        {
            get { return "From 1.67.2 to 1.67.3.sql"; }
        }

        public override string ScriptMulti
        {
            get { return "ScriptMultiEntidade 1.67.2 to 1.67.3.sql"; }
        }
    }
}
