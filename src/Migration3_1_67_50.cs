/*
 * FluentMigrator migration 196 marks version 1.67 build 50 by passing the same pair to UpVersion
 * and DeleteVersion, and it names two SQL script files.
 */
using FluentMigrator;
using MigrationRunner;

namespace MigrationRunner.Migrations
{
	[Migration(196)]
	public class Migration3_1_67_50 : Sige3Migration
	{
		public override void Up()
		{
			UpVersion("1.67", "50");
		}
		public override void Down()
		{
			DeleteVersion("1.67", "50");
		}
		public override string ScriptSimples
		{
			get { return @"From 1.67.49 to 1.67.50.sql"; }
		}
		public override string ScriptMulti
		{
			get
			{
				return @"ScriptMultiEntidade 1.67.49 to 1.67.50.sql";
			}
		}
	}
}
