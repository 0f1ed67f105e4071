/*
 * Adds an optional Referencia column to tblDocumentoCarregamentoMB and passes "1.66" and "26" to
 * UpVersion; Down passes the same pair to DeleteVersion.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(82)]
    public class Migration3_1_66_26 : Sige3Migration
    {
        public override void Up()
        {

            // Referencia holds at most 9 characters and is added only when missing, so a second
            // run skips it.
            if (!Schema.Table("tblDocumentoCarregamentoMB").Column("Referencia").Exists())
                Alter.Table("tblDocumentoCarregamentoMB")
                    .AddColumn("Referencia")
                    .AsString(9)
                    .Nullable();

            UpVersion("1.66", "26");
        }

        public override void Down()
        {
            DeleteVersion("1.66", "26");
        }
        public override string ScriptSimples { get { return "From 1.66.25 to 1.66.26.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.66.25 to 1.66.26.sql"; } }
    }
}
