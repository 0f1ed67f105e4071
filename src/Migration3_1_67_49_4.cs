/*
 * Migration 194 registers the SIGAUnidadesAlmoco configuration key through the
 * corConfigParam_Insert procedure and records version 1.67.49.
 */
using System.Linq;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(194)]
    public class Migration3_1_67_49_4 : Sige3Migration
    {
        public override void Up()
        {
            // The T-SQL guard skips the insert when a non-deleted row with this key exists, so a
            // rerun keeps the current value. A soft-deleted row does not block a new one.
            this.Execute.Sql(@"
				if not exists(select ConfigParamID from corConfigParam where deleted = 0 and Chave = 'SIGAUnidadesAlmoco') 
				begin
					exec corConfigParam_Insert  'SIGAUnidadesAlmoco',  0, NULL, 0, NULL, NULL, NULL, NULL, NULL, '71,350,356,1391,1392'
				end
			");

            this.UpVersion("1.67", "49");
        }

        public override void Down()
        {
            this.DeleteVersion("1.67", "49");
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
