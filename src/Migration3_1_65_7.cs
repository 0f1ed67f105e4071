/*
 * Migration 39 changes no schema; Up calls UpVersion("1.65", "7"), Down calls
 * DeleteVersion("1.65", "7"), and both script properties return empty strings.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(39)]
    public class Migration3_1_65_7 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.65", "7");
        }
        public override void Down()
        {
            DeleteVersion("1.65", "7");
        }
        public override string ScriptSimples { get { return ""; } }
        public override string ScriptMulti { get { return ""; } }
    }
}
