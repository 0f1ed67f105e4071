/*
 * Adds refRefeicaoAgenda and Data to tblComponentesRefeicaoEmenta and passes "1.66" and "20" to
 * UpVersion, the same pair as migration 73; Down does nothing.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(74)]
    public class Migration3_1_66_20_1 : Sige3Migration
    {
        public override void Up()
        {
            // One check guards both columns, so Data is added only when refRefeicaoAgenda is
            // missing and is never checked on its own.
            if (!Schema.Table("tblComponentesRefeicaoEmenta").Column("refRefeicaoAgenda").Exists())
            {
                Alter.Table("tblComponentesRefeicaoEmenta")
                    .AddColumn("refRefeicaoAgenda")
                    .AsInt64()
                    .Nullable();

                Alter.Table("tblComponentesRefeicaoEmenta")
                    .AddColumn("Data")
                    .AsDateTime()
                    .Nullable();
            }

            UpVersion("1.66", "20");
        }

        public override void Down()
        {
        }
        public override string ScriptSimples { get { return ""; } }
        public override string ScriptMulti { get { return ""; } }
    }
}
