/*
 * Renames table tblApoioFamilaPresenca to tblApoioFamiliaPresenca together with its primary key
 * and five foreign keys, then adds two nullable 50-character columns, ATUtilizador and ATSenha, to
 * tblEntidade where they are missing. Up ends by calling UpVersion with "1.67" and "51". Down
 * changes no schema and only calls DeleteVersion with the same pair.
 */
using System;
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
    [Migration(214)]
    public class Migration3_1_67_51_11 : Sige3Migration
    {
        public override void Up()
        {
            // Renaming a table with sp_rename leaves its constraint names as they were, so each
            // key is renamed by its own statement. None of these statements checks for existence,
            // so any one fails if its old name is no longer present.
            Execute.Sql("EXEC sp_rename 'tblApoioFamilaPresenca', 'tblApoioFamiliaPresenca'");
            Execute.Sql("EXEC sp_rename 'PK_tblApoioFamilaPresenca', 'PK_tblApoioFamiliaPresenca'");
            Execute.Sql("EXEC sp_rename 'FK_tblApoioFamilaPresenca_refAnoLectivo_tblAnoLectivo_ID', 'FK_tblApoioFamiliaPresenca_refAnoLectivo_tblAnoLectivo_ID'");
            Execute.Sql("EXEC sp_rename 'FK_tblApoioFamilaPresenca_refDocumentoLinha_tblDocumentoLinha_ID', 'FK_tblApoioFamiliaPresenca_refDocumentoLinha_tblDocumentoLinha_ID'");
            Execute.Sql("EXEC sp_rename 'FK_tblApoioFamilaPresenca_refOperador_corOperador_OperadorID', 'FK_tblApoioFamiliaPresenca_refOperador_corOperador_OperadorID'");
            Execute.Sql("EXEC sp_rename 'FK_tblApoioFamilaPresenca_refProduto_tblProduto_ProdutoID', 'FK_tblApoioFamiliaPresenca_refProduto_tblProduto_ProdutoID'");
            Execute.Sql("EXEC sp_rename 'FK_tblApoioFamilaPresenca_refUtilizador_tblUtilizador_UtilizadorID', 'FK_tblApoioFamiliaPresenca_refUtilizador_tblUtilizador_UtilizadorID'");

            // Each column is added only when it is absent, so these two steps also succeed on a
            // database that already has them.
            if (!Schema.Table("tblEntidade").Column("ATUtilizador").Exists())
                Alter.Table("tblEntidade").AddColumn("ATUtilizador").AsString(50).Nullable();
            if (!Schema.Table("tblEntidade").Column("ATSenha").Exists())
                Alter.Table("tblEntidade").AddColumn("ATSenha").AsString(50).Nullable();

            UpVersion("1.67", "51");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "51");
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
