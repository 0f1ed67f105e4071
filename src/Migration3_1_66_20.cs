/*
 * Updates the schema for release 1.66.20 and then passes "1.66" and "20" to UpVersion. It creates
 * BioTerminalInfo2 with a key to BioTerminal, retypes IDTerminal on two tables and Quantidade on a
 * third, and adds optional columns elsewhere. Schema checks query the database at once. The Create
 * and Alter steps are only queued and run after Up returns, in the order written.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    /// <summary>
    /// FluentMigrator applies migrations in ascending order of this number, so 73 runs before 74
    /// whatever the class names say.
    /// </summary>
    [Migration(73)]
    public class Migration3_1_66_20 : Sige3Migration
    {
        public override void Up()
        {
            if (!Schema.Table("BioTerminalInfo2").Exists())
            {
                Create.Table("BioTerminalInfo2")
                    .WithStandartColuns(true)
                    .WithColumn("refTerminal").AsInt64().Nullable()
                    .WithColumn("NumUtilizadores").AsInt32().Nullable()
                    .WithColumn("Regras").AsString(1000).Nullable()
                    .WithColumn("FullAccess").AsBoolean().Nullable()
                    .WithColumn("Enviado").AsInt32().Nullable()
                    .WithColumn("Obs").AsString(1000).Nullable();

                Create.ForeignKey()
                    .FromTable("BioTerminalInfo2").ForeignColumn("refTerminal")
                    .ToTable("BioTerminal").PrimaryColumn("TerminalID");
            }

            // The table created above does not exist yet when this check runs, because its
            // creation is only queued. On a fresh database the check finds no Online column and
            // queues the add after the create, so both succeed.
            if (!Schema.Table("BioTerminalInfo2").Column("Online").Exists())
            {
                Alter.Table("BioTerminalInfo2")
                    .AddColumn("Online")
                    .AsBoolean()
                    .Nullable();
            }

            if (Schema.Table("BioTerminalTransfer").Column("IDTerminal").Exists())
            {
                Alter.Column("IDTerminal").OnTable("BioTerminalTransfer")
                  .AsInt64()  
                  .Nullable();
            }

            if (Schema.Table("BioUtilizadorTerminalInfo").Column("IDTerminal").Exists())
            {
                Alter.Column("IDTerminal").OnTable("BioUtilizadorTerminalInfo")
                  .AsString(50)
                  .Nullable();
            }

            if (!Schema.Table("tblComponentesRefeicaoEmenta").Column("refRefeitorio").Exists())
            {
                Alter.Table("tblComponentesRefeicaoEmenta")
                    .AddColumn("refRefeitorio")
                    .AsInt64()
                    .Nullable();
            }

            // This step has no check, so Quantidade must already exist wherever this runs; it is
            // retyped to a nullable double on every run of Up.
            Alter.Table("tblComponentesRefeicaoEmenta")
                    .AlterColumn("Quantidade")
                    .AsDouble()
                    .Nullable();


            if (!Schema.Table("tblUtilizadorAnoLectivo").Column("UltimaDataAlteracaoEscalao").Exists())
                Alter.Table("tblUtilizadorAnoLectivo")
                    .AddColumn("UltimaDataAlteracaoEscalao")
                    .AsDateTime()
                    .Nullable();

            if (!Schema.Table("tblRefeitorio").Column("refArmazem").Exists())
                Alter.Table("tblRefeitorio")
                    .AddColumn("refArmazem")
                    .AsInt64()
                    .Nullable();

            UpVersion("1.66", "20");
        }

        public override void Down()
        {
            // Down only passes the version pair to DeleteVersion and issues no schema changes of
            // its own.
            DeleteVersion("1.66", "20");
        }
        public override string ScriptSimples { get { return "From 1.66.19 to 1.66.20.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.66.19 to 1.66.20.sql"; } }
    }
}
