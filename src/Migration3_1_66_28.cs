/*
 * Drops tblDocumentoCarregamentoMB.Referencia and turns tblCartaoPedidoConfiguracao.Validade into
 * a nullable DateTime, each only if the column exists, then passes version 1.66 build 28 to
 * UpVersion.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(87)]
	public class Migration3_1_66_28 : Sige3Migration
	{
		public override void Up()
		{
			if (Schema.Table("tblDocumentoCarregamentoMB").Column("Referencia").Exists())
				Delete.Column("Referencia").FromTable("tblDocumentoCarregamentoMB");

			if (Schema.Table("tblCartaoPedidoConfiguracao").Column("Validade").Exists())
				Alter.Table("tblCartaoPedidoConfiguracao").AlterColumn("Validade").AsDateTime().Nullable();

			UpVersion("1.66", "28");
		}

		/// <summary>
		/// Down restores neither the dropped column nor the old Validade type; it only calls
		/// DeleteVersion.
		/// </summary>
		public override void Down()
		{
			DeleteVersion("1.66", "28");
		}

		public override string ScriptSimples { get { return "From 1.66.27 to 1.66.28.sql"; } }

		public override string ScriptMulti { get { return "ScriptMultiEntidade 1.66.27 to 1.66.28.sql"; } }
	}
}
