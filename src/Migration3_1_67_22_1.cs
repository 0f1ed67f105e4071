/*
 * This repeats the 1.67/22 version calls of migration 116 and does nothing else. Both script names
 * are empty, so it names no files of its own.
 */
#region Imports

using FluentMigrator;
using FluentMigrator.Runner.Extensions;
using FluentMigrator.Builders.Execute;
using FluentMigrator.Infrastructure.Extensions;

#endregion

namespace MigrationRunner.Migrations
{
    [Migration(117)]
    public class Migration3_1_67_22_1 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.67", "22");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "22");
        }
        public override string ScriptSimples
        {
            get { return ""; }
        }

        public override string ScriptMulti
        {
            get { return ""; }
        }


    }
}
