/*
 * Migration 40 changes no schema; Up calls UpVersion("1.65", "8"), Down calls
 * DeleteVersion("1.65", "8"), and both script properties return empty strings.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(40)]
    public class Migration3_1_65_8 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.65", "8");
        }
        public override void Down()
        {
            DeleteVersion("1.65", "8");
        }
        public override string ScriptSimples { get { return ""; } }
        public override string ScriptMulti { get { return ""; } }
    }
}
