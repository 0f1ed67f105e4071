/*
 * Adds two tables, tblPerfilVisualizacaoInformacao with a Name column and
 * tblPefilVisualizacaoInformacaoOperador with two Int64 reference columns, then calls UpVersion
 * for 1.64 / 0; FluentMigrator applies it after migrations numbered below 22.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(22)]
    public class Migration3_1_64_0 : Sige3Migration
    {
        public override void Up()
        {
            // Each table is created only when the schema check finds it absent, so a database that
            // already has it gets nothing added.
            if (!this.Schema.Table("tblPerfilVisualizacaoInformacao").Exists())
            {
                this.Create.Table("tblPerfilVisualizacaoInformacao")
                      .WithStandartColuns(true)
                      .WithColumn("Name").AsString(100).Nullable()
                ;
            }

            if (!this.Schema.Table("tblPefilVisualizacaoInformacaoOperador").Exists())
            {
                this.Create.Table("tblPefilVisualizacaoInformacaoOperador")
                      .WithStandartColuns(true)
                      .WithColumn("refOperador").AsInt64().Nullable()
                      .WithColumn("refPerfilVisualizacaoInformacao").AsInt64().Nullable()
                ;
            }

            UpVersion("1.64", "0");

        }

        /// <summary>
        /// Down calls DeleteVersion with the same pair and drops neither table.
        /// </summary>
        public override void Down()
        {
            DeleteVersion("1.64", "0");
        }

        public override string ScriptSimples
        {
            get { return @"From 1.63.6 to 1.64.0.sql"; }
        }

        public override string ScriptMulti
        {
            get { return @"ScriptMultiEntidade 1.63.6 to 1.64.0.sql"; }
        }
    }
}
