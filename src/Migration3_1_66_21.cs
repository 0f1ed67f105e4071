/*
 * Migration 75 makes no schema change: Up passes "1.66" and "21" to UpVersion and Down passes the
 * same pair to DeleteVersion.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(75)]
    public class Migration3_1_66_21 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.66", "21");
        }

        public override void Down()
        {
            DeleteVersion("1.66", "21");
        }
        /// <summary>
        /// Both script names step from the previous release, 1.66.20, to this one.
        /// </summary>
        public override string ScriptSimples { get { return "From 1.66.20 to 1.66.21.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.66.20 to 1.66.21.sql"; } }
    }
}
