/*
 * Migration 135 creates tblLogFaturacao if it is missing, with nullable nvarchar(max) Value and
 * Content columns and a nullable integer Type, then records version 1.67.31.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(135)]
    public class Migration3_1_67_31_1 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblLogFaturacao").Exists())
            {
                Create.Table("tblLogFaturacao")
                    .WithStandartColuns(false)
                    .WithColumn("Value").AsCustom("nvarchar(max)").Nullable()
                    .WithColumn("Content").AsCustom("nvarchar(max)").Nullable()
                    .WithColumn("Type").AsInt32().Nullable();
            }

            UpVersion("1.67", "31");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "31");
        }

        /// <summary>
        /// Both script properties return empty strings.
        /// </summary>
        public override string ScriptSimples
        {
            get
            {
                return "";
            }
        }

        public override string ScriptMulti
        {
            get
            {
                return "";
            }
        }
    }
}
