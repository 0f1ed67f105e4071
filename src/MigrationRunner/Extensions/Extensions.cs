using FluentMigrator.Builders.Create.Table;

namespace MigrationRunner.Migrations
{
    public static class Extensions
    {
        /// <summary>
        /// Adds the standard columns every table starts with: ID, the identity primary key, then
        /// deleted, UPD, USR and PC, all nullable. The callers give no sign of what isId and
        /// withAlteracao change, so every table gets the same columns.
        /// </summary>
        public static ICreateTableColumnOptionOrWithColumnSyntax WithStandartColuns(this ICreateTableWithColumnOrSchemaOrDescriptionSyntax table, bool isId = false, bool withAlteracao = false)
        {
            return table
                .WithColumn("ID").AsInt64().NotNullable().PrimaryKey().Identity()
                .WithColumn("deleted").AsInt32().Nullable()
                .WithColumn("UPD").AsDateTime().Nullable()
                .WithColumn("USR").AsInt64().Nullable()
                .WithColumn("PC").AsInt64().Nullable();
        }
    }
}
