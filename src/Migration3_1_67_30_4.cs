/*
 * Migration 133 changes the corLanguage code 'pt' to 'pt-PT', creates tblManual with its document,
 * file, keyword and restriction columns if the table is absent, and records version 1.67.30.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(133)]
    public class Migration3_1_67_30_4 : Sige3Migration
    {
        public override void Up()
        {
			Execute.Sql("UPDATE corLanguage SET sigla='pt-PT' WHERE sigla='pt'");

			// The existence check lets this run against a database that already has tblManual
			// without failing on the create.
			if (!this.Schema.Table("tblManual").Exists())
			{
				Create.Table("tblManual")
					.WithStandartColuns(false)
					.WithColumn("Ativo").AsBoolean().NotNullable()
					.WithColumn("NomeDocumento").AsString(100).NotNullable()
					.WithColumn("NomeFicheiro").AsString(200).NotNullable()
					.WithColumn("palavrasChave").AsString(1000).NotNullable()
					.WithColumn("restritoUnicard").AsBoolean().NotNullable()
					.WithColumn("restritoInovar").AsBoolean().NotNullable()
					.WithColumn("restritoSIGA").AsBoolean().NotNullable()
					.WithColumn("restritoE360").AsBoolean().NotNullable();
			}

			UpVersion("1.67", "30");
		}

        public override void Down()
        {
            DeleteVersion("1.67", "30");
        }

        public override string ScriptSimples { get { return ""; } }
        public override string ScriptMulti { get { return ""; } }
    }
}
