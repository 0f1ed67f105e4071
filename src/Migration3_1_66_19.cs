/*
 * Changes no schema: Up records version 1.66 build 19 and Down deletes that record, with step
 * number 70 placing it right after step 69.
 */
using FluentMigrator; 

namespace MigrationRunner.Migrations
{   
    [Migration(70)]    
    public class Migration3_1_66_19 : Sige3Migration
    {
        public override void Up() 
        {            
            UpVersion("1.66", "19");     
        }
 
        public override void Down() 
        {           
            DeleteVersion("1.66", "19");   
        }

        public override string ScriptSimples { get { return "From 1.66.18 to 1.66.19.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.66.18 to 1.66.19.sql"; } }
    }
}
