/*
 * Up and Down only call UpVersion and DeleteVersion for 1.67.26, with no schema change. The script
 * properties name the SQL files for the step from 1.67.25 to 1.67.26.
 */
#region Imports

using FluentMigrator;
using FluentMigrator.Runner.Extensions;
using FluentMigrator.Builders.Execute;
using FluentMigrator.Infrastructure.Extensions;

#endregion

namespace MigrationRunner.Migrations
{
    [Migration(123)]
    public class Migration3_1_67_26 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.67", "26");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "26");
        }
        /// <summary>
        /// The file names follow the same pattern as the other steps, with the multi-entity one
        /// carrying a prefix.
        /// </summary>
        public override string ScriptSimples
        {
            get { return "From 1.67.25 to 1.67.26.sql"; }
        }

        public override string ScriptMulti
        {
            get { return "ScriptMultiEntidade 1.67.25 to 1.67.26.sql"; }
        }


    }
}
