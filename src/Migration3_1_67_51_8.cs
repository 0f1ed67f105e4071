namespace MigrationRunner.Migrations
{
    using FluentMigrator;
    using Newtonsoft.Json;
    using NLog;


    [Migration(211)]
    public class Migration3_1_67_51_8 : Sige3Migration
    {
        public override void Up()
        {
            if (Schema.Table("tblCandidaturaFicha").Exists())
            {
                // Adds a nullable foreign key to tblUtilizador.UtilizadorID, so existing rows stay
                // valid. No column-existence check is
                // made, so this step is not repeatable once the column exists.
                Alter.Table("tblCandidaturaFicha").AddColumn("refUtilizador").AsInt64().Nullable().ForeignKey("tblUtilizador", "UtilizadorID");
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
