/*
 * Step 84 creates tblTmp when absent, with the WithStandartColuns(false) columns plus a nullable
 * Valor string of maximum length. It then records version 1.66 build 26 again.
 */
using FluentMigrator;
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations 
{    
    [Migration(84)]    
    public class Migration3_1_66_26_2 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblTmp").Exists()) 
            {                    
               // AsMaxString gives Valor no fixed length limit.
               Create.Table("tblTmp").WithStandartColuns(false)
               .WithColumn("Valor").AsMaxString().Nullable();
            }  
            UpVersion("1.66", "26");
        }

        public override void Down() 
        {            
        }

        public override string ScriptSimples { get { return ""; } }
        public override string ScriptMulti { get { return ""; } }
    }
}
