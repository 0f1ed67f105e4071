/*
 * Migration 11 creates tblModulos with the shared standard columns plus a nullable boolean Ativo
 * and a required integer Modulo, then calls the base Up and UpVersion("1.62", "12"); Down only
 * calls DeleteVersion.
 */
using System;
using FluentMigrator;
using FluentMigrator.Runner.Initialization;
using FluentMigrator.Expressions;

namespace MigrationRunner.Migrations
{
    [Migration(11)]
    public class Migration3_1_62_12 : Sige3Migration
    {
        public override void Up()
        {
            // This creation has no existence check, so tblModulos must be absent when Up runs.
            Create.Table("tblModulos")
             .WithStandartColuns()
             .WithColumn("Ativo").AsBoolean().Nullable()
             .WithColumn("Modulo").AsInt32().NotNullable();

            base.Up();
            UpVersion("1.62", "12");
        }

        public override void Down()
        {
            DeleteVersion("1.62", "12");
        }



        public override string ScriptSimples
        {
            get
            {
                return "From 1.62.11 to 1.62.12.sql";
            }
        }

        public override string ScriptMulti
        {
            get
            {
                return "ScriptMultiEntidade 1.62.11 to 1.62.12.sql";
            }
        }
    }

}
