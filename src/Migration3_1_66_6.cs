/*
 * Only records version 1.66.6 through UpVersion: Up makes no schema change and Down removes just
 * that version record, so migration 51 is a step in the version sequence between 50 and 52.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [  Migration(51)]
    public class Migration3_1_66_6 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.66","6");
        }

        public override void Down()
        {
            DeleteVersion("1.66", "6");
        }

        public override string ScriptSimples
        {
            get
            {
                return "";
            }
        }

        public override string ScriptMulti
        {
            get
            {
                return "";
            }
        }
    }
}
