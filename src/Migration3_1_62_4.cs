/*
 * Migration 3 adds a nullable 50-character NIB column to tblCustomUtilizador, then calls the base
 * Up and UpVersion with "1.62" and "4". Down drops that column before calling DeleteVersion with
 * the same pair.
 */
using System;
using FluentMigrator;
using FluentMigrator.Runner.Initialization;
using FluentMigrator.Expressions;

namespace MigrationRunner.Migrations
{
    [Migration(3)]
    public class Migration3_1_62_4 : Sige3Migration
    {
        public override void Up()
        {
          
            // The existence check queries the live schema, so running Up on a database that
            // already has NIB skips the add instead of failing.
            if (!Schema.Table("tblCustomUtilizador").Column("NIB").Exists())
                Alter.Table("tblCustomUtilizador").AddColumn("NIB").AsString(50).Nullable();
            base.Up();
            UpVersion("1.62", "4");
        }
        
        public override void Down()
        {
            if (Schema.Table("tblCustomUtilizador").Column("NIB").Exists())
                Delete.Column("NIB").FromTable("tblCustomUtilizador");

            DeleteVersion("1.62", "4");                     
        }


        public override string ScriptSimples
        {
            get
            {
                return "From 1.62.3 to 1.62.4.sql";
            }
        }

        public override string ScriptMulti
        {
            get
            {
                return "ScriptMultiEntidade 1.62.3 to 1.62.4.sql";
            }
        }
    }

}
