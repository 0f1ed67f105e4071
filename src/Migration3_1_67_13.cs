/*
 * Runs one SQL data fix on corPOSPagina and then passes "1.67" and "13" to UpVersion.
 */
using System.Linq;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(105)]
    public class Migration3_1_67_13 : Sige3Migration
    {
        public override void Up()
        {

            // The update runs only when corConfigParam has MultiEntidadeEmBaseDadosUnica with
            // Valor '1'. It sets each corPOSPagina refEntidade that is null or 0 to the lowest ID
            // among non-deleted principal entities; principal IDs 3 and 7 give 3. With no such
            // entity, MIN yields NULL.
            Execute.Sql(@"
                if exists (select * from corConfigParam where Chave = 'MultiEntidadeEmBaseDadosUnica' and Valor = '1')
                begin
                    update corPOSPagina set refEntidade = (select MIN(ID) from tblEntidade where deleted = 0 and Principal = 1) where refEntidade is null or refEntidade = 0
                end
            ");
            
            UpVersion("1.67", "13");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "13");
        }
        public override string ScriptSimples { get { return "From 1.67.12 to 1.67.13.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.67.12 to 1.67.13.sql"; } }
    }
}
