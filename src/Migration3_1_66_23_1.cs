/*
 * Step 79 makes DataConfirmacao on tblSIGACartaoSegundaVia a nullable datetime and records version
 * 1.66 build 23.
 */
using FluentMigrator;
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations 
{    
    [Migration(79)]    
    public class Migration3_1_66_23_1 : Sige3Migration
    {
        public override void Up()
        {
            // When the table does not exist, the alteration is skipped entirely and only the
            // version record is written.
            if (Schema.Table("tblSIGACartaoSegundaVia").Exists())
            {
                Alter.Table("tblSIGACartaoSegundaVia")
                .AlterColumn("DataConfirmacao").AsDateTime().Nullable();                
            }         
            UpVersion("1.66", "23");
        }

        public override void Down() 
        {            
        }

        public override string ScriptSimples { get { return ""; } }
        public override string ScriptMulti { get { return ""; } }
    }
}
