/*
 * Adds NovaIMSValidade to tblCartao as a nullable 20-character string when it is missing, then
 * calls UpVersion with "1.67" and "51".
 */
using System;
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
    [Migration(224)]
    public class Migration3_1_67_51_21 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblCartao").Column("NovaIMSValidade").Exists())
            {
                // The value is stored as text, so the schema itself does not check its format.
                Alter.Table("tblCartao").AddColumn("NovaIMSValidade").AsString(20).Nullable();
            }

            UpVersion("1.67", "51");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "51");
        }

        public override string ScriptSimples
        {
            get
            {
                return "";
            }
        }
        public override string ScriptMulti
        {
            get
            {
                return "";
            }
        }
    }
}
