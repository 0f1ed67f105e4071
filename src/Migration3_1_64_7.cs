/*
 * Migration 29 makes no schema change; Up and Down only call UpVersion and DeleteVersion with
 * "1.64" and "7", and both script properties return empty strings.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(29)]
    public class Migration3_1_64_7 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.64", "7");
        }

        public override void Down()
        {
            DeleteVersion("1.64", "7");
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
