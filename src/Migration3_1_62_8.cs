/*
 * Migration 7 makes no schema change of its own: Up calls the base Up, then UpVersion("1.62",
 * "8"), and Down calls DeleteVersion with the same pair.
 */
using FluentMigrator;
using FluentMigrator.Runner.Initialization;
using FluentMigrator.Expressions;

namespace MigrationRunner.Migrations
{
    [Migration(7)]
    public class Migration3_1_62_8 : Sige3Migration
    {
        public override void Up()
        {
            base.Up();
            UpVersion("1.62", "8");
        }
        
        public override void Down()
        {
            DeleteVersion("1.62", "8");
        }


        
        /// <summary>
        /// Both properties name the script files for the step from 1.62.7 to 1.62.8.
        /// </summary>
        public override string ScriptSimples
        {
            get
            {
                return "From 1.62.7 to 1.62.8.sql";
            }
        }

        public override string ScriptMulti
        {
            get
            {
                return "ScriptMultiEntidade 1.62.7 to 1.62.8.sql";
            }
        }
    }

}
