/*
 * Migration 60 changes no schema; Up calls UpVersion("1.66", "14"), Down calls
 * DeleteVersion("1.66", "14"), and both script properties return empty strings.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(60)]
    public class Migration3_1_66_14 : Sige3Migration
    {

        public override void Up()
        {

            UpVersion("1.66", "14");
        }
        public override void Down()
        {
            DeleteVersion("1.66", "14");
        }
        public override string ScriptSimples { get { return ""; } }
        public override string ScriptMulti { get { return ""; } }

    }
}
