/*
 * Redefines the columns Sopa, Prato1, Prato2, Sobremesa and Outros of tblRefeicaoAgenda as
 * nullable strings of length 200, as migration 205, then calls UpVersion.
 */
namespace MigrationRunner.Migrations
{
    using System;
    using FluentMigrator;
    using Newtonsoft.Json;
    using NLog;


    [Migration(205)]
    public class Migration3_1_67_51_2 : Sige3Migration
    {
        public override void Up()
        {
            // Each column gets its own AlterColumn call. SQL Server rejects the change when
            // existing data in a column is longer than 200 characters.
            Alter.Table("tblRefeicaoAgenda").AlterColumn("Sopa").AsString(200).Nullable();
            Alter.Table("tblRefeicaoAgenda").AlterColumn("Prato1").AsString(200).Nullable();
            Alter.Table("tblRefeicaoAgenda").AlterColumn("Prato2").AsString(200).Nullable();
            Alter.Table("tblRefeicaoAgenda").AlterColumn("Sobremesa").AsString(200).Nullable();
            Alter.Table("tblRefeicaoAgenda").AlterColumn("Outros").AsString(200).Nullable();
            
            UpVersion("1.67", "51");
        }

        public override void Down()
        {
            // Only the version call is reversed; the old column definitions are not restored.
            DeleteVersion("1.67", "51");
        }

        public override string ScriptSimples
        {
            get { return @""; }
        }

        public override string ScriptMulti
        {
            get { return @""; }
        }
    }
}
