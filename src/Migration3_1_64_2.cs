/*
 * Migration 24 adds a LastRun DateTime column to tblSchedulePeriodicity, then calls UpVersion for
 * 1.64 / 2.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(24)]
    public class Migration3_1_64_2 : Sige3Migration
    {
        public override void Up()
        {
            // Nullable lets the column be added to a table that already holds rows, which then
            // read null.
            this.Alter.Table("tblSchedulePeriodicity").AddColumn("LastRun").AsDateTime().Nullable();
            UpVersion("1.64", "2");
        }

        public override void Down()
        {
          DeleteVersion("1.64", "2");
        }

        public override string ScriptSimples
        {
            get { return @"From 1.64.1 to 1.64.2.sql"; }
        }

        public override string ScriptMulti
        {
            get { return @"ScriptMultiEntidade 1.64.1 to 1.64.2.sql"; }
        }
    }
}
