/*
 * Migration 106 makes no schema change: Up passes "1.67" and "14" to UpVersion and Down passes the
 * same pair to DeleteVersion.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(106)]
    public class Migration3_1_67_14 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.67", "14");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "14");
        }
        /// <summary>
        /// Both script names step from the previous release, 1.67.13, to this one.
        /// </summary>
        public override string ScriptSimples { get { return "From 1.67.13 to 1.67.14.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.67.13 to 1.67.14.sql"; } }
    }
}
