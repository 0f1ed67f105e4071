/*
 * Migration 4 changes no schema itself: Up calls the base Up, then UpVersion("1.62", "5"), and
 * Down calls DeleteVersion with the same pair.
 */
using FluentMigrator;
using FluentMigrator.Runner.Initialization;
using FluentMigrator.Expressions;

namespace MigrationRunner.Migrations
{
    [Migration(4)]
    public class Migration3_1_62_5 : Sige3Migration
    {
        public override void Up()
        {
          
            
            base.Up();
            UpVersion("1.62", "5");
        }
        
        /// <summary>
        /// Down does not call a base Down; it only removes the version pair.
        /// </summary>
        public override void Down()
        {
            DeleteVersion("1.62", "5");                     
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
