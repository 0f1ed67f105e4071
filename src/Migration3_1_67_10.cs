/*
 * Migration 102 makes no schema change: Up passes "1.67" and "10" to UpVersion and Down passes the
 * same pair to DeleteVersion.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(102)]
    public class Migration3_1_67_10 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.67", "10");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "10");
        }
        /// <summary>
        /// Both script names step from the previous release, 1.67.9, to this one.
        /// </summary>
        public override string ScriptSimples { get { return "From 1.67.9 to 1.67.10.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.67.9 to 1.67.10.sql"; } }
    }
}
