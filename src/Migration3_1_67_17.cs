/*
 * Migration 109 makes no schema change: Up passes "1.67" and "17" to UpVersion and Down passes the
 * same pair to DeleteVersion.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(109)]
    public class Migration3_1_67_17 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.67", "17");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "17");
        }
        /// <summary>
        /// Both script names step from the previous release, 1.67.16, to this one.
        /// </summary>
        public override string ScriptSimples { get { return "From 1.67.16 to 1.67.17.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.67.16 to 1.67.17.sql"; } }
    }
}
