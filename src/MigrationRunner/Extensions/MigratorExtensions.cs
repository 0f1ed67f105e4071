/*
 * Adds AsMaxString to table-creation column syntax, asking for a string of length int.MaxValue,
 * which the SQL Server generators emit as NVARCHAR(MAX).
 */
using FluentMigrator.Builders.Create.Table;

namespace MigrationRunner.Extensions
{
    public static class MigratorExtensions
    {
        public static ICreateTableColumnOptionOrWithColumnSyntax AsMaxString(this ICreateTableColumnAsTypeSyntax createTableColumnAsTypeSyntax)
        {
            return createTableColumnAsTypeSyntax.AsString(int.MaxValue);
        }
    }
}
