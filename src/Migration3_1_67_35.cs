/*
 * Migration 139 adds a corConfigParam row with design PINRegraAtribuicao and val "1", then records
 * version 1.67.35.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(139)]
    public class Migration3_1_67_35 : Sige3Migration
    {
        public override void Up()
        {
            // The insert runs unconditionally and sets only design and val, so every other column
            // gets its default or null.
            Insert.IntoTable("corConfigParam").Row(new
            {
                design = "PINRegraAtribuicao",
                val = "1"
            });

            UpVersion("1.67", "35");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "35");
        }

        public override string ScriptSimples => "From 1.67.34 to 1.67.35.sql";
        public override string ScriptMulti => "ScriptMultiEntidade 1.67.34 to 1.67.35.sql";
    }
}
