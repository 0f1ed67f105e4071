/*
 * Migration 193 adds the nullable columns MyBrivozaID and ValidadeCartao to tblMyBrivozaResultLog
 * and then records version 1.67.49. Each column is checked on its own, so a partly altered table
 * gets only the missing one.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    /// <summary>
    /// Does nothing when tblMyBrivozaResultLog is absent; migration 192 creates it first.
    /// </summary>
    [Migration(193)]
    public class Migration3_1_67_49_3 : Sige3Migration
    {
        public override void Up()
        {
            if (this.Schema.Table("tblMyBrivozaResultLog").Exists())
            {
                if (!this.Schema.Table("tblMyBrivozaResultLog").Column("MyBrivozaID").Exists())
                    this.Create.Column("MyBrivozaID")
                        .OnTable("tblMyBrivozaResultLog")
                        .AsString(50)
                        .Nullable();

                if (!this.Schema.Table("tblMyBrivozaResultLog").Column("ValidadeCartao").Exists())
                    this.Create.Column("ValidadeCartao")
                        .OnTable("tblMyBrivozaResultLog")
                        .AsDateTime()
                        .Nullable();
            }


            // This insert sits outside the table check, so the version row is written even when
            // the table is absent and no column is added.
            this.UpVersion("1.67", "49");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "49");
        }

        /// <summary>
        /// Empty script names leave ScriptToRun null.
        /// </summary>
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
