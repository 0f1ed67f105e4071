/*
 * Creates tblUtilizadorMyBrivoza, which pairs a UtilizadorID with a MyBrivozaID string, when it
 * does not exist, then calls UpVersion for 1.67/28. The script properties name the SQL files for
 * the step from 1.67.27 to 1.67.28.
 */
#region Imports

using System;
using FluentMigrator;
using FluentMigrator.Runner.Extensions;
using FluentMigrator.Builders.Execute;
using FluentMigrator.Infrastructure.Extensions;

#endregion

namespace MigrationRunner.Migrations
{
    [Migration(125)]
    public class Migration3_1_67_28 : Sige3Migration
    {
        public override void Up()
        {
            // Created only when missing. MyBrivozaID uses the default string length since none is
            // given.
            if (!Schema.Table("tblUtilizadorMyBrivoza").Exists())
            {
                // No foreign key is declared on UtilizadorID, so the database does not check it
                // against any user row. Both columns accept null.
                Create.Table("tblUtilizadorMyBrivoza")
                    .WithStandartColuns(true)
                    .WithColumn("UtilizadorID").AsInt64().Nullable()
                    .WithColumn("MyBrivozaID").AsString().Nullable();

            }

            UpVersion("1.67", "28");

        }

        /// <summary>
        /// Down leaves the table and only removes the version.
        /// </summary>
        public override void Down()
        {
            DeleteVersion("1.67", "28");
        }
        public override string ScriptSimples
        {
            get { return "From 1.67.27 to 1.67.28.sql"; }
        }

        public override string ScriptMulti
        {
            get { return "ScriptMultiEntidade 1.67.27 to 1.67.28.sql"; }
        }


    }
}
