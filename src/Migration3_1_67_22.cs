/*
 * Up and Down only call UpVersion and DeleteVersion for 1.67.22, with no schema change. The script
 * properties name the SQL files for the step from 1.67.21 to 1.67.22.
 */
#region Imports

using FluentMigrator;
using FluentMigrator.Runner.Extensions;
using FluentMigrator.Builders.Execute;
using FluentMigrator.Infrastructure.Extensions;

#endregion

namespace MigrationRunner.Migrations
{
    [Migration(116)]
    public class Migration3_1_67_22 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.67", "22");

        }

        public override void Down()
        {
            DeleteVersion("1.67", "22");
        }
        /// <summary>
        /// This file name and the one in ScriptMulti share the same version range.
        /// </summary>
        public override string ScriptSimples
        {
            get { return "From 1.67.21 to 1.67.22.sql"; }
        }

        public override string ScriptMulti
        {
            get { return "ScriptMultiEntidade 1.67.21 to 1.67.22.sql"; }
        }


    }
}
