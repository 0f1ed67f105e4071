/*
 * Creates tblTipoDocumentoSerieAT only when it is absent, with a foreign key to
 * tblTipoDocumentoSerie and nullable columns for state, cancellation, document class and type,
 * numbering start, certificate number and last error, then passes version 1.67 build 38 to
 * UpVersion.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(148)]
	public class Migration3_1_67_38_1 : Sige3Migration
	{
		public override void Up()
		{
			#region Release_3_1_67_38

			if (!Schema.Table("tblTipoDocumentoSerieAT").Exists())
				Create.Table("tblTipoDocumentoSerieAT")
						.WithStandartColuns(true)
						.WithColumn("refTipoDocumentoSerie").AsInt64().Nullable().ForeignKey("tblTipoDocumentoSerie", "TipoDocumentoSerieID")
						.WithColumn("Estado").AsString(1).Nullable()
						.WithColumn("MotivoAnulacao").AsString(2).Nullable()
						.WithColumn("DeclaracaoNaoEmissao").AsBoolean().Nullable()
						.WithColumn("Justificacao").AsString(4000).Nullable()
						.WithColumn("TipoSerie").AsString(1).Nullable()
						.WithColumn("ClasseDoc").AsString(2).Nullable()
						.WithColumn("TipoDoc").AsString(2).Nullable()
						.WithColumn("NumInicialSeq").AsString().Nullable()
						.WithColumn("DataInicioPrevUtiliz").AsDateTime().Nullable()
						.WithColumn("NumCertSWFatur").AsString(50).Nullable()
						.WithColumn("MeioProcessamento").AsString(2).Nullable()
						.WithColumn("UltimoErro").AsString(500).Nullable();
			#endregion

			UpVersion("1.67", "38");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "38");
		}

		public override string ScriptSimples { get { return ""; } }

		public override string ScriptMulti { get { return ""; } }
	}
}
