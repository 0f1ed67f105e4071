/*
 * Up and Down only call UpVersion and DeleteVersion for 1.67.21, with no schema change. The script
 * properties name the SQL files for the step from 1.67.20 to 1.67.21.
 */
#region Imports

using FluentMigrator;
using FluentMigrator.Runner.Extensions;
using FluentMigrator.Builders.Execute;
using FluentMigrator.Infrastructure.Extensions;

#endregion

namespace MigrationRunner.Migrations
{
    [Migration(115)]
    public class Migration3_1_67_21 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.67", "21");

        }

        public override void Down()
        {
            DeleteVersion("1.67", "21");
        }
        /// <summary>
        /// The single-entity and multi-entity file names differ only by their prefix.
        /// </summary>
        public override string ScriptSimples
        {
            get { return "From 1.67.20 to 1.67.21.sql"; }
        }

        public override string ScriptMulti
        {
            get { return "ScriptMultiEntidade 1.67.20 to 1.67.21.sql"; }
        }


    }
}
