/*
 * Rewrites tblPlanoCC.refPlano in one UPDATE statement. Each qualifying row gets the refPlano of
 * the tblTerceiro reached through that row's document.
 */
using System.Linq;
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
    [Migration(228)]
    public class Migration3_1_67_51_25 : Sige3Migration
    {
        public override void Up()
        {
            // A row changes only when it is not deleted, its current plan has a non-deleted
            // tblUtilizadorConta with tipo 1, and its document has TipoDocumentoTipo -6, no
            // refUtilizador and a tblTerceiro. For example, a row with refPlano 10, a tipo 1
            // account on plan 10 and a tblTerceiro with refPlano 25 ends with refPlano 25. Several
            // matching accounts repeat a PlanoCCID in L, but each copy carries the same
            // tblTerceiro.refPlano, so the result is unchanged.
            Execute.Sql(@"
				update tblPlanoCC 
				set refPlano = L.refPlano 
				from (
					select tblPlanoCC.PlanoCCID,  tblTerceiro.refPlano
					from tblPlanoCC
					inner join tblUtilizadorConta on tblUtilizadorConta.refPlano = tblPlanoCC.refPlano
						and tblUtilizadorConta.deleted = 0
						and tblUtilizadorConta.tipo = 1
					inner join tblDocumento on tblPlanoCC.refDocumento = tblDocumento.DocumentoID
					inner join tblTerceiro on tblTerceiro.TerceiroID = tblDocumento.refTerceiro
					where 
						tblPlanoCC.deleted = 0
						AND tblDocumento.TipoDocumentoTipo = -6
						and tblDocumento.refUtilizador is null
					) as L
				where L.PlanoCCID = tblPlanoCC.PlanoCCID");

            UpVersion("1.67", "51");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "51");
        }

        public override string ScriptSimples
        {
            get
            {
                return "";
            }
        }
        public override string ScriptMulti
        {
            get
            {
                return "";
            }
        }
    }
}
