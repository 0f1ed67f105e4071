/*
 * Migration 46 changes no schema: Up calls UpVersion("1.66", "1"), Down calls DeleteVersion with
 * the same pair, and the script properties name the 1.66.0 to 1.66.1 files.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(46)]
    public class Migration3_1_66_1 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.66", "1");
        }
        public override void Down()
        {
            DeleteVersion("1.66", "1");
        }
        public override string ScriptSimples { get { return "From 1.66.0 to 1.66.1.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.66.0 to 1.66.1.sql"; } }

    }
}
