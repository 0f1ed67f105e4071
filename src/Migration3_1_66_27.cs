/*
 * Replaces the Referencia text column on tblDocumentoCarregamentoMB with refDocumentoMultibanco
 * and keys it to tblDocumentoMultibanco.ID. It then passes "1.66" and "27" to UpVersion.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(85)]
    public class Migration3_1_66_27 : Sige3Migration
    {
        public override void Up()
        {

            // Dropping Referencia only when present lets this run whether or not migration 82
            // added it.
            if (Schema.Table("tblDocumentoCarregamentoMB").Column("Referencia").Exists())
                Delete.Column("Referencia").FromTable("tblDocumentoCarregamentoMB");

            if (!Schema.Table("tblDocumentoCarregamentoMB").Column("refDocumentoMultibanco").Exists())
                Alter.Table("tblDocumentoCarregamentoMB")
                    .AddColumn("refDocumentoMultibanco")
                    .AsInt64()
                    .Nullable();

            // The key has no existence check, so it is queued on every run of Up. Being queued
            // after the column add, it runs once refDocumentoMultibanco exists.
            Create.ForeignKey()
                .FromTable("tblDocumentoCarregamentoMB").ForeignColumn("refDocumentoMultibanco")
                .ToTable("tblDocumentoMultibanco").PrimaryColumn("ID");

            UpVersion("1.66", "27");
        }

        public override void Down()
        {
            DeleteVersion("1.66", "27");
        }
        public override string ScriptSimples { get { return "From 1.66.26 to 1.66.27.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.66.26 to 1.66.27.sql"; } }
    }
}
