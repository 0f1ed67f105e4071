/*
 * Migration 5 adds a nullable two-character Chanel column to tblDocumentoApi when the column is
 * not already there. It then calls the base Up and UpVersion("1.62", "6"). Down only calls
 * DeleteVersion and leaves the column in place.
 */
using System;
using FluentMigrator;
using FluentMigrator.Runner.Initialization;
using FluentMigrator.Expressions;

namespace MigrationRunner.Migrations
{
    [Migration(5)]
    public class Migration3_1_62_6 : Sige3Migration
    {
        public override void Up()
        {
          
            // The check runs against the live schema, so a second run skips the add.
            if (!Schema.Table("tblDocumentoApi").Column("Chanel").Exists())
                Alter.Table("tblDocumentoApi").AddColumn("Chanel").AsString(2).Nullable();
            base.Up();
            UpVersion("1.62", "6");
        }
        
        public override void Down()
        {
            DeleteVersion("1.62", "6");                     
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
