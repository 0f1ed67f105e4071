/*
 * Migration 30 changes no schema; Up calls UpVersion with "1.64" and "8", Down calls DeleteVersion
 * with the same pair, and the script properties name the 1.64.7 to 1.64.8 scripts.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(30)]
    public class Migration3_1_64_8 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.64", "8");
        }

        public override void Down()
        {
            DeleteVersion("1.64", "8");
        }

        public override string ScriptSimples
        {
            get { return @"From 1.64.7 to 1.64.8.sql"; }
        }

        public override string ScriptMulti
        {
            get { return @"ScriptMultiEntidade 1.64.7 to 1.64.8.sql"; }
        }
    }
}
