/*
 * Migration 195 adds a nullable refOperador column to tblCartaoPedido, fills it from the USR
 * column, and records version 1.67.49.
 */
using System;
using System.Data.SqlClient;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    using DBManager;

    using MigrationRunner.Extensions;

    using QuabeLor.DataAccess;

    [Migration(195)]
    public class Migration3_1_67_49_5 : Sige3Migration
    {
        public override void Up()
        {
            if (!this.Schema.Table("tblCartaoPedido").Column("refOperador").Exists())
            {
                this.Alter.Table("tblCartaoPedido")
                    .AddColumn("refOperador")
                    .AsInt64()
                    .Nullable();
                // The update is queued after the column add, so it runs once the column exists. It
                // sits inside the check, so a rerun never overwrites an existing refOperador.
                this.Execute.Sql(@"
            		UPDATE tblCartaoPedido
					SET refOperador = USR
				");
            }

            this.UpVersion("1.67", "49");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "49");
        }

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
