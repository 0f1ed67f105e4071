/*
 * Migration 23 changes no schema; Up calls UpVersion with "1.64" and "1", Down calls DeleteVersion
 * with the same pair, and the script properties name the 1.64.0 to 1.64.1 scripts.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(23)]
    public class Migration3_1_64_1 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.64", "1");
        }

        public override void Down()
        {
            DeleteVersion("1.64", "1");
        }

        public override string ScriptSimples
        {
            get { return @"From 1.64.0 to 1.64.1.sql"; }
        }

        public override string ScriptMulti
        {
            get { return @"ScriptMultiEntidade 1.64.0 to 1.64.1.sql"; }
        }
    }
}
