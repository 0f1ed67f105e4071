/*
 * Migration 100 adds a nullable 400-character Restricoes column to tblRefeicao when it is absent,
 * then writes the 1.67.8 version row. Down removes that row, and the script properties name the
 * files for the step from 1.67.7.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(100)]
    public class Migration3_1_67_8 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("tblRefeicao").Column("Restricoes").Exists())
            {
                Create.Column("Restricoes").OnTable("tblRefeicao").AsString(400).Nullable();
            }

            UpVersion("1.67", "8");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "8");
        }

        public override string ScriptSimples
        {
            get { return "From 1.67.7 to 1.67.8.sql"; }
        }

        public override string ScriptMulti
        {
            get
            {
                return "ScriptMultiEntidade 1.67.7 to 1.67.8.sql";
            }
        }
    }
}
