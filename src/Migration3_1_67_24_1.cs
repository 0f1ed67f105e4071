#region Imports

using System;
using FluentMigrator;
using FluentMigrator.Runner.Extensions;
using FluentMigrator.Builders.Execute;
using FluentMigrator.Infrastructure.Extensions;

#endregion

namespace MigrationRunner.Migrations
{
    [Migration(121)]
    public class Migration3_1_67_24_1 : Sige3Migration
    {
        public override void Up()
        {
            // ObsSaida is added only if it is missing. Because it is nullable, it can be added to
            // a table that already has rows without giving a default.
            if (!Schema.Table("tblUtilizadorAcesso").Column("ObsSaida").Exists())
            {
                Create
                    .Column("ObsSaida")
                    .OnTable("tblUtilizadorAcesso")
                    .AsString(250)
                    .Nullable();
            }

            UpVersion("1.67", "24");

        }

        /// <summary>
        /// Down calls only DeleteVersion and does not drop ObsSaida.
        /// </summary>
        public override void Down()
        {
            DeleteVersion("1.67", "24");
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
