/*
 * Step 80 adds a nullable Int64 refClasse column to tblProdutoRestricao when missing and records
 * version 1.66 build 24. Down removes only the version record, not the column.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(80)]
    public class Migration3_1_66_24 : Sige3Migration
    {
        public override void Up()
        {
            // Checking first keeps a rerun from failing on a column that already exists.
            if (!Schema.Table("tblProdutoRestricao").Column("refClasse").Exists())
                Alter.Table("tblProdutoRestricao").AddColumn("refClasse").AsInt64().Nullable();
            UpVersion("1.66", "24");
        }

        public override void Down()
        {
            DeleteVersion("1.66", "24");
        }

        public override string ScriptSimples { get { return "From 1.66.23 to 1.66.24.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.66.23 to 1.66.24.sql"; } }
    }
}
