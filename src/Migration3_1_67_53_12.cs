using FluentMigrator;
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations
{
    [Migration(251)]
    public class Migration3_1_67_53_12 : Sige3Migration
    {
        /// <summary>
        /// Schema changes nothing here; it only stamps the version, which keeps migration number
        /// 251 in sequence.
        /// </summary>
        public override void Up()
        {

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
