/*
 * Creates corPostoHardwareExtra when it is missing and links it to corPostoHardware with a foreign
 * key. The table holds an IP and two user/password pairs for each hardware row. Up then calls
 * UpVersion for 1.67/25, and the script properties name the SQL files for 1.67.24 to 1.67.25.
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
    [Migration(122)]
    public class Migration3_1_67_25 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("corPostoHardwareExtra").Exists())
            {
                Create.Table("corPostoHardwareExtra")
                    .WithStandartColuns(true)
                    .WithColumn("refPostoHardware").AsInt64().Nullable()
                    .WithColumn("IP").AsString(19).Nullable()
                    .WithColumn("UserVendas").AsString(50).Nullable()
                    .WithColumn("PasswordVendas").AsString(50).Nullable()
                    .WithColumn("UserCarregamentos").AsString(50).Nullable()
                    .WithColumn("PasswordCarregamentos").AsString(50).Nullable();

                // The key is created only together with the new table, and corPostoHardware must
                // already exist. refPostoHardware is nullable, so a row need not point to any
                // hardware.
                Create.ForeignKey().FromTable("corPostoHardwareExtra")
                    .ForeignColumn("refPostoHardware").ToTable("corPostoHardware").PrimaryColumn("PostoHardwareID");


            }

            UpVersion("1.67", "25");

        }

        /// <summary>
        /// Down calls only DeleteVersion. The table and its key stay.
        /// </summary>
        public override void Down()
        {
            DeleteVersion("1.67", "25");
        }
        public override string ScriptSimples
        {
            get { return "From 1.67.24 to 1.67.25.sql"; }
        }

        public override string ScriptMulti
        {
            get { return "ScriptMultiEntidade 1.67.24 to 1.67.25.sql"; }
        }


    }
}
