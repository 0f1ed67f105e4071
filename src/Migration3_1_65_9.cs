/*
 * Migration 41 changes no schema: Up calls UpVersion("1.65", "9") and Down calls DeleteVersion
 * with that pair. Its members are declared in reverse order, which changes nothing at run time.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(41)]
    public class Migration3_1_65_9 : Sige3Migration
    {
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.65.8 to 1.65.9.sql"; } }
        public override string ScriptSimples { get { return "From 1.65.8 to 1.65.9.sql"; } }

        public override void Down()
        {
            DeleteVersion("1.65", "9");
        }

        public override void Up()
        {
            UpVersion("1.65", "9");
        }

    }
}
