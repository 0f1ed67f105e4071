/*
 * Migration 28 sets RunAt in tblSchedulePeriodicity to one fixed DateTime for two named schedules,
 * then calls UpVersion for 1.64 / 6; both script properties return empty strings.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(28)]
    public class Migration3_1_64_6 : Sige3Migration
    {
        public override void Up()
        {
            // Where matches Nome by equality, so rows with any other name keep their RunAt, and a
            // name with no row updates nothing.
            this.Update.Table("tblSchedulePeriodicity").Set(new { RunAt = new DateTime(2020,1,1,5,0,0)}).Where(new { Nome = "Import saldos" });
            this.Update.Table("tblSchedulePeriodicity").Set(new { RunAt = new DateTime(2020,1,1,5,0,0)}).Where(new { Nome = "Import familias" });
            UpVersion("1.64", "6");
        }

        public override void Down()
        {
            DeleteVersion("1.64", "6");
        }

        public override string ScriptSimples
        {
            get { return @""; }
        }

        public override string ScriptMulti
        {
            get { return @""; }
        }
    }
}
