/*
 * Migration 9 makes no schema change of its own: Up calls the base Up, then UpVersion with "1.62"
 * and "10".
 */
using FluentMigrator;
using FluentMigrator.Runner.Initialization;
using FluentMigrator.Expressions;

namespace MigrationRunner.Migrations
{
    /// <summary>
    /// Runs as migration 9 and records version 1.62.10.
    /// </summary>
    [Migration(9)]
    public class Migration3_1_62_10 : Sige3Migration
    {
        public override void Up()
        {


            base.Up();
            UpVersion("1.62", "10");
        }

        /// <summary>
        /// Down only calls DeleteVersion with the same pair Up used and does not call a base Down.
        /// </summary>
        public override void Down()
        {
            DeleteVersion("1.62", "10");
        }


        public override string ScriptSimples
        {
            get
            {
                return "";
            }
        }

        public override string ScriptMulti
        {
            get
            {
                return "";
            }
        }
    }

}
