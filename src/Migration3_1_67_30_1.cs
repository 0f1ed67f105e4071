/*
 * Moves each undeleted tblUtilizadorArtigoApoio row that points to a family but to no product onto
 * that family's products. For each such row it looks up the family's active, undeleted products
 * flagged Apoio_Active. Inside one transaction it calls tblUtilizadorArtigoApoio_Insert once per
 * product, copying the row with refProduto set and refFamilia null, and deletes the source row.
 * Every command shares the open connection zConn, and GetDataTable buffers each result set into a
 * DataTable, so no reader stays open while the writes run.
 */
using FluentMigrator;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace MigrationRunner.Migrations
{
    [Migration(130)]
    public class Migration3_1_67_30_1 : Sige3Migration
    {
        public override void Up()
        {
			string cmdSP = "tblUtilizadorArtigoApoio_Insert";
            using (SqlConnection zConn = new SqlConnection(this.ConnectionString))
            {
                zConn.Open();

				// Both null and 0 count as no reference: refFamilia must be set and non-zero,
				// refProduto must be null or 0, and only rows with deleted = 0 are taken.
				string cmd = @"select UtilizadorArtigoApoioID, refUtilizador, refProduto, refFamilia, Inicio, Fim, 
											 FimActive, Quant, Periodicidade, Preco, PrecoProduto, SegundaManha,
											 SegundaTarde, TercaManha, TercaTarde, QuartaManha, QuartaTarde,
											 QuintaManha, QuintaTarde, SextaManha, SextaTarde, refAnoLectivo,
											 Descricao, PC, USR
									  from tblUtilizadorArtigoApoio
									  where (refFamilia is not null and refFamilia <> 0) and (refProduto is null or refProduto = 0) and deleted = 0";
				var query = GetDataTable(zConn, cmd);

				if (query == null || query.Rows.Count == 0) { return; }

				foreach (DataRow row in query.Rows)
				{
					// Columns are read by position, so they must stay in the SELECT order above;
					// Field<long> throws on a null ID, while the nullable forms turn DBNull into
					// null.
					long UtilizadorArtigoApoioID = row.Field<long>(0);
					long? refUtilizador = row.Field<long?>(1);
					long? refProduto = row.Field<long?>(2);
					long? refFamilia = row.Field<long?>(3);
					DateTime? Inicio = row.Field<DateTime?>(4);
					DateTime? Fim = row.Field<DateTime?>(5);
					bool? FimActive = row.Field<bool?>(6);
					double? Quant = row.Field<double?>(7);
					int? Periodicidade = row.Field<int?>(8);
					decimal? Preco = row.Field<decimal?>(9);
					bool? PrecoProduto = row.Field<bool?>(10);
					bool? SegundaManha = row.Field<bool?>(11);
					bool? SegundaTarde = row.Field<bool?>(12);
					bool? TercaManha = row.Field<bool?>(13);
					bool? TercaTarde = row.Field<bool?>(14);
					bool? QuartaManha = row.Field<bool?>(15);
					bool? QuartaTarde = row.Field<bool?>(16);
					bool? QuintaManha = row.Field<bool?>(17);
					bool? QuintaTarde = row.Field<bool?>(18);
					bool? SextaManha = row.Field<bool?>(19);
					bool? SextaTarde = row.Field<bool?>(20);
					long? refAnoLectivo = row.Field<long?>(21);
					string Descricao = row.Field<string>(22);
					long? PC = row.Field<long?>(23);
					long? USR = row.Field<long?>(24);

					// Every inserted row gets Tipo 1, since Tipo is not read from the source row.
					int Tipo = 1;

					string cmd2 = @"select ProdutoID from tblProduto where refFamilia = @refFamilia and Apoio_Active = 1 AND Activo = 1 and deleted = 0";
					var query2 = GetDataTable(zConn, cmd2, new SqlParameter("@refFamilia", refFamilia));

					// A family with no matching product leaves its source row as it was, still
					// pointing at the family.
					if (query2 == null || query2.Rows.Count == 0) { continue; }

					// There is one transaction per source row, so its inserts and delete commit
					// together; rows committed earlier stay committed if a later row fails,
					// because disposing an uncommitted transaction rolls back only that row's
					// work.
					using (SqlTransaction t = zConn.BeginTransaction())
					{
						foreach (DataRow row2 in query2.Rows)
						{
							long refProduto2 = row2.Field<long>(0);

							#region Executar o SP

							using (SqlCommand zCmd = zConn.CreateCommand())
                            {
								zCmd.CommandType = CommandType.StoredProcedure;
								zCmd.CommandText = cmdSP;

								// A command on a connection with a pending local transaction must
								// be enlisted in it, or SqlClient throws when it executes.
								zCmd.Transaction = t;

								zCmd.Parameters.AddWithValue("@deleted", 0);
								// A null or whitespace-only Descricao is sent as an empty string,
								// not as a database null.
								zCmd.Parameters.AddWithValue("@Descricao", string.IsNullOrWhiteSpace(Descricao) ? "" : Descricao);
								zCmd.Parameters.AddWithValue("@Fim", Fim);
								zCmd.Parameters.AddWithValue("@FimActive", FimActive);
								zCmd.Parameters.AddWithValue("@Inicio", Inicio);
								zCmd.Parameters.AddWithValue("@PC", PC);
								zCmd.Parameters.AddWithValue("@Periodicidade", Periodicidade);
								zCmd.Parameters.AddWithValue("@Preco", Preco);
								zCmd.Parameters.AddWithValue("@PrecoProduto", PrecoProduto);
								zCmd.Parameters.AddWithValue("@Quant", Quant);
								zCmd.Parameters.AddWithValue("@QuartaManha", QuartaManha);
								zCmd.Parameters.AddWithValue("@QuartaTarde", QuartaTarde);
								zCmd.Parameters.AddWithValue("@QuintaManha", QuintaManha);
								zCmd.Parameters.AddWithValue("@QuintaTarde", QuintaTarde);
								zCmd.Parameters.AddWithValue("@refAnoLectivo", refAnoLectivo);
								// The copy is tied to the product alone, with refFamilia passed as
								// a database null.
								zCmd.Parameters.AddWithValue("@refFamilia", DBNull.Value);
								zCmd.Parameters.AddWithValue("@refProduto", refProduto2);
								zCmd.Parameters.AddWithValue("@refUtilizador", refUtilizador);
								zCmd.Parameters.AddWithValue("@SegundaManha", SegundaManha);
								zCmd.Parameters.AddWithValue("@SegundaTarde", SegundaTarde);
								zCmd.Parameters.AddWithValue("@SextaManha", SextaManha);
								zCmd.Parameters.AddWithValue("@SextaTarde", SextaTarde);
								zCmd.Parameters.AddWithValue("@TercaManha", TercaManha);
								zCmd.Parameters.AddWithValue("@TercaTarde", TercaTarde);
								zCmd.Parameters.AddWithValue("@Tipo", Tipo);
								zCmd.Parameters.AddWithValue("@USR", USR);

								// A null value is not sent at all, so nulls go as database nulls.
								foreach (SqlParameter parameter in zCmd.Parameters)
									parameter.Value = parameter.Value ?? DBNull.Value;

								zCmd.ExecuteNonQuery();
							}

							#endregion

							using (SqlCommand zCmd = zConn.CreateCommand())
                            {
								zCmd.CommandType = CommandType.Text;
								// The delete sits inside the product loop. With three products,
								// three inserts and three deletes run, and the last two deletes
								// match no row.
								zCmd.CommandText = @"delete tblUtilizadorArtigoApoio where UtilizadorArtigoApoioID = @UtilizadorArtigoApoioID";

								zCmd.Transaction = t;

								zCmd.Parameters.AddWithValue("@UtilizadorArtigoApoioID", UtilizadorArtigoApoioID);

								zCmd.ExecuteNonQuery();
							}
						}

						// The commit comes only after every product of the family has been
						// inserted.
						t.Commit();
					}
				}
			}

			UpVersion("1.67", "30");
		}

        /// <summary>
        /// Runs query on conn with the given parameters and returns a new DataTable, which is empty
        /// when no rows match. The adapter uses the connection that is already open.
        /// </summary>
        private DataTable GetDataTable(SqlConnection conn, string query, params SqlParameter[] parameters)
        {
            DataTable todosRegistos = new DataTable();

            using (SqlCommand cmd = new SqlCommand(query, conn))
            {
                // An empty params array adds nothing, as with the first query.
                cmd.Parameters.AddRange(parameters);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(todosRegistos);
                    return todosRegistos;
                }
            }
        }

        /// <summary>
        /// Down only removes the version record and does not restore the moved rows.
        /// </summary>
        public override void Down()
        {
            DeleteVersion("1.67", "30");
        }

        public override string ScriptSimples { get { return ""; } }
        public override string ScriptMulti { get { return ""; } }
    }
}
