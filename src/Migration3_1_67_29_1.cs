/*
 * Merges ByPassLogin settings into QuiosqueComPIN in corConfigParam with one SQL batch, then
 * records version 1.67.29.
 */
using System.Linq;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(127)]
    public class Migration3_1_67_29_1 : Sige3Migration
    {
        public override void Up()
        {
            // Rows are paired by refPosto, with null matching null. The paired QuiosqueComPIN row
            // takes the ByPassLogin Valor, and that ByPassLogin row gets deleted = 99. The last
            // update then renames only the unpaired live ByPassLogin rows. A posto with both keys
            // therefore ends with one QuiosqueComPIN row, not two, and this holds only because the
            // soft delete runs before the rename.
            Execute.Sql(@"

				select 
					configSIGE3.ConfigParamID as SIGE3ID,
					configGalmelioSIGE.ConfigParamID as GalmelioSIGEID, 
					configGalmelioSIGE.Valor
				into #temp_param
				from corConfigParam as configSIGE3
				inner join corConfigParam as configGalmelioSIGE on isnull(configSIGE3.refPosto, 0) = isnull(configGalmelioSIGE.refPosto, 0)
					and configGalmelioSIGE.deleted = 0
					and configGalmelioSIGE.Chave = 'ByPassLogin'
				where 
					configSIGE3.deleted = 0
					and configSIGE3.Chave = 'QuiosqueComPIN'

				update corConfigParam
				set UPD = GETDATE(), USR = -1, PC = -1, Valor = #temp_param.Valor
				from corConfigParam
				inner join #temp_param on corConfigParam.ConfigParamID = #temp_param.SIGE3ID

				update corConfigParam
				set UPD = GETDATE(), USR = -1, PC = -1, deleted = 99
				from corConfigParam
				inner join #temp_param on corConfigParam.ConfigParamID = #temp_param.GalmelioSIGEID

				update corConfigParam
				set UPD = GETDATE(), USR = -1, PC = -1, Chave = 'QuiosqueComPIN'
				where 
					deleted = 0 
					and Chave = 'ByPassLogin'
				
			");

            UpVersion("1.67", "29");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "29");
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
