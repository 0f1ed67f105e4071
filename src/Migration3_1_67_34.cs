/*
 * Migration 138 repeats the guarded column additions of Migration3_1_67_33 on BioTerminalInfo2 and
 * records version 1.67.34.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(138)]
    public class Migration3_1_67_34 : Sige3Migration
    {
        public override void Up()
        {
            // Where migration 137 has already run, both checks find the columns and nothing is
            // altered, so only databases that lack them change.
            if (!Schema.Table("BioTerminalInfo2").Column("EventosRecuperados").Exists()) Alter.Table("BioTerminalInfo2").AddColumn("EventosRecuperados").AsInt32().Nullable();
            if (!Schema.Table("BioTerminalInfo2").Column("EventosRecuperadosData").Exists()) Alter.Table("BioTerminalInfo2").AddColumn("EventosRecuperadosData").AsDateTime().Nullable();

            UpVersion("1.67", "34");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "34");
        }

        public override string ScriptSimples => "From 1.67.33 to 1.67.34.sql";
        public override string ScriptMulti => "ScriptMultiEntidade 1.67.33 to 1.67.34.sql";
    }
}
