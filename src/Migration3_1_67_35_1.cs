/*
 * Migration 140 drops tblLoginUtilizadorPerfil, tblLoginPerfilLinha, tblLoginPerfil and tblLogin
 * in that order, each only if it exists, then records version 1.67.35.
 */
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(140)]
    public class Migration3_1_67_35_1 : Sige3Migration
    {
        public override void Up()
        {
            // Each table is checked on its own, so any that is already gone is skipped without an
            // error.
            if (Schema.Table("tblLoginUtilizadorPerfil").Exists())
            {
                Delete.Table("tblLoginUtilizadorPerfil");
            }

            if (Schema.Table("tblLoginPerfilLinha").Exists())
            {
                Delete.Table("tblLoginPerfilLinha");
            }

            if (Schema.Table("tblLoginPerfil").Exists())
            {
                Delete.Table("tblLoginPerfil");
            }

            if (Schema.Table("tblLogin").Exists())
            {
                Delete.Table("tblLogin");
            }

            UpVersion("1.67", "35");
        }

        /// <summary>
        /// Down only removes the version record, and the dropped tables and their data are not
        /// recreated.
        /// </summary>
        public override void Down()
        {
            DeleteVersion("1.67", "35");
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
