/*
 * When exactly one tblEntidade row is not deleted, its ID fills the null refEntidade values in
 * corEscola and tblTipoDocumentoSerie. With zero entities or with several, nothing changes.
 */
#region Imports

using System.Linq;
using FluentMigrator;
using FluentMigrator.Runner.Extensions;
using FluentMigrator.Builders.Execute;
using FluentMigrator.Infrastructure.Extensions;

#endregion

namespace MigrationRunner.Migrations
{
    [Migration(112)]
    public class Migration3_1_67_18_1 : Sige3Migration
    {
        public override void Up()
        {
            // This uses the same 1.67/18 pair as migration 111.
            UpVersion("1.67", "18");

            // Only null refEntidade values are written, so rows already linked keep their entity,
            // and running it again changes nothing.
            Execute.Sql(@"
                declare @entidadeID bigint

                if (select count(*) from tblEntidade where deleted =0) = 1
                begin
	                set @entidadeID = (select ID from tblEntidade where deleted = 0)

	                update corEscola set refEntidade = @entidadeID where refEntidade is null

	                update tblTipoDocumentoSerie set refEntidade =  @entidadeID where refEntidade is null
                end
            ");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "18");
        }
        /// <summary>
        /// Both script names are empty, unlike those of migration 111.
        /// </summary>
        public override string ScriptSimples
        {
            get { return ""; }
        }

        public override string ScriptMulti
        {
            get { return ""; }
        }


    }
}
