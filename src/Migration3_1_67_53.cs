/*
 * Calls UpVersion for 1.67 step 53 with no changes of its own. ScriptSimples and ScriptMulti name
 * separate SQL files for the move from step 52 to step 53.
 */
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
    [Migration(239)]
    public class Migration3_1_67_53 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.67", "53");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "53");
        }

        public override string ScriptSimples
        {
            get { return "From 1.67.52 to 1.67.53.sql"; }
        }

        public override string ScriptMulti
        {
            get { return "ScriptMultiEntidade 1.67.52 to 1.67.53.sql"; }
        }
    }
}
