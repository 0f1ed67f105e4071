/*
 * Adds a nullable 200-character NovaIMSCargo column to tblCartao if it does not yet exist. It sits
 * alongside the NovaIMS columns added by migrations 223 and 224.
 */
using System;
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
    [Migration(225)]
    public class Migration3_1_67_51_22 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblCartao").Column("NovaIMSCargo").Exists())
            {
                Alter.Table("tblCartao").AddColumn("NovaIMSCargo").AsString(200).Nullable();
            }

            UpVersion("1.67", "51");
        }

        /// <summary>
        /// Down leaves NovaIMSCargo in place and only calls DeleteVersion.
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
