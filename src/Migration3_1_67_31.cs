/*
 * Migration 134 repeats the 'pt' to 'pt-PT' update on corLanguage and records version 1.67.31.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(134)]
    public class Migration3_1_67_31 : Sige3Migration
    {
        public override void Up()
        {
            // Once the earlier update has run, this WHERE clause matches no rows unless new 'pt'
            // rows have been added since.
            Execute.Sql("update corLanguage set sigla='pt-PT' where sigla='pt'");

            UpVersion("1.67", "31");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "31");
        }

        public override string ScriptSimples => "From 1.67.30 to 1.67.31.sql";
        public override string ScriptMulti => "ScriptMultiEntidade 1.67.30 to 1.67.31.sql";
    }
}
