/*
 * Migration 166 creates the CaixaCarregamentoMB config parameter when no live entry exists,
 * copying its value from CaixaMB, and records version 1.67.43 again.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(166)]
    public class Migration3_1_67_43_7 : Sige3Migration
    {

        public override void Up()
        {
            // When CaixaMB has no live row, @valor stays NULL and the new parameter is inserted
            // with a NULL value.
            Execute.Sql(@"
						if(not exists(select ConfigParamID from corConfigParam where deleted = 0 and Chave = 'CaixaCarregamentoMB'))
						begin
							declare @valor nvarchar(50)
							set @valor = (select top 1 Valor from corConfigParam where deleted = 0 and Chave = 'CaixaMB')

							EXEC corConfigParam_Insert 'CaixaCarregamentoMB', 0, null, null, null, null, null, null, null, @valor 
						end
						");

            this.UpVersion("1.67", "43");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "43");
        }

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
