/*
 * Migration 34 changes no schema: Up calls UpVersion("1.65", "2"), Down calls DeleteVersion with
 * the same pair, and the script properties name the 1.65.1 to 1.65.2 files.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(34)]
    public class Migration3_1_65_2 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.65", "2");
        }
        public override void Down()
        {
            DeleteVersion("1.65", "2");
        }
        public override string ScriptSimples { get { return "From 1.65.1 to 1.65.2.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.65.1 to 1.65.2.sql"; } }
    }
}
