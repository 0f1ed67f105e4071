/*
 * Adds three nullable columns to three tables. It then repeats the swap of the translation table's
 * refAcessoRegraElevadorProfiles key from tblAcessoRegraElevadorProfiles to tblAcessoRegraProfiles
 * before calling UpVersion("1.66", "0"). Every step is guarded by a schema check. Down only calls
 * DeleteVersion.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(45)]
    public class Migration3_1_66_0 : Sige3Migration
    {
        public override void Up()
        {
            // Codigo holds at most 10 characters, MaxTempoAlmoco is a float and Ordem an Int32,
            // all nullable so existing rows need no default.
            if (!Schema.Table("tblRelogioMotivo").Column("Codigo").Exists())
                Alter.Table("tblRelogioMotivo")
                    .AddColumn("Codigo").AsString(10).Nullable();
            
            if (!Schema.Table("tblHorarioUtilizadoresGrupo").Column("MaxTempoAlmoco").Exists())
                Alter.Table("tblHorarioUtilizadoresGrupo")
                    .AddColumn("MaxTempoAlmoco").AsFloat().Nullable();

            if (!Schema.Table("corPOSPaginaPosto").Column("Ordem").Exists())
                Alter.Table("corPOSPaginaPosto")
                    .AddColumn("Ordem").AsInt32().Nullable();


            // The old key must go before the new one is added on the same column. On a database
            // where migration 44 already made the swap, this check is false and the next is also
            // false, so neither key step runs.
            if (Schema.Table("tblAcessoRegraProfilesTranslation").Constraint("FK_tblAcessoRegraProfilesTranslation_refAcessoRegraElevadorProfiles_tblAcessoRegraElevadorProfiles_ID").Exists())
                Delete.ForeignKey("FK_tblAcessoRegraProfilesTranslation_refAcessoRegraElevadorProfiles_tblAcessoRegraElevadorProfiles_ID")
                    .OnTable("tblAcessoRegraProfilesTranslation");

            if (!Schema.Table("tblAcessoRegraProfilesTranslation").Constraint("FK_tblAcessoRegraProfilesTranslation_refAcessoRegraElevadorProfiles_tblAcessoRegraProfiles_AcessoRegraProfilesID").Exists())
                Create.ForeignKey()
                    .FromTable("tblAcessoRegraProfilesTranslation")
                    .ForeignColumn("refAcessoRegraElevadorProfiles")
                    .ToTable("tblAcessoRegraProfiles")
                    .PrimaryColumn("AcessoRegraProfilesID");

            UpVersion("1.66", "0");
        }
        public override void Down()
        {
            DeleteVersion("1.66", "0");
        }
        public override string ScriptSimples { get { return "From 1.65.12 to 1.66.0.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.65.12 to 1.66.0.sql"; } }

    }
}
