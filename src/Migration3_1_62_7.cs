/*
 * Migration 6 makes no schema change of its own: Up calls the base Up, then UpVersion("1.62",
 * "7"), and Down calls DeleteVersion with the same pair.
 */
using FluentMigrator;
using FluentMigrator.Runner.Initialization;
using FluentMigrator.Expressions;

namespace MigrationRunner.Migrations
{
    [Migration(6)]
    public class Migration3_1_62_7 : Sige3Migration
    {
        public override void Up()
        {
            base.Up();
            UpVersion("1.62", "7");
        }
        
        public override void Down()
        {
            DeleteVersion("1.62", "7");
        }


        
        /// <summary>
        /// Both properties name the script files for the step from 1.62.6 to 1.62.7.
        /// </summary>
        public override string ScriptSimples
        {
            get
            {
                return "From 1.62.6 to 1.62.7.sql";
            }
        }

        public override string ScriptMulti
        {
            get
            {
                return "ScriptMultiEntidade 1.62.6 to 1.62.7.sql";
            }
        }
    }

}
