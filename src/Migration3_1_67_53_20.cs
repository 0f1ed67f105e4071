using System;
using FluentMigrator;
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations
{
    [Migration(259)]
    public class Migration3_1_67_53_20 : Sige3Migration
    {
        public override void Up()
        {
            // Both columns are nullable, so existing rows stay valid without a value. Each column
            // is added only when absent, so a rerun does not fail.
            if (!Schema.Table("tblAmaCertificadoAssinatura").Column("refEntidade").Exists())
            {
                Alter.Table("tblAmaCertificadoAssinatura")
                    .AddColumn("refEntidade").AsInt64().Nullable().ForeignKey("tblEntidade", "ID");
            }

            if (!Schema.Table("tblApoioFamiliaFaturacao").Column("DataPagamento").Exists())
            {
                Alter.Table("tblApoioFamiliaFaturacao")
                    .AddColumn("DataPagamento").AsDateTime().Nullable();
            }

            UpVersion("1.67", "53");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "53");
        }

        public override string ScriptSimples => string.Empty;

        public override string ScriptMulti => string.Empty;
    }
}
