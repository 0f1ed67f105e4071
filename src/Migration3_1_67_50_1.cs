/*
 * Migration 197 deletes every tblSecurityProfileKey row whose key is RefeitorioOferecer, then
 * repeats the 1.67/50 version call. Down brings none of those rows back.
 */
using FluentMigrator;
using MigrationRunner;

namespace MigrationRunner.Migrations
{
	[Migration(197)]
	public class Migration3_1_67_50_1 : Sige3Migration
	{
		public override void Up()
		{
			Execute.Sql("delete tblSecurityProfileKey where SecurityKey = 'RefeitorioOferecer'");

			UpVersion("1.67", "50");
		}
		public override void Down()
		{
			DeleteVersion("1.67", "50");
		}
		public override string ScriptSimples { get { return @""; } }
		public override string ScriptMulti { get { return @""; } }
	}
}
