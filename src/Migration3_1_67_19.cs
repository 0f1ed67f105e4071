/*
 * Migration 113 writes the corVersao row for version 1.67 revision 19 on Up and deletes it on
 * Down. Its script properties name the two SQL files for the step from 1.67.18.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(113)]
    public class Migration3_1_67_19 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.67", "19");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "19");
        }

        public override string ScriptSimples
        {
            get
            {
                return "From 1.67.18 to 1.67.19.sql";
            }
        }

        public override string ScriptMulti
        {
            get
            {
                return "ScriptMultiEntidade 1.67.18 to 1.67.19.sql";
            }
        }
    }
}
