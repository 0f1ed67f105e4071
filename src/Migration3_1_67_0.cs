/*
 * Adds six nullable columns across corPostoHardware, tblUtilizador, tblRefeicaoHistorico and
 * corOperador, each behind its own existence check, then records version 1.67.0. Its scripts start
 * from 1.66.28, and as migration 89 it runs after every lower-numbered migration.
 */
using FluentMigrator;
using System;

namespace MigrationRunner.Migrations
{
    [  Migration(89)]
    public class Migration3_1_67_0 : Sige3Migration
    {
        public override void Up()
        {
            // Each column is checked separately, so a database that already has some of these
            // columns gets only the missing ones instead of failing on the first duplicate.
            if (!Schema.Table("corPostoHardware").Column("CodigoAtivacao").Exists())
                Create.Column("CodigoAtivacao").OnTable("corPostoHardware").AsString(8).Nullable();

            if (!Schema.Table("tblUtilizador").Column("EENIF").Exists())
                Create.Column("EENIF").OnTable("tblUtilizador").AsString(50).Nullable();

            if (!Schema.Table("tblRefeicaoHistorico").Column("CardNumber").Exists())
                Create.Column("CardNumber").OnTable("tblRefeicaoHistorico").AsInt64().Nullable();

            // Ativo, DataAlteracaoPassword and Salt all go on corOperador; because each is
            // nullable, existing operator rows get null in all three.
            if (!Schema.Table("corOperador").Column("Ativo").Exists())
                Create.Column("Ativo").OnTable("corOperador").AsBoolean().Nullable();

            if (!Schema.Table("corOperador").Column("DataAlteracaoPassword").Exists())
                Create.Column("DataAlteracaoPassword").OnTable("corOperador").AsDateTime().Nullable();

            if (!Schema.Table("corOperador").Column("Salt").Exists())
                Create.Column("Salt").OnTable("corOperador").AsString(50).Nullable();



            UpVersion("1.67", "0");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "0");
        }

        public override string ScriptSimples
        {
            get
            {
                return "From 1.66.28 to 1.67.0.sql";
            }
        }

        public override string ScriptMulti
        {
            get
            {
                return "ScriptMultiEntidade 1.66.28 to 1.67.0.sql";
            }
        }
    }
}
