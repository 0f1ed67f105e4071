/*
 * Adds an elevator floor table and a profile translation table and reshapes the elevator point
 * table. It moves elevator profiles from referencing an elevator point to referencing a floor,
 * then calls UpVersion("1.65", "12"). Schema checks query the database at once, while the Create,
 * Alter, Rename and Delete expressions are queued and run after Up returns, so later checks do not
 * see earlier queued changes. translationMissing and oldColumnExists carry that knowledge forward.
 * Both profile tables are emptied before their keys are repointed.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(44)]
    public class Migration3_1_65_12 : Sige3Migration
    {
        public override void Up()
        {
            #region tblAcessoPontoElevadorPiso
            // The foreign key is created only together with the table, so a table that already
            // exists keeps whatever keys it has.
            if (!Schema.Table("tblAcessoPontoElevadorPiso").Exists())
            {
                Create.Table("tblAcessoPontoElevadorPiso")
                    .WithStandartColuns()
                    .WithColumn("refAcessoPontoElevador").AsInt64().Nullable()
                    .WithColumn("Nome").AsString(50).Nullable()
                    .WithColumn("Rele").AsInt32().Nullable();
                
                Create.ForeignKey()
                    .FromTable("tblAcessoPontoElevadorPiso")
                    .ForeignColumn("refAcessoPontoElevador")
                    .ToTable("tblAcessoPontoElevador")
                    .PrimaryColumn("ID");
            }
            #endregion tblAcessoPontoElevadorPiso


            #region tblAcessoRegraProfilesTranslation
            // Captured before the table is queued for creation, because a later Exists check would
            // still report it missing. The key cleanup near the end must know the table is new.
            bool translationMissing = !Schema.Table("tblAcessoRegraProfilesTranslation").Exists();
            if (translationMissing)
            {
                Create.Table("tblAcessoRegraProfilesTranslation")
                    .WithStandartColuns()
                    .WithColumn("refAcessoRegraProfiles").AsInt64().Nullable()
                    .WithColumn("refAcessoRegraElevadorProfiles").AsInt64().Nullable()
                    .WithColumn("refTerminalID").AsInt64().Nullable();

                Create.ForeignKey()
                    .FromTable("tblAcessoRegraProfilesTranslation")
                    .ForeignColumn("refAcessoRegraProfiles")
                    .ToTable("tblAcessoRegraProfiles")
                    .PrimaryColumn("AcessoRegraProfilesID");

                Create.ForeignKey()
                    .FromTable("tblAcessoRegraProfilesTranslation")
                    .ForeignColumn("refAcessoRegraElevadorProfiles")
                    .ToTable("tblAcessoRegraElevadorProfiles")
                    .PrimaryColumn("ID");
            }
            #endregion tblAcessoRegraProfilesTranslation

            // The point-level Rele column is dropped, while the new floor table carries its own
            // Rele column; no values are copied between them.
            if (Schema.Table("tblAcessoPontoElevador").Column("Rele").Exists())
                Delete.Column("Rele").FromTable("tblAcessoPontoElevador");

            if (!Schema.Table("tblAcessoPontoElevador").Column("NumeroPisos").Exists())
                Alter.Table("tblAcessoPontoElevador")
                    .AddColumn("NumeroPisos").AsInt32().Nullable();

            if (!Schema.Table("tblAcessoPontoElevador").Column("ReleTimeout").Exists())
                Alter.Table("tblAcessoPontoElevador")
                    .AddColumn("ReleTimeout").AsInt64().Nullable();

            // Translation rows are deleted first because they reference elevator profile rows
            // through an existing or queued foreign key. Emptying both tables also means no
            // existing refAcessoPontoElevador value can violate the new key to the floor table.
            Delete.FromTable("tblAcessoRegraProfilesTranslation").AllRows();
            Delete.FromTable("tblAcessoRegraElevadorProfiles").AllRows();

            // The rename keeps the column data type, so the following alter makes it a nullable
            // Int64 to match the floor table key; the rename is only queued, so either name counts.
            bool oldColumnExists = Schema.Table("tblAcessoRegraElevadorProfiles").Column("refAcessoPontoElevador").Exists();
            if (oldColumnExists)
                Rename.Column("refAcessoPontoElevador").OnTable("tblAcessoRegraElevadorProfiles").To("refAcessoPontoElevadorPiso");

            if (oldColumnExists || Schema.Table("tblAcessoRegraElevadorProfiles").Column("refAcessoPontoElevadorPiso").Exists())
                Alter.Table("tblAcessoRegraElevadorProfiles")
                    .AlterColumn("refAcessoPontoElevadorPiso").AsInt64().Nullable();

            // The name checked is the one FluentMigrator generates by default for this key (FK_,
            // source table, column, target table, target column), so a rerun finds it and skips
            // creation.
            if (!Schema.Table("tblAcessoRegraElevadorProfiles").Constraint("FK_tblAcessoRegraElevadorProfiles_refAcessoPontoElevadorPiso_tblAcessoPontoElevadorPiso_ID").Exists())
                Create.ForeignKey()
                    .FromTable("tblAcessoRegraElevadorProfiles")
                    .ForeignColumn("refAcessoPontoElevadorPiso")
                    .ToTable("tblAcessoPontoElevadorPiso")
                    .PrimaryColumn("ID");

            // Drops the key that tied the profile column to tblAcessoPontoElevador; the check is
            // by name, so a key stored under any other name is left in place.
            if (Schema.Table("tblAcessoRegraElevadorProfiles").Constraint("FK_tblAcessoRegraElevadorProfiles_tblAcessoPontoElevador").Exists())
                Delete.ForeignKey("FK_tblAcessoRegraElevadorProfiles_tblAcessoPontoElevador")
                    .OnTable("tblAcessoRegraElevadorProfiles");


            // The old key is dropped before refAcessoRegraElevadorProfiles is repointed at
            // tblAcessoRegraProfiles, because one column cannot satisfy both targets; a table only
            // queued above gets that old key too.
            if (translationMissing || Schema.Table("tblAcessoRegraProfilesTranslation").Constraint("FK_tblAcessoRegraProfilesTranslation_refAcessoRegraElevadorProfiles_tblAcessoRegraElevadorProfiles_ID").Exists())
                Delete.ForeignKey("FK_tblAcessoRegraProfilesTranslation_refAcessoRegraElevadorProfiles_tblAcessoRegraElevadorProfiles_ID")
                    .OnTable("tblAcessoRegraProfilesTranslation");

            // Afterwards both refAcessoRegraProfiles and refAcessoRegraElevadorProfiles point at
            // tblAcessoRegraProfiles.AcessoRegraProfilesID. When the table is new, this check sees
            // no constraint and the key is created.
            if (!Schema.Table("tblAcessoRegraProfilesTranslation").Constraint("FK_tblAcessoRegraProfilesTranslation_refAcessoRegraElevadorProfiles_tblAcessoRegraProfiles_AcessoRegraProfilesID").Exists())
                Create.ForeignKey()
                    .FromTable("tblAcessoRegraProfilesTranslation")
                    .ForeignColumn("refAcessoRegraElevadorProfiles")
                    .ToTable("tblAcessoRegraProfiles")
                    .PrimaryColumn("AcessoRegraProfilesID");

            UpVersion("1.65", "12");
        }
        /// <summary>
        /// Down only calls DeleteVersion; tables, columns, keys and the deleted rows stay as Up
        /// left them.
        /// </summary>
        public override void Down()
        {
            DeleteVersion("1.65", "12");
        }

        public override string ScriptSimples { get { return "From 1.65.11 to 1.65.12.sql"; } }
        public override string ScriptMulti { get { return "ScriptMultiEntidade 1.65.11 to 1.65.12.sql"; } }
    }
}
