/*
 * Adds NumeroTentativasIP to tblRecaptchaConfig with a starting value of 10 and passes "1.67" and
 * "17" to UpVersion, the same pair as migration 109.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(110)]
    public class Migration3_1_67_17_1 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblRecaptchaConfig").Column("NumeroTentativasIP").Exists())
            {
                Create.Column("NumeroTentativasIP").OnTable("tblRecaptchaConfig").AsInt32().Nullable();
                // The update is queued after the column add, so it runs once the column exists.
                // Because it sits inside the check, later runs never reset values already changed
                // from 10.
                Update.Table("tblRecaptchaConfig").Set(new { NumeroTentativasIP = 10 }).AllRows();
            }

            UpVersion("1.67", "17");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "17");
        }
        public override string ScriptSimples { get { return ""; } }
        public override string ScriptMulti { get { return ""; } }
    }
}
