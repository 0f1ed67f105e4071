/*
 * Migration 199 inserts one tblManual row for another PDF manual, with SettingsKeys set to [1]
 * rather than the [1,2] used by migration 198.
 */
using FluentMigrator;
using MigrationRunner;

namespace MigrationRunner.Migrations
{
	[Migration(199)]
	public class Migration3_1_67_50_3 : Sige3Migration
	{
		public override void Up()
		{
			// This insert is not guarded either, so repeating Up duplicates the row. Down only
			// calls DeleteVersion, so the manual entry stays.
			Insert.IntoTable("tblManual").Row(
				new
				{
					Deleted = 0,
					Enabled = true,
					Nome = "Tipos de contas",
					Ficheiro = "SIGWEB000.015-MN-GalmelioSIGE_TiposDeContas_PT.pdf",
					Pesquisa = "Contas, Subsidios, Artigos de apoio, Suplementos, Visitas de estudo, Autoconsumo, Manuais, Livros",
					LEE = false,
					COOP = false,
					StaffAldevik = false,
					StaffPelviVia = false,
					SettingsKeys = @"[1]",
				});

			UpVersion("1.67", "50");
		}
		public override void Down()
		{
			DeleteVersion("1.67", "50");
		}
		public override string ScriptSimples { get { return @""; } }
		public override string ScriptMulti { get { return @""; } }
	}
}
