/*
 * Step 83 adds a nullable 200-character NomeCartao column to both tblCartaoPedidoLinha and
 * tblUtilizador and creates tblCartaoPedidoConfiguracao, each only when missing. It then records
 * version 1.66 build 26. The new table's refCartaoPedido column references tblCartaoPedido, so
 * that table must already exist when this step runs.
 */
using System;
using FluentMigrator; 
using MigrationRunner.Extensions;

namespace MigrationRunner.Migrations
{
    [Migration(83)]    
    public class Migration3_1_66_26_1 : Sige3Migration
    {
        public override void Up()
        {                        
            // The two NomeCartao columns are checked separately, so one can be added even where
            // the other already exists.
            if (!Schema.Table("tblCartaoPedidoLinha").Column("NomeCartao").Exists()) 
                Create.Column("NomeCartao").OnTable("tblCartaoPedidoLinha").AsString(200).Nullable();
            if (!Schema.Table("tblUtilizador").Column("NomeCartao").Exists()) 
                Create.Column("NomeCartao").OnTable("tblUtilizador").AsString(200).Nullable();              
            #region tblCartaoPedidoConfiguracao
            if (!Schema.Table("tblCartaoPedidoConfiguracao").Exists())
            {
                // Every column beyond those from WithStandartColuns(false) is nullable, so a row
                // needs none of them filled. Validade uses AsDate and stores a date without a
                // time.
                Create.Table("tblCartaoPedidoConfiguracao")
                .WithStandartColuns(false)
                .WithColumn("refCartaoPedido").AsInt64().Nullable().ForeignKey("tblCartaoPedido", "CartaoPedidoID")
                .WithColumn("NomeTipoAbreviatura").AsInt32().Nullable()
                .WithColumn("NomeMaxCaracteres").AsInt32().Nullable()
                .WithColumn("ComValidade").AsBoolean().Nullable()
                .WithColumn("Validade").AsDate().Nullable()
                .WithColumn("AtribuirCartoes").AsBoolean().Nullable()
                .WithColumn("SequenciaNumeroInicial").AsBoolean().Nullable()
                .WithColumn("UsaNumeroCartao").AsBoolean().Nullable()
                .WithColumn("UsaNumeroProcesso").AsBoolean().Nullable()
                .WithColumn("NumeroInicial").AsInt64().Nullable()
                .WithColumn("ImprimirNome").AsBoolean().Nullable()
                .WithColumn("ImprimirNumero").AsBoolean().Nullable()
                .WithColumn("ImprimirTipoUtilizador").AsBoolean().Nullable()
                .WithColumn("ImprimirNumeroProcesso").AsBoolean().Nullable()
                .WithColumn("ImprimirNumeroProcessoObrigatorio").AsBoolean().Nullable()
                .WithColumn("ImprimirTurma").AsBoolean().Nullable()
                .WithColumn("ImprimirTurmaObrigatorio").AsBoolean().Nullable()
                .WithColumn("ImprimirFotografia").AsBoolean().Nullable()
                .WithColumn("ImprimirFotografiaObrigatorio").AsBoolean().Nullable()
                ;                                  
            }
            #endregion                                                                                 
            UpVersion("1.66", "26");     
        }
 
        public override void Down() 
        {            
        }

        public override string ScriptSimples { get { return ""; } }
        public override string ScriptMulti { get { return ""; } }
    }
}
