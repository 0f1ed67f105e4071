/*
 * Migration 57 changes no schema: Up calls UpVersion("1.66", "11"), Down calls DeleteVersion with
 * the same pair, and the script properties name the 1.66.10 to 1.66.11 files.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(57)]
    public class Migration3_1_66_11 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.66", "11");
        }
        public override void Down()
        {
            DeleteVersion("1.66", "11");
        }
        public override string ScriptSimples { get { return "From 1.66.10 to 1.66.11.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.66.10 to 1.66.11.sql"; } }
    }
}
