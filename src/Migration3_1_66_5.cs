/*
 * Records version 1.66.5 with no schema change in code and names the single- and multi-entity SQL
 * scripts that move from 1.66.4 to 1.66.5; as migration 50 it runs ahead of migrations 51 to 55.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [  Migration(50)]
    public class Migration3_1_66_5 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.66","5");
        }

        public override void Down()
        {
            DeleteVersion("1.66", "5");
        }

        public override string ScriptSimples
        {
            get
            {
                return "From 1.66.4 to 1.66.5.sql";
            }
        }

        public override string ScriptMulti
        {
            get
            {
                return "ScriptMultiEntidade 1.66.4 to 1.66.5.sql";
            }
        }
    }
}
