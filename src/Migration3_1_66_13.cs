/*
 * Migration 59 changes no schema: Up calls UpVersion("1.66", "13"), Down calls DeleteVersion with
 * the same pair, and the script properties name the 1.66.12 to 1.66.13 files.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(59)]
    public class Migration3_1_66_13 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.66", "13");
        }
        public override void Down()
        {
            DeleteVersion("1.66", "13");
        }
        public override string ScriptSimples { get { return "From 1.66.12 to 1.66.13.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.66.12 to 1.66.13.sql"; } }

    }
}
