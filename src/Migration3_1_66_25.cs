/*
 * Migration 81 makes no schema change: Up passes "1.66" and "25" to UpVersion and Down passes the
 * same pair to DeleteVersion.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(81)]
    public class Migration3_1_66_25 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.66", "25");
        }

        public override void Down()
        {
            DeleteVersion("1.66", "25");
        }
        /// <summary>
        /// Both script names step from the previous release, 1.66.24, to this one.
        /// </summary>
        public override string ScriptSimples { get { return "From 1.66.24 to 1.66.25.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.66.24 to 1.66.25.sql"; } }
    }
}
