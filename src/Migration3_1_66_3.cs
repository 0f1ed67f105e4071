/*
 * Up passes version 1.66 build 3 to UpVersion and Down passes the same pair to DeleteVersion; the
 * script names point to the SQL files for 1.66.2 to 1.66.3.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(48)]
    public class Migration3_1_66_3 : Sige3Migration
    {

        public override void Up()
        {
            #region Release_3_1_66

            // Script sem alterações 
            // (apenas incluído para manter o controlo de versões)

            #endregion
            
            UpVersion("1.66", "3");
        }

        public override void Down()
        {
            DeleteVersion("1.66", "3");
        }

        public override string ScriptSimples { get { return "From 1.66.2 to 1.66.3.sql"; } }

        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.66.2 to 1.66.3.sql"; } }
    }
}
