/*
 * Migration 27 creates tblUpdatePostos with refPosto, Data, Versao and refAplicacao columns, then
 * calls UpVersion for 1.64 / 5; Down calls DeleteVersion with the same pair.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(27)]
    public class Migration3_1_64_5 : Sige3Migration
    {
        public override void Up()
        {
            // All four added columns are nullable, so a row can be inserted with any of them left
            // out; WithStandartColuns gets false here, where migration 22 passes true.
            this.Create.Table("tblUpdatePostos")
                      .WithStandartColuns(false)
                      .WithColumn("refPosto").AsInt64().Nullable()
                  .WithColumn("Data").AsDateTime().Nullable()
                  .WithColumn("Versao").AsString().Nullable()
                  .WithColumn("refAplicacao").AsInt64().Nullable()
            ;

            UpVersion("1.64", "5");
        }

        public override void Down()
        {
          DeleteVersion("1.64", "5");
        }

        public override string ScriptSimples
        {
            get { return @"From 1.64.4 to 1.64.5.sql"; }
        }

        public override string ScriptMulti
        {
            get { return @"ScriptMultiEntidade 1.64.4 to 1.64.5.sql"; }
        }
    }
}
