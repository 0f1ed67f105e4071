using FluentMigrator;
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations
{
    [Migration(264)]
    public class Migration3_1_67_53_25 : Sige3Migration
    {
        public override void Up()
        {
            // The arguments are positional, so their order must match the procedure's parameter
            // list.
            Execute.Sql(@"
						exec tblTipoDocumento_Insert 'AC', 0, 'Autorização de crédito', 0, 0, 0, 1, 37, 0					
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
