/*
 * Migration 78 makes no schema change: Up passes "1.66" and "23" to UpVersion and Down passes the
 * same pair to DeleteVersion.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(78)]
    public class Migration3_1_66_23 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.66", "23");
        }

        public override void Down()
        {
            DeleteVersion("1.66", "23");
        }
        /// <summary>
        /// Both script names step from the previous release, 1.66.22, to this one.
        /// </summary>
        public override string ScriptSimples { get { return "From 1.66.22 to 1.66.23.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.66.22 to 1.66.23.sql"; } }
    }
}
