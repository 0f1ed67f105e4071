/*
 * Migration 137 adds the nullable columns EventosRecuperados (int) and EventosRecuperadosData
 * (datetime) to BioTerminalInfo2, each only when it is missing, then records version 1.67.33.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(137)]
    public class Migration3_1_67_33 : Sige3Migration
    {
        public override void Up()
        {
            // Each column is checked on its own, so a database that already has one of them gets
            // only the other.
            if (!Schema.Table("BioTerminalInfo2").Column("EventosRecuperados").Exists()) Alter.Table("BioTerminalInfo2").AddColumn("EventosRecuperados").AsInt32().Nullable();
            if (!Schema.Table("BioTerminalInfo2").Column("EventosRecuperadosData").Exists()) Alter.Table("BioTerminalInfo2").AddColumn("EventosRecuperadosData").AsDateTime().Nullable();

            UpVersion("1.67", "33");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "33");
        }

        public override string ScriptSimples => "From 1.67.32 to 1.67.33.sql";
        public override string ScriptMulti => "ScriptMultiEntidade 1.67.32 to 1.67.33.sql";
    }
}
