/*
 * Renames column Descrição on tblCandidatura to Descricao as migration 212, but only when the
 * table exists.
 */
namespace MigrationRunner.Migrations
{
    using FluentMigrator;
    using Newtonsoft.Json;
    using NLog;


    [Migration(212)]
    public class Migration3_1_67_51_9 : Sige3Migration
    {
        public override void Up()
        {
            if (Schema.Table("tblCandidatura").Exists())
            {
                // The guard tests the table only, so the column Descrição must still be present
                // for the rename to succeed.
                Rename.Column("Descrição").OnTable("tblCandidatura").To("Descricao");
            }

            UpVersion("1.67", "51");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "51");
        }

        public override string ScriptSimples
        {
            get { return @""; }
        }

        public override string ScriptMulti
        {
            get { return @""; }
        }
    }
}
