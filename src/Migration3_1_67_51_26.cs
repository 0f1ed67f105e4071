/*
 * Adds the nullable integer column TipoDocumentoIdentificacao to tblUtilizador when it is not
 * already there, then calls UpVersion with "1.67" and "51".
 */
using System;
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
    [Migration(229)]
    public class Migration3_1_67_51_26 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblUtilizador").Column("TipoDocumentoIdentificacao").Exists())
            {
                // No default is set, so every existing user row holds null in this column.
                Alter.Table("tblUtilizador").AddColumn("TipoDocumentoIdentificacao").AsInt32().Nullable();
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
