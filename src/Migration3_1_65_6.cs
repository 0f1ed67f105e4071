/*
 * Migration 38 changes no schema: Up calls UpVersion("1.65", "6"), Down calls DeleteVersion with
 * the same pair, and the script properties name the 1.65.5 to 1.65.6 files.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(38)]
    public class Migration3_1_65_6 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.65", "6");
        }
        public override void Down()
        {
            DeleteVersion("1.65", "6");
        }
        public override string ScriptSimples { get { return "From 1.65.5 to 1.65.6.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.65.5 to 1.65.6.sql"; } }
    }
}
