/*
 * Migration 25 makes no schema change; Up and Down only call UpVersion and DeleteVersion with
 * "1.64" and "3", and both script properties return empty strings.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(25)]
    public class Migration3_1_64_3 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.64", "3");
        }

        public override void Down()
        {
          DeleteVersion("1.64", "3");
        }

        public override string ScriptSimples
        {
            get { return @""; }
        }

        public override string ScriptMulti
        {
            get { return @""; }
        }
    }
}
