using FluentMigrator;
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations
{
    [Migration(261)]
    public class Migration3_1_67_53_22 : Sige3Migration
    {
        public override void Up()
        {
            // Blanks the password column in every failed portal-login record, with no WHERE
            // clause; the cleared values cannot be restored, and Down does not try.
            Execute.Sql(@"
						UPDATE regAcessoPortalInvalido SET password = ''
						");
            UpVersion("1.67", "53");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "53");
        }

        public override string ScriptSimples => string.Empty;

        public override string ScriptMulti => string.Empty;
    }
}
