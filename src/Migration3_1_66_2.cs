/*
 * Schema-free version step: Up records 1.66 build 2 and Down deletes it. Its attribute number 47
 * runs it well before the 1.66.18 step numbered 69.
 */
using FluentMigrator; 

namespace MigrationRunner.Migrations
{   
    [Migration(47)]    
    public class Migration3_1_66_2 : Sige3Migration
    {
        public override void Up() 
        {            
            UpVersion("1.66", "2");     
        }
 
        public override void Down() 
        {
            DeleteVersion("1.66", "2");   
        }

        public override string ScriptSimples { get { return "From 1.66.1 to 1.66.2.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.66.1 to 1.66.2.sql"; } }
    }
}
