/*
 * Gives the EnvioEmail scheduled task a periodicity row when it has none, then calls UpVersion
 * with 1.67 and 53. Nothing is inserted if no task has that Chave or if the task already has any
 * periodicity row. Otherwise one row named 1 minutos is added with Tipo 1, Valor 1, a fixed start
 * date, the current time in UPD and deleted set to 0.
 */
using System;
using MigrationRunner.Extensions;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(254)]
	public class Migration3_1_67_53_15 : Sige3Migration
	{
		public override void Up()
		{
			Execute.Sql(@"
				IF EXISTS (select * from tblScheduleTasks where Chave = 'EnvioEmail')
				begin
					DECLARE @EnvioEmailID bigint
					SET @EnvioEmailID = (select ID from tblScheduleTasks where Chave = 'EnvioEmail')

					IF NOT EXISTS (select * from tblSchedulePeriodicity where refScheduleTask = @EnvioEmailID)
					begin
						insert into tblSchedulePeriodicity
						(Name, Tipo, Valor, Inicio, UPD, deleted, refScheduleTask)
						values
						('1 minutos', 1, 1, '20230101',GetDate(), 0, @EnvioEmailID)
					end
				end
			");
			UpVersion("1.67", "53");
		}

		public override void Down()
		{
			DeleteVersion("1.67", "53");
		}

		public override String ScriptSimples { get { return ""; } }

		public override String ScriptMulti { get { return ""; } }

	}
}
