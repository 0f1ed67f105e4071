/*
 * Inserts one row into tblManual that records a PDF file name, its description and a keyword
 * string, then calls UpVersion with "1.67" and "51".
 */
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
    [Migration(227)]
    public class Migration3_1_67_51_24 : Sige3Migration
    {
        public override void Up()
        {
            // Each property of the anonymous object is written to the column of the same name. The
            // insert has no duplicate check, so the row is added again each time this Up executes.
            Insert.IntoTable("tblManual").Row(new
            {
                Ordem = 0
                , Activo = true
                , Descricao = "Active directory"
                , Ficheiro = "SIGWEB000.016-MN-InovarSIGE_ActiveDirectory_PT.pdf"
                , PalavrasChaves = "LDAP, Domínio, Autenticação, Active directory"
                , Banner = false
                , Relatorio = false
                , TOC = false
                , HTML = false
                , menuId = "[1]"
            });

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
