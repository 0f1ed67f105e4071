/*
 * Migration 129 records version 1.67.30 through UpVersion and names the two SQL script files for
 * the step from 1.67.29 to 1.67.30.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(129)]
    public class Migration3_1_67_30 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.67", "30");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "30");
        }

        public override string ScriptSimples => "From 1.67.29 to 1.67.30.sql";
        public override string ScriptMulti => "ScriptMultiEntidade 1.67.29 to 1.67.30.sql";
    }
}
