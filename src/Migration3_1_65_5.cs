/*
 * Migration 37 changes no schema: Up calls UpVersion("1.65", "5"), Down calls DeleteVersion with
 * the same pair, and the script properties name the 1.65.4 to 1.65.5 files.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(37)]
    public class Migration3_1_65_5 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.65", "5");
        }
        public override void Down()
        {
            DeleteVersion("1.65", "5");
        }
        public override string ScriptSimples { get { return "From 1.65.4 to 1.65.5.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.65.4 to 1.65.5.sql"; } }
    }
}
