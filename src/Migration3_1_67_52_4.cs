/*
 * Seeds two corConfigParam keys, ServidorMB and APIPagamentoTipos, then calls UpVersion for 1.67
 * step 52.
 */
using System.Linq;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(234)]
	public class Migration3_1_67_52_4 : Sige3Migration
	{
		public override void Up()
		{
			// Each key is inserted only when no row with deleted 0 holds that key. A row that is
			// only soft-deleted does not block the insert. The APIPagamentoTipos value is written
			// unquoted, unlike the ServidorMB value.
			Execute.Sql(@"
				IF NOT EXISTS (select * from corConfigParam where chave = 'ServidorMB' and deleted = 0)
				begin
					insert into corConfigParam (deleted, UPD, Chave, Valor)
					values (0, GETDATE(), 'ServidorMB', 'https://walletapi.quabelor.pt')
				end

				IF NOT EXISTS (select * from corConfigParam where chave = 'APIPagamentoTipos' and deleted = 0)
				begin
					insert into corConfigParam (deleted, UPD, Chave, Valor)
					values (0, GETDATE(), 'APIPagamentoTipos', 2)
				end
            ");

			UpVersion("1.67", "52");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "52");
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
