/*
 * Migration 94 adds a nullable 64-bit refBebida column to tblMenuAgendaMarcacao when it is absent
 * and records version 1.67.4, the same pair as migration 93. Its script properties are empty
 * strings.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(94)]
    public class Migration3_1_67_4_1 : Sige3Migration
    {

        public override void Up()
        {
            if (!Schema.Table("tblMenuAgendaMarcacao").Column("refBebida").Exists())
                Create.Column("refBebida").OnTable("tblMenuAgendaMarcacao").AsInt64().Nullable();
            this.UpVersion("1.67", "4");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "4");
        }

        public override string ScriptSimples
        {
            get { return ""; }
        }

        public override string ScriptMulti
        {
            get { return ""; }
        }


    }
}
