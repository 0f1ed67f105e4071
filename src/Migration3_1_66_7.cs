/*
 * Makes MaxTempoAlmoco on tblHorarioUtilizadoresGrupo a nullable double, then records version
 * 1.66.7 and names the scripts that move from 1.66.6 to 1.66.7.
 */
using FluentMigrator;
using System;

namespace MigrationRunner.Migrations
{
    [  Migration(52)]
    public class Migration3_1_66_7 : Sige3Migration
    {
        public override void Up()
        {
            // No existence check guards this change, so the table and its column must already
            // exist when migration 52 runs, or the alter fails.
            Alter.Table("tblHorarioUtilizadoresGrupo")
                    .AlterColumn("MaxTempoAlmoco").AsDouble().Nullable();

            UpVersion("1.66", "7");
        }

        public override void Down()
        {
            DeleteVersion("1.66", "7");
        }

        public override string ScriptSimples
        {
            get
            {
                return "From 1.66.6 to 1.66.7.sql";
            }
        }

        public override string ScriptMulti
        {
            get
            {
                return "ScriptMultiEntidade 1.66.6 to 1.66.7.sql";
            }
        }
    }
}
