/*
 * Step 71 adds the nullable OperadorAdmin flag to corOperador when absent and records version 1.66
 * build 19, the same label step 70 records.
 */
using FluentMigrator; 
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations
{
    /// <summary>
    /// Acrescenta campo OperadorAdmin à tabela corOperador
    /// </summary>
    [Migration(71)]
    public class Migration3_1_66_19_1 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("corOperador").Column("OperadorAdmin").Exists())
            {                
                // Nullable lets the column be added to a table that already holds rows without
                // supplying a default.
                Alter.Table("corOperador").AddColumn("OperadorAdmin").AsBoolean().Nullable();
            }           
            UpVersion("1.66", "19");
        }

        public override void Down()
        {                         
        }

        public override string ScriptSimples { get { return ""; } }
        public override string ScriptMulti { get { return ""; } }
    }
}
