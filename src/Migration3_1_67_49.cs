/*
 * Migration 190 writes the 1.67.49 version row on Up and removes it on Down, and migrations 191 to
 * 195 record that same version again. Its script properties name the files for the step from
 * 1.67.48.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(190)]
    public class Migration3_1_67_49 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.67", "49");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "49");
        }


        public override string ScriptSimples
        {
            get { return "From 1.67.48 to 1.67.49.sql"; }
        }

        public override string ScriptMulti
        {
            get
            {
                return "ScriptMultiEntidade 1.67.48 to 1.67.49.sql";
            }
        }
    }
}
