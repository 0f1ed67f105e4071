/*
 * Migration 58 changes no schema; Up calls UpVersion("1.66", "12"), Down calls
 * DeleteVersion("1.66", "12"), and both script properties return empty strings.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(58)]
    public class Migration3_1_66_12 : Sige3Migration
    {

        public override void Up()
        {

            UpVersion("1.66", "12");
        }
        public override void Down()
        {
            DeleteVersion("1.66", "12");
        }
        public override string ScriptSimples { get { return "";} }
        public override string ScriptMulti { get { return ""; } }

    }
}
