/*
 * Migration 187 writes the 1.67.48 version row on Up and removes it on Down. Its script properties
 * name the files for the step from 1.67.47.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(187)]
    public class Migration3_1_67_48 : Sige3Migration
    {
        public override void Up()
        {
            UpVersion("1.67", "48");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "48");
        }


        public override string ScriptSimples
        {
            get { return "From 1.67.47 to 1.67.48.sql"; }
        }

        public override string ScriptMulti
        {
            get
            {
                return "ScriptMultiEntidade 1.67.47 to 1.67.48.sql";
            }
        }
    }
}
