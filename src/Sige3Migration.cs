/*
 * Base class for the versioned migrations. Each subclass names a simple and a multi SQL script,
 * and the base Up passes the one that fits Program.MultiEstabelecimento to DBMetadata with the
 * connection string. UpVersion and DeleteVersion write and remove corVersao rows, except on web
 * runs. AddSecurityKeyToProfiles grants a key to named profiles in one SQL batch.
 */
using System;
using System.Data.SqlClient;
using System.Linq;

using DBManager;

using FluentMigrator;

using QuabeLor.DataAccess;

namespace MigrationRunner.Migrations
{
    public abstract class Sige3Migration : Migration
    {
        private string script = "";
        public abstract string ScriptSimples { get; }
        public abstract string ScriptMulti { get; }

        /// <summary>
        /// Subclasses that override Up without calling base.Up skip this step.
        /// </summary>
        public override void Up()
        {
            if (!string.IsNullOrEmpty(ScriptToRun))
                DBMetadata.InsertStoredProcesureScript(ScriptToRun, this.ConnectionString);
        }

        /// <summary>
        /// Records the version in corVersao, dated by the server, the row DeleteVersion removes.
        /// </summary>
        public void UpVersion(string versao, string revisao)
        {
            // Web runs leave corVersao untouched on Up too.
            if (!Program.Web)
                Insert.IntoTable("corVersao").Row(new { versao = versao, revisao = revisao, deleted = 0, data = SystemMethods.CurrentDateTime });
        }

        /// <summary>
        /// The match includes deleted = 0, so a soft-deleted corVersao row is left in place.
        /// </summary>
        public void DeleteVersion(string versao, string revisao)
        {
            if (!Program.Web)
                Delete.FromTable("corVersao").Row(new { versao = versao, revisao = revisao, deleted = 0 });
        }

        /// <summary>
        /// The two scripts never stand in for each other. With MultiEstabelecimento true and
        /// ScriptMulti empty, the result is null even if ScriptSimples is set, and Up then stores
        /// nothing.
        /// </summary>
        public string ScriptToRun
        {
            get
            {
                if (Program.MultiEstabelecimento && !string.IsNullOrEmpty(ScriptMulti))
                    return ScriptMulti;
                else if (!Program.MultiEstabelecimento && !string.IsNullOrEmpty(ScriptSimples))
                    return ScriptSimples;
                else
                    return null;
            }
        }

        public void AddSecurityKeyToProfiles(string securityKey, params string[] profiles)
        {
            // A null or empty profile list returns before any SQL is built or executed.
            if (profiles == null || !profiles.Any())
                return;

            var sql = "";
            var i = 0;
            // Single quotes are doubled, so a name such as Admin's becomes the T-SQL literal
            // 'Admin''s'. A null key concatenates as an empty literal.
            var safeKey = EscapeSqlLiteral(securityKey);

            foreach (var profile in profiles)
            {
                // All profiles share one batch, and T-SQL forbids declaring the same variable
                // twice in a batch, so each profile gets its own variable: two profiles give @ID_0
                // and @ID_1.
                var variableName = String.Format("@ID_{0}", i);
                var safeProfile = EscapeSqlLiteral(profile);

                sql += @"
                    IF EXISTS (select * from tblSecurityProfile where Name = '" + safeProfile + @"') 
				    begin
					    DECLARE " + variableName + @" bigint
					    SET " + variableName + @" = (select ID from tblSecurityProfile where Name = '" + safeProfile + @"')

					    IF NOT EXISTS (select * from tblSecurityProfileKey where refSecurityProfile = " + variableName + @" and SecurityKey = '" + safeKey + @"')
					    begin
						    insert into tblSecurityProfileKey
						    (deleted, UPD, refSecurityProfile, SecurityKey)
						    values
						    (0, GetDate(), " + variableName + ", '" + safeKey + @"')
					    end
				    end
                ";

                i++;
            }

            if (string.IsNullOrWhiteSpace(sql)) return;

            this.Execute.Sql(sql);
        }

        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
