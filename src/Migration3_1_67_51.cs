/*
 * Migration 203 marks version 1.67 build 51 by passing the same pair to UpVersion and
 * DeleteVersion, and it names two SQL script files.
 */
using FluentMigrator;
using MigrationRunner;

namespace MigrationRunner.Migrations
{
	[Migration(203)]
	public class Migration3_1_67_51 : Sige3Migration
	{
		public override void Up()
		{
			UpVersion("1.67", "51");
		}
		public override void Down()
		{
			DeleteVersion("1.67", "51");
		}
		public override string ScriptSimples
		{
			get { return @"From 1.67.50 to 1.67.51.sql"; }
		}
		public override string ScriptMulti
		{
			get
			{
				return @"ScriptMultiEntidade 1.67.50 to 1.67.51.sql";
			}
		}
	}
}
