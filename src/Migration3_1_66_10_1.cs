/*
 * Migration 56 changes no schema; despite the class name it passes the pair ("1.66", "10") to
 * UpVersion and DeleteVersion, and both script properties return empty strings.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(56)]
    public class Migration3_1_66_10_1 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.66", "10");
        }
        public override void Down()
        {
            DeleteVersion("1.66", "10");
        }
        public override string ScriptSimples { get { return "";} }
        public override string ScriptMulti { get { return ""; } }
    }
}
