/*
 * Replaces the whole tblManual catalogue with nine manual entries and moves application links onto
 * the manual rows themselves. A nullable Aplicacoes text column is added first, since every
 * inserted row fills it. The separate tblManualAplicacao table is emptied and dropped. All
 * existing tblManual rows are then deleted before the inserts, so running Up again yields the same
 * nine rows rather than duplicates.
 */
using System;
using FluentMigrator;

namespace MigrationRunner.Migrations
{
	[Migration(179)]
	public class Migration3_1_67_47_1 : Sige3Migration
	{
		public override void Up()
		{

			// Aplicacoes holds a bracketed list of application numbers as text, such as "[1]" or
			// "[1,2,6]", so 100 characters bounds how many numbers one manual can list.
			if (!Schema.Table("tblManual").Column("Aplicacoes").Exists())
			{
				Create.Column("Aplicacoes").OnTable("tblManual").AsString(100).Nullable();
			}

			if (Schema.Table("tblManualAplicacao").Exists())
			{
				Delete.FromTable("tblManualAplicacao").AllRows();
				Delete.Table("tblManualAplicacao");
			}

			// Every manual added earlier is removed here, including any that are not in the list
			// below.
			Delete.FromTable("tblManual").AllRows();

			// Each anonymous object's property names are the column names. All nine rows share
			// ordem 0 and leave mostrarNoIndex and DestaqueNECAGE false. Only "Menus com seleção
			// na marcação" sets mostrarNasDefinicoes, and only "Relatórios da receita SIGA" sets
			// mostrarAbrirPortal. Seven rows list application [1], the refectory manual lists [4]
			// and the shop manual lists [1,2,6].
			Insert.IntoTable("tblManual").Row(new
			{
				ordem = 0,
				deleted = false,
				NomeDocumento = "Importações / Exportações",
				NomeFicheiro = "SIGWEB000.005-MN-InovarSIGE_ImportaçõesExportações.pdf",
				palavrasChave = "Importações, Exportações, Inovar, Importar horários, Importar ficheiro, Importar fotografias",
				mostrarNasDefinicoes = false,
				mostrarNoIndex = false,
				mostrarAbrirPortal = false,
				DestaqueNECAGE = false,
				Aplicacoes = "[1]",
			}).Row(new
			{
				ordem = 0,
				deleted = false,
				NomeDocumento = "Configurações principais",
				NomeFicheiro = "SIGWEB000.006-MN-InovarSIGE_Gestor_PT.pdf",
				palavrasChave = "Postos, Drivers, Utilizadores, Operadores, Perfis, Perfil, Cartões, Cartão, Bloquear, Atribuir, RF, Substituir, Impressão, Biométrico ,Disciplina, Produtos, Regras, Horários",
				mostrarNasDefinicoes = false,
				mostrarNoIndex = false,
				mostrarAbrirPortal = false,
				DestaqueNECAGE = false,
				Aplicacoes = "[1]",
			}).Row(new
			{
				ordem = 0,
				deleted = false,
				NomeDocumento = "Pedido de cartões",
				NomeFicheiro = "SIGWEB000.007-MN-InovarSIGE_PedidoDeCartões.pdf",
				palavrasChave = "Pedido de cartão, criar cartão, Atribuir RF, Validade cartão",
				mostrarNasDefinicoes = false,
				mostrarNoIndex = false,
				mostrarAbrirPortal = false,
				DestaqueNECAGE = false,
				Aplicacoes = "[1]",
			}).Row(new
			{
				ordem = 0,
				deleted = false,
				NomeDocumento = "Utilização Porteiro",
				NomeFicheiro = "SIGWEB000.008-MN-InovarSIGE_Porteiro_PT.pdf",
				palavrasChave = "Porteiro, Registo de visitantes, Entrada manual, Substituir cartão, Aviso sonoro",
				mostrarNasDefinicoes = false,
				mostrarNoIndex = false,
				mostrarAbrirPortal = false,
				DestaqueNECAGE = false,
				Aplicacoes = "[1]",
			}).Row(new
			{
				ordem = 0,
				deleted = false,
				NomeDocumento = "Menus com seleção na marcação",
				NomeFicheiro = "SIGWEB000.012-MN-InovarSIGE_MenusSeleçãoNaMarcação_Configuração_Utilização.pdf",
				palavrasChave = "Configuração de menus, Agenda, Menu, Take-Away",
				mostrarNasDefinicoes = true,
				mostrarNoIndex = false,
				mostrarAbrirPortal = false,
				DestaqueNECAGE = false,
				Aplicacoes = "[1]",
			}).Row(new
			{
				ordem = 0,
				deleted = false,
				NomeDocumento = "Relatórios da receita SIGA",
				NomeFicheiro = "InovarSIGE_RelatóriosDeReceitaSIGA.pdf",
				palavrasChave = "Receita, SIGA, Relatórios receita",
				mostrarNasDefinicoes = false,
				mostrarNoIndex = false,
				mostrarAbrirPortal = true,
				DestaqueNECAGE = false,
				Aplicacoes = "[1]",
			}).Row(new
			{
				ordem = 0,
				deleted = false,
				NomeDocumento = "Configurações de séries",
				NomeFicheiro = "UNISIG905.011.MN-SériesDocumentos2023.pdf",
				palavrasChave = "Séries",
				mostrarNasDefinicoes = false,
				mostrarNoIndex = false,
				mostrarAbrirPortal = false,
				DestaqueNECAGE = false,
				Aplicacoes = "[1]",
			})
			.Row(new
			{
				ordem = 0,
				deleted = false,
				NomeDocumento = "Utilização Refeitório",
				NomeFicheiro = "SIGWEB000.010-MN-InovarSIGE_Refeitório_PT.pdf",
				palavrasChave = "Refeitório, Consumo, Estatísticas, Refeições, Consumir refeições, Entrada manual, Alterar password",
				mostrarNasDefinicoes = false,
				mostrarNoIndex = false,
				mostrarAbrirPortal = false,
				DestaqueNECAGE = false,
				Aplicacoes = "[4]",
			}).Row(new
			{
				ordem = 0,
				deleted = false,
				NomeDocumento = "Loja - Configuração/Utilização",
				NomeFicheiro = "SIGWEB000.004-MN-InovarSIGE_Loja.pdf",
				palavrasChave = "Loja, Compras, Encomendas, Online, Portal, Configuração loja, Utilização loja",
				mostrarNasDefinicoes = false,
				mostrarNoIndex = false,
				mostrarAbrirPortal = false,
				DestaqueNECAGE = false,
				Aplicacoes = "[1,2,6]",
			})
			;


			UpVersion("1.67", "47");
		}

		/// <summary>
		/// The deleted manuals, the dropped tblManualAplicacao table and the new column all stay as
		/// they are.
		/// </summary>
		public override void Down()
		{
			DeleteVersion("1.67", "47");
		}

		#region Scripts
		public override string ScriptSimples
		{
			get
			{
				return "";
			}
		}

		public override string ScriptMulti
		{
			get
			{
				return "";
			}
		}

		#endregion
	}
}
