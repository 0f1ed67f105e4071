/*
 * Creates tblAmaCertificadoAssinatura only when no table of that name exists, then passes version
 * 1.67 build 36 to UpVersion; Down does not drop the table.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(144)]
	public class Migration3_1_67_36_1 : Sige3Migration
	{

		public override void Up()
		{
			#region Release_3_1_67_36

			// The check is on the table alone, so an existing table is kept as it is, even if its
			// columns differ from the ones listed here.
			if (!Schema.Table("tblAmaCertificadoAssinatura").Exists())
				Create.Table("tblAmaCertificadoAssinatura").WithStandartColuns(true)
					.WithColumn("Nome").AsString(200).NotNullable()
					.WithColumn("Ativo").AsBoolean().NotNullable()
					.WithColumn("DataCriacao").AsDateTime().NotNullable()
					.WithColumn("Observacoes").AsString(200).NotNullable()
					.WithColumn("LimiteAssinaturas").AsInt32().NotNullable()
					.WithColumn("NumeroAssinaturasUtilizadas").AsInt32().NotNullable()
					.WithColumn("Tokens").AsString(4000).Nullable()
					.WithColumn("AccountExpirationDate").AsDateTime().Nullable() // A conta não é válida depois desta data
					.WithColumn("SignatureCredentials").AsString(8000).Nullable(); // Credenciais para assinar os documentos

			#endregion

			UpVersion("1.67", "36");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "36");
		}

		public override string ScriptSimples { get { return ""; } }

		public override string ScriptMulti { get { return ""; } }
	}
}
