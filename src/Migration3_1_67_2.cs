/*
 * Migration 91 records version 1.67 build 2 on the way up and deletes that same version pair on
 * the way down. Both script properties return file names for the 1.67.1 to 1.67.2 step.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(91)]
    public class Migration3_1_67_2 : Sige3Migration
    {

        public override void Up()
        {
            this.UpVersion("1.67", "2");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "2");
        }

        public override string ScriptSimples
        {
            get { return "From 1.67.1 to 1.67.2.sql"; }
        }

        public override string ScriptMulti
        {
            get { return "ScriptMultiEntidade 1.67.1 to 1.67.2.sql"; }
        }
    }
}
