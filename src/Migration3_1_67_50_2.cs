/*
 * Migration 198 inserts one tblManual row that lists a PDF manual, with its search terms in
 * Pesquisa and a bracketed list of keys in SettingsKeys.
 */
using FluentMigrator;
using MigrationRunner;

namespace MigrationRunner.Migrations
{
	[Migration(198)]
	public class Migration3_1_67_50_2 : Sige3Migration
	{
		public override void Up()
		{
			// No existence check guards the insert, so running Up again after Down adds a second
			// identical row. Down calls only DeleteVersion and leaves the row in place.
			Insert.IntoTable("tblManual").Row(
				new
				{
					Deleted = 0,
					Enabled = true,
					Nome = "Gestão de cauções",
					Ficheiro = "SIGWEB000.014-MN-GalmelioSIGE_GestãoDeCauções_PT.pdf",
					Pesquisa = "Cauções, Devolver caução, Faturar caução, Produtos para caução, Disponibilidade de caução",
					LEE = false,
					COOP = false,
					StaffAldevik = false,
					StaffPelviVia = false,
					SettingsKeys = @"[1,2]",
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
