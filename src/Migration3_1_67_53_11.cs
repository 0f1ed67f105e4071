using System;
using FluentMigrator;
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations
{
    [Migration(250)]
    public class Migration3_1_67_53_11 : Sige3Migration
    {
        public override void Up()
        {
            // Creation is skipped when the table already exists. Of the two links, only
            // refTurmaCiclo is marked Nullable.
            if (!Schema.Table("tblCandidaturaCiclo").Exists())
            {
                Create.Table("tblCandidaturaCiclo")
                    .WithStandartColuns()
                    .WithColumn("refCandidatura").AsInt64().ForeignKey("tblCandidatura", "ID")
                    .WithColumn("refTurmaCiclo").AsInt64().Nullable().ForeignKey("tblTurmaCiclo", "ID");          
            }
            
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
