/*
 * Adds two nullable 100-character text columns, Curso and Cargo, to tblCustomUtilizador, each only
 * if it is not already present. It then calls UpVersion with "1.67" and "51".
 */
using System;
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
    [Migration(220)]
    public class Migration3_1_67_51_17 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblCustomUtilizador").Column("Curso").Exists())
                Alter.Table("tblCustomUtilizador").AddColumn("Curso").AsString(100).Nullable();
            if (!Schema.Table("tblCustomUtilizador").Column("Cargo").Exists())
                Alter.Table("tblCustomUtilizador").AddColumn("Cargo").AsString(100).Nullable();

            UpVersion("1.67", "51");
        }

        /// <summary>
        /// Down does not remove the added columns. It only calls DeleteVersion with the pair that
        /// Up passed to UpVersion.
        /// </summary>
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
