/*
 * Moves the tblCartao column Perfil to the name NovaIMSPerfil, and adds a nullable integer
 * NovaIMSEstado column when it is missing. It then calls UpVersion with "1.67" and "51".
 */
using System;
using FluentMigrator;
using System.Data.SqlClient;

namespace MigrationRunner.Migrations
{
    [Migration(223)]
    public class Migration3_1_67_51_20 : Sige3Migration
    {
        public override void Up()
        {
            if (Schema.Table("tblCartao").Column("Perfil").Exists())
            {
                // If NovaIMSPerfil already exists, Perfil is deleted instead of renamed, so its
                // values are discarded rather than merged. If Perfil is absent, neither branch
                // runs.
                if(!Schema.Table("tblCartao").Column("NovaIMSPerfil").Exists())
                    Rename.Column("Perfil").OnTable("tblCartao").To("NovaIMSPerfil");
                else
                    Delete.Column("Perfil").FromTable("tblCartao");
            }
            if (!Schema.Table("tblCartao").Column("NovaIMSEstado").Exists())
            {
                Alter.Table("tblCartao").AddColumn("NovaIMSEstado").AsInt32().Nullable();
            }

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
