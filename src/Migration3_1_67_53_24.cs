using System;
using FluentMigrator;
using MigrationRunner.Extensions;
using System.Linq;

namespace MigrationRunner.Migrations
{
    [Migration(263)]
    public class Migration3_1_67_53_24 : Sige3Migration
    {
        public override void Up()
        {
            // The two column checks are independent, so a database holding one column still gets
            // the other.
            if (!Schema.Table("tblCandidaturaFichaASE").Column("FichaASECustomID").Exists())
            {
                Alter.Table("tblCandidaturaFichaASE")
                    .AddColumn("FichaASECustomID").AsString(100).Nullable();
            }

            if (!Schema.Table("tblCandidaturaFichaMAF").Column("FichaMAFCustomID").Exists())
            {
                Alter.Table("tblCandidaturaFichaMAF")
                    .AddColumn("FichaMAFCustomID").AsString(100).Nullable();
            }

            // Each block looks the profile up by name and skips it when no such profile exists. It
            // inserts the key only if the profile does not already hold it, so reruns add no
            // duplicates. The new key is stored with deleted 0 and the current time in UPD.
            Execute.Sql(@"
			IF EXISTS (select * from tblSecurityProfile where Name = 'Gestor produtos') 
				begin
					DECLARE @GestorProdutosID bigint
					SET @GestorProdutosID = (select ID from tblSecurityProfile where Name = 'Gestor produtos')

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @GestorProdutosID and SecurityKey = 'Modulo_Ferramentas')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @GestorProdutosID, 'Modulo_Ferramentas')
					end
				end

				IF EXISTS (select * from tblSecurityProfile where Name = 'Admin') 
				begin
					DECLARE @AdminID bigint
					SET @AdminID = (select ID from tblSecurityProfile where Name = 'Admin')

					IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = @AdminID and SecurityKey = 'Modulo_Ferramentas')
					begin
						insert into tblSecurityProfileKey
						(deleted, UPD, refSecurityProfile, SecurityKey)
						values
						(0, GetDate(), @AdminID, 'Modulo_Ferramentas')
					end
				end");

            UpVersion("1.67", "53");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "53");
        }

        public override string ScriptSimples => string.Empty;

        public override string ScriptMulti => string.Empty;
    }
}
