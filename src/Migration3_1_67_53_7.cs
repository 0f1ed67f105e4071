
/*
 * Inserts one active tblManual row for the email notifications PDF manual, with search keywords,
 * all four role flags false and the video tutorial list [1], then calls UpVersion with 1.67 and
 * 53.
 */
namespace MigrationRunner.Migrations
{
	[FluentMigrator.Migration(246)]
	public class Migration3_1_67_53_7 : Sige3Migration
	{

        public override void Up()
		{
            // The insert has no existence test, so running Up twice adds two rows.
            Insert.IntoTable("tblManual")
                .Row(new { ID = 0, Activo = true, Nome = "Notificações por email", Ficheiro = "SIGWEB000.017-MN-GalmelioSIGE_NotificaçõesPorEmail_PT.pdf", Keywords = "SMTP, Notificações, Email, Alteração de ementa, Refeição não consumida, Utilizador não entrou", RoleEducador = false, RoleEncEducacao = false, RoleFuncionario = false, RoleAluno = false, IDsTutoriaisEmVideo = "[1]" });

            
			UpVersion("1.67", "53");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "53");
		}

		public override string ScriptSimples
		{
			get
			{
				return
						@"
-- ****************
";

			}
		}

		public override string ScriptMulti
		{
			get
			{
				return
						@"
-- ****************
";


			}
		}

	}
}
