/*
 * Migration 154 adds a nullable 50-character ClienteTransactionID column to tblDocumentoAPI when
 * the column is missing, then records version 1.67.40 again. Down deletes only that version record
 * and keeps the column.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(154)]
    public class Migration3_1_67_40_2 : Sige3Migration
    {

        public override void Up()
        {
            if (!Schema.Table("tblDocumentoAPI").Column("ClienteTransactionID").Exists())
                Create.Column("ClienteTransactionID").OnTable("tblDocumentoAPI").AsString(50).Nullable();

            this.UpVersion("1.67", "40");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "40");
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
