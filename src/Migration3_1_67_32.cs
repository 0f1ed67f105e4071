/*
 * Migration 136 records version 1.67.32 through UpVersion and names the two SQL script files for
 * the step from 1.67.31 to 1.67.32.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(136)]
    public class Migration3_1_67_32 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.67", "32");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "32");
        }

        public override string ScriptSimples => "From 1.67.31 to 1.67.32.sql";
        public override string ScriptMulti => "ScriptMultiEntidade 1.67.31 to 1.67.32.sql";
    }
}
