/*
 * Migration 36 changes no schema: Up calls UpVersion("1.65", "4"), Down calls DeleteVersion with
 * the same pair, and the script properties name the 1.65.3 to 1.65.4 files.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(36)]
    public class Migration3_1_65_4 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.65", "4");
        }
        public override void Down()
        {
            DeleteVersion("1.65", "4");
        }
        public override string ScriptSimples { get { return "From 1.65.3 to 1.65.4.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.65.3 to 1.65.4.sql"; } }
    }
}
