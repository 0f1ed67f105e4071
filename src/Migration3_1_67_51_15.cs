/*
 * Makes MultaAtiva (boolean) and MultaPreco (currency) on tblProdutoEscalaoAF nullable as
 * migration 218. Down calls only DeleteVersion, so the columns keep their new definitions after a
 * rollback.
 */
namespace MigrationRunner.Migrations
{
    using System;
    using FluentMigrator;
    using Newtonsoft.Json;
    using NLog;


    [Migration(218)]
    public class Migration3_1_67_51_15 : Sige3Migration
    {
        public override void Up()
        {
            // AlterColumn restates the whole column definition, so each call gives both the type
            // and Nullable.
            Alter.Table("tblProdutoEscalaoAF").AlterColumn("MultaAtiva").AsBoolean().Nullable();
            Alter.Table("tblProdutoEscalaoAF").AlterColumn("MultaPreco").AsCurrency().Nullable() ;

            UpVersion("1.67", "51");
        }

        public override void Down()
        {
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
