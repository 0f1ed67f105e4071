/*
 * Names three document types that are still called 'Sem Nome', then calls UpVersion for 1.67/22,
 * the same pair as migrations 116 and 117.
 */
#region Imports

using FluentMigrator;
using FluentMigrator.Runner.Extensions;
using FluentMigrator.Builders.Execute;
using FluentMigrator.Infrastructure.Extensions;

#endregion

namespace MigrationRunner.Migrations
{
    [Migration(118)]
    public class Migration3_1_67_22_2 : Sige3Migration
    {
        public override void Up()
        {
            // The Nome='Sem Nome' test leaves any type that has already been renamed untouched, so
            // these updates can run again without overwriting it. tipo is compared against text
            // literals.
            Execute.Sql(@"
                update tblTipoDocumento set Nome='Consumo de Menu', Codigo='CM' where tipo='35' and Nome='Sem Nome'
                update tblTipoDocumento set Nome='Anulação de Consumo de Menu', Codigo='ACM' where tipo='-35' and Nome='Sem Nome'
                update tblTipoDocumento set Nome='Carregamento Social', Codigo='CS' where tipo='36' and Nome='Sem Nome'
            ");


            UpVersion("1.67", "22");
        }

        public override void Down()
        {
            DeleteVersion("1.67", "22");
        }
        public override string ScriptSimples
        {
            get { return ""; }
        }

        public override string ScriptMulti
        {
            get { return ""; }
        }


    }
}
