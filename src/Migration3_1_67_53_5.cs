
/*
 * Inserts one active tblManual entry for a PDF manual, with its search keywords, all four role
 * flags false and the video tutorial list [1,6], then calls UpVersion with 1.67 and 53.
 */
namespace MigrationRunner.Migrations
{
	[FluentMigrator.Migration(244)]
	public class Migration3_1_67_53_5 : Sige3Migration
	{

        public override void Up()
		{
            // No existence test guards this insert, so each run of Up adds another row.
            Insert.IntoTable("tblManual")
                .Row(new { ID = 0, Activo = true, Nome = "Configuração e utilização AAAF", Ficheiro = "SIGWEB000.018-MN-GalmelioSIGE_ConfiguraçãoUtilizaçãoAAAF_PT.pdf", Keywords = "Atividades de animação e apoio à família, AAAF, Candidaturas, Presenças, Refeições, Escalão, Prolongamentos, Almoça comigo, Transportes", RoleEducador = false, RoleEncEducacao = false, RoleFuncionario = false, RoleAluno = false, IDsTutoriaisEmVideo = "[1,6]" });

            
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
