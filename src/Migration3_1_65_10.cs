/*
 * Creates tblAcessoPontoElevadorPiso keyed to tblAcessoPontoElevador and
 * tblAcessoRegraProfilesTranslation, replaces the Rele column of tblAcessoPontoElevador with
 * NumeroPisos and ReleTimeout, empties two profile tables, and repoints
 * tblAcessoRegraElevadorProfiles to the new table through a renamed column. Most steps are guarded
 * by schema checks, so a partly upgraded database gets only what it lacks. The checks read the
 * database when called, while the changes are queued and run after Up returns, so no check sees an
 * earlier step's change.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
    [Migration(42)]
    public class Migration3_1_65_10 : Sige3Migration
    {
        public override void Up()
        {
            if (!this.Schema.Table("tblAcessoPontoElevadorPiso").Exists())
            {
                this.Create.Table("tblAcessoPontoElevadorPiso")
                        .WithStandartColuns(false)
                        .WithColumn("refAcessoPontoElevador").AsInt64().Nullable()
                        .WithColumn("Nome").AsString(50).Nullable()
                        .WithColumn("Rele").AsInt32().Nullable()
                ;
                // The key is created only together with the table, so a database that already has
                // the table keeps whatever keys it has.
                this.Create.ForeignKey()
                .FromTable("tblAcessoPontoElevadorPiso").ForeignColumn("refAcessoPontoElevador")
                .ToTable("tblAcessoPontoElevador").PrimaryColumn("ID");


            }

            // The flag is read before the table is queued; later checks would still see the table
            // as absent, so the flag is used in their place below.
            bool translationMissing = !this.Schema.Table("tblAcessoRegraProfilesTranslation").Exists();
            if (translationMissing)
            {
                this.Create.Table("tblAcessoRegraProfilesTranslation")
                        .WithStandartColuns(false)
                        .WithColumn("refAcessoRegraProfiles").AsInt64().Nullable()
                        .WithColumn("refAcessoRegraElevadorProfiles").AsInt64().Nullable()
                        .WithColumn("refTerminalID").AsInt64().Nullable()
                ;

                this.Create.ForeignKey()
                .FromTable("tblAcessoRegraProfilesTranslation").ForeignColumn("refAcessoRegraProfiles")
                .ToTable("tblAcessoRegraProfiles").PrimaryColumn("AcessoRegraProfilesID");

                // Because translationMissing is true whenever this block runs, this key is deleted
                // again further down, and a new table ends with only the key to
                // tblAcessoRegraProfiles.
                this.Create.ForeignKey()
                .FromTable("tblAcessoRegraProfilesTranslation").ForeignColumn("refAcessoRegraElevadorProfiles")
                .ToTable("tblAcessoRegraElevadorProfiles").PrimaryColumn("ID");
            }

            // Each column change on tblAcessoPontoElevador has its own check, so a database that
            // already has some of them gets only the rest.
            if (this.Schema.Table("tblAcessoPontoElevador").Column("Rele").Exists())
                this.Delete.Column("Rele").FromTable("tblAcessoPontoElevador");

            if (!this.Schema.Table("tblAcessoPontoElevador").Column("NumeroPisos").Exists())
                this.Alter.Table("tblAcessoPontoElevador").AddColumn("NumeroPisos").AsInt32().Nullable();

            if (!this.Schema.Table("tblAcessoPontoElevador").Column("ReleTimeout").Exists())
                this.Alter.Table("tblAcessoPontoElevador").AddColumn("ReleTimeout").AsInt64().Nullable();

            // Translation rows go first because of their key to tblAcessoRegraElevadorProfiles;
            // emptying the latter also leaves no old values in the renamed column to break the new
            // key to tblAcessoPontoElevadorPiso.
            this.Delete.FromTable("tblAcessoRegraProfilesTranslation").AllRows();
            this.Delete.FromTable("tblAcessoRegraElevadorProfiles").AllRows();

            // The rename runs before the alter and foreign key below, which all use the new name.
            // The rename is only queued, so the alter also runs while the old name still stands.
            bool oldColumnExists = this.Schema.Table("tblAcessoRegraElevadorProfiles").Column("refAcessoPontoElevador").Exists();
            if (oldColumnExists)
                this.Rename.Column("refAcessoPontoElevador").OnTable("tblAcessoRegraElevadorProfiles").To("refAcessoPontoElevadorPiso");

            // After a queued rename the check cannot yet see the new name, so oldColumnExists
            // decides; otherwise the check finds a column renamed by an earlier run.
            if (oldColumnExists || this.Schema.Table("tblAcessoRegraElevadorProfiles").Column("refAcessoPontoElevadorPiso").Exists())
                this.Alter.Table("tblAcessoRegraElevadorProfiles").AlterColumn("refAcessoPontoElevadorPiso").AsInt64().Nullable();

            // FluentMigrator names an unnamed foreign key FK_ plus from table, column, to table
            // and column, so this looks for the key the next Create makes.
            if (!this.Schema.Table("tblAcessoRegraElevadorProfiles").Constraint("FK_tblAcessoRegraElevadorProfiles_refAcessoPontoElevadorPiso_tblAcessoPontoElevadorPiso_ID").Exists())
                this.Create.ForeignKey()
                .FromTable("tblAcessoRegraElevadorProfiles").ForeignColumn("refAcessoPontoElevadorPiso")
                .ToTable("tblAcessoPontoElevadorPiso").PrimaryColumn("ID");

            if (this.Schema.Table("tblAcessoRegraElevadorProfiles").Constraint("FK_tblAcessoRegraElevadorProfiles_tblAcessoPontoElevador").Exists())
                this.Delete.ForeignKey("FK_tblAcessoRegraElevadorProfiles_tblAcessoPontoElevador").OnTable("tblAcessoRegraElevadorProfiles");

            // refAcessoRegraElevadorProfiles is repointed from tblAcessoRegraElevadorProfiles to
            // tblAcessoRegraProfiles, also when the table and its old key were only queued above.
            if (translationMissing || this.Schema.Table("tblAcessoRegraProfilesTranslation").Constraint("FK_tblAcessoRegraProfilesTranslation_refAcessoRegraElevadorProfiles_tblAcessoRegraElevadorProfiles_ID").Exists())
                this.Delete.ForeignKey("FK_tblAcessoRegraProfilesTranslation_refAcessoRegraElevadorProfiles_tblAcessoRegraElevadorProfiles_ID").OnTable("tblAcessoRegraProfilesTranslation");

            // On a table queued in this run the check finds nothing and the key is created; on an
            // existing table the generated name shows whether it is there.
            if (!this.Schema.Table("tblAcessoRegraProfilesTranslation").Constraint("FK_tblAcessoRegraProfilesTranslation_refAcessoRegraElevadorProfiles_tblAcessoRegraProfiles_AcessoRegraProfilesID").Exists())
                this.Create.ForeignKey()
                .FromTable("tblAcessoRegraProfilesTranslation").ForeignColumn("refAcessoRegraElevadorProfiles")
                .ToTable("tblAcessoRegraProfiles").PrimaryColumn("AcessoRegraProfilesID");
                
            UpVersion("1.65", "10");
        }

        public override void Down()
        {
          DeleteVersion("1.65", "10");
        }

        public override string ScriptSimples
        {
            get { return @"From 1.65.9 to 1.65.10.sql"; }
        }

        public override string ScriptMulti
        {
            get { return @"ScriptMultiEntidade 1.65.9 to 1.65.10.sql"; }
        }
    }
}
