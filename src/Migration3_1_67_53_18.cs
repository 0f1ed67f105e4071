using FluentMigrator;
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations
{
    [Migration(257)]
    public class Migration3_1_67_53_18 : Sige3Migration
    {
        public override void Up()
        {
            // Rows that already hold a value keep it.
            Execute.Sql(@"
						 update tblAcessoRegraUtilizador set tipoproduto = 0, UPD = GETDATE()
					 	 where tipoproduto is null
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
