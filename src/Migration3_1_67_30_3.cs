/*
 * Adds a nullable integer Origem column to tblDocumentoAPI when it is absent, and records version
 * 1.67.30 again as migration 132, the same pair as migration 131.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(132)]
    public class Migration3_1_67_30_3 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblDocumentoAPI").Column("Origem").Exists())
            {
                Create.Column("Origem").OnTable("tblDocumentoAPI").AsInt32().Nullable();
            }

            UpVersion("1.67", "30");
        }

        /// <summary>
        /// Down leaves the Origem column in place and only calls DeleteVersion.
        /// </summary>
        public override void Down()
        {
            DeleteVersion("1.67", "30");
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
