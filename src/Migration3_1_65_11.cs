/*
 * Migration 43 makes no schema change; Up and Down only call UpVersion and DeleteVersion with
 * "1.65" and "11", and both script properties return empty strings.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(43)]
    public class Migration3_1_65_11 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.65", "11");
        }

        public override void Down()
        {
          DeleteVersion("1.65", "11");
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
