/*
 * Migration 26 changes no schema; Up calls UpVersion with "1.64" and "4", Down calls DeleteVersion
 * with the same pair, and the script properties name the 1.64.3 to 1.64.4 scripts.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(26)]
    public class Migration3_1_64_4 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.64", "4");
        }

        public override void Down()
        {
          DeleteVersion("1.64", "4");
        }

        public override string ScriptSimples
        {
            get { return @"From 1.64.3 to 1.64.4.sql"; }
        }

        public override string ScriptMulti
        {
            get { return @"ScriptMultiEntidade 1.64.3 to 1.64.4.sql"; }
        }
    }
}
