/*
 * Adds an integer deleted column with default 0 to tblSessionToken as FluentMigrator migration
 * 249, then calls UpVersion with 1.67 and 53.
 */
using FluentMigrator;
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations
{
    [Migration(249)]
    public class Migration3_1_67_53_10 : Sige3Migration
    {
        public override void Up()
        {
            // The existence check lets Up run on a database that already has the column without
            // failing on a duplicate column.
            if (!Schema.Table("tblSessionToken").Column("deleted").Exists())
            {
                Alter.Table("tblSessionToken")
                    .AddColumn("deleted")
                    .AsInt32()
                    .WithDefaultValue(0);                
            }

            // Atualizar números de versão no final 
            UpVersion("1.67", "53");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "53");
        }

        public override string ScriptSimples => string.Empty;

        public override string ScriptMulti => string.Empty;
    }
}
