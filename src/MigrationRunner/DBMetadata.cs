/*
 * Static helpers that run SQL Server queries through DatabaseHelper to inspect an installation and
 * track its migration scripts. The parameterless methods connect with the static ConnectionString,
 * while the script and version methods take a connection string per call, so they can target each
 * database in turn. GetEntidadeConnections reads the per-entity database credentials and turns
 * them into connection strings, decrypting passwords with DecryptData. InsertStoredProcesureScript
 * adds script rows with Corrido=0, ScriptsToRun returns such rows oldest first, and ScriptExiste
 * and ScriptCorrido check a script's state. Each method opens and disposes its own DatabaseHelper,
 * so no connection is shared between calls.
 */
using QuabeLor.DataAccess;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace MigrationRunner
{
    public static class DBMetadata
    {
        /// <summary>
        /// Must be set before any parameterless method is called; the methods that take a
        /// connection string argument ignore it.
        /// </summary>
        public static string ConnectionString { get; set; }

        public static bool IsMultiEstabelecimento()
        {
            bool result = false;
            // The result is true when tblUtilizador has an AutoID column, so this checks the
            // schema rather than the data.
            String sql = "select count(*) from sys.columns where object_id=object_id('tblUtilizador') and name='AutoID'";

            using(DatabaseHelper dh = new DatabaseHelper(ConnectionString))
            {
                result = dh.ExecuteScalar<int>(sql) >0;
            }
            return result;
        }

        public static bool IsMultiEntidade()
        {
            bool result = false;
            String sql = "select count(*) from tblEntidade where deleted=0 and Server<>'' and Server is not null";

            using (DatabaseHelper dh = new DatabaseHelper(ConnectionString))
            {
                // The test is more than one, so a single configured entity still counts as not
                // multi-entity; deleted rows and rows with an empty or null Server are not
                // counted.
                result = dh.ExecuteScalar<int>(sql)>1;
            }
            return result;
        }

        public static List<String> GetEntidadeConnections()
        {
            List<String> result = new List<string>();

            // Only entities with all four connection fields non-empty are returned, so the
            // IsDBNull checks below act only as a guard.
            String sql = @"select Server,DatabaseName,Username,Password from tblEntidade 
                             where deleted=0 and 
                             Server<>'' and Server is not null and 
                             DatabaseName<>'' and DatabaseName is not null and 
                             Username<>'' and Username is not null and
                             Password<>'' and Password is not null";

            using (DatabaseHelper dh = new DatabaseHelper(ConnectionString))
            {
                DbDataReader reader = dh.ExecuteReader(sql);

                while (reader.Read())
                {
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                    // Each built string has Encrypt switched off explicitly; the other builder
                    // settings keep their defaults.
                    builder.Encrypt = false;
                    builder.DataSource = reader.IsDBNull(0) ? "" : reader.GetString(0);
                    builder.InitialCatalog = reader.IsDBNull(1) ? "" : reader.GetString(1);
                    builder.UserID = reader.IsDBNull(2) ? "" : reader.GetString(2);

                    // A stored password that is not valid Base64 or does not decrypt makes
                    // DecryptData throw, and the catch then uses the stored text unchanged as the
                    // password.
                    try
                    {
                        builder.Password = DecryptData(reader.IsDBNull(3) ? "" : reader.GetString(3),
                            "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, 256);
                    }
                    catch(Exception)
                    {
                        builder.Password = reader.IsDBNull(3) ? "" : reader.GetString(3);
                    }

                    // ToString yields the full connection string, e.g. "Data Source=srv;Initial
                    // Catalog=db;User ID=u;Password=p;Encrypt=False".
                    result.Add(builder.ToString());
                }
            }

            return result;
        }
        /// <summary>
        /// Reverses an AES-CBC encryption whose key comes from PasswordDeriveBytes over passPhrase,
        /// the ASCII salt, the named hash and the iteration count; keySize is in bits, so 256 gives
        /// a 32-byte key.
        /// </summary>
        public static String DecryptData(String cipherText, String passPhrase, String saltValue, String hashAlgorithm, int passwordIterations, int keySize)
        {
            // The IV is the ASCII bytes of s_scrambler; Rijndael's default 128-bit block needs
            // exactly 16 bytes, or CreateDecryptor throws.
            String initVector = s_scrambler;
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);

            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);
            byte[] keyBytes = password.GetBytes(keySize / 8);
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = System.Security.Cryptography.CipherMode.CBC;
            ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(cipherTextBytes);
            CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
            // Padding only ever adds bytes, so a buffer as long as the cipher text can hold the
            // whole plain text; decryptedByteCount gives the real length to decode.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];
            int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
            memoryStream.Close();
            cryptoStream.Close();
            // The decrypted bytes are read as UTF-8, so the encrypting side must have encoded the
            // plain text the same way.
            String plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
            return plainText;
        }
        public static String EstabelecimentoUID()
        {
            string result = null;
            // LIKE with no wildcard matches the key as a plain comparison; when no row matches,
            // the scalar is null and null is returned.
            string sql = "select top 1 Valor from corConfigParam where deleted = 0 and Chave like 'EstabelecimentoUID'";

            using (DatabaseHelper dh = new DatabaseHelper(ConnectionString))
            {
                result = dh.ExecuteScalar<String>(sql);
            }

            return result;
        }

        public static bool TemRelatoriosPersonalizados()
        {
            bool result = false;
            string sql = "select top 1 cast(Valor as bit) from corConfigParam where deleted = 0 and Chave like 'RelatoriosPersonalizadosSIGE3'";

            using (DatabaseHelper dh = new DatabaseHelper(ConnectionString))
            {
                // A missing row gives null, which becomes false; Valor must be convertible to bit,
                // such as "1" or "0", or the query fails.
                result = dh.ExecuteScalar<bool?>(sql) ?? false;
            }

            return result;
        }

        public static long LastInsertedID(String table)
        {
            long result = 0;
            // IDENT_CURRENT returns the last identity value generated for the table in any
            // session, as numeric, hence the Decimal read and the cast to long.
            string sql = $"select IDENT_CURRENT('{EscapeSql(table)}')";

            using (DatabaseHelper dh = new DatabaseHelper(ConnectionString))
            {
                result = (long)dh.ExecuteScalar<Decimal>(sql);
            }

            return result;
        }
        /// <summary>
        /// Any exception, whether from opening the connection or from the query, is reported as
        /// false rather than propagated.
        /// </summary>
        public static bool TryConnect()
        {
            try
            {
                string sql = "select getdate()";
                using (DatabaseHelper dh = new DatabaseHelper(ConnectionString))
                {
                    dh.ExecuteScalar<DateTime>(sql);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static List<CKeyValue<long, string>> ScriptsToRun(string connectionString)
        {
            List<CKeyValue<long, string>> result = new List<CKeyValue<long, string>>();

            // Only rows not yet run (Corrido=0) and not deleted are returned, oldest insertion
            // first, so scripts run in the order they were queued.
            string sql = @"select ID,Script from tblStoredProcedureScripts where deleted=0 and Corrido=0 Order by DateInsercao asc";

            using (DatabaseHelper dh = new DatabaseHelper(connectionString))
            {
                DbDataReader reader = dh.ExecuteReader(sql);

                while (reader.Read())
                {
                    CKeyValue<long, string> data = new CKeyValue<long, string>();
                    // GetInt64 requires ID to be a bigint column; GetString fails on a null
                    // Script.
                    data.Key = reader.GetInt64(0);
                    data.Value = reader.GetString(1);

                    result.Add(data);
                }
            }

            return result;
        }

        static String[] TablesWithoutAutoID = new string[] { "BioScheduleTimeAux", "tblEventosParticipantes", "tblMenuAgendaMarcacao", "BioScheduleUserAux", "corLicencaChave"
            , "BioTerminalTransferAux", "tblCestoCompraProdutosTerceiro", "corVersao", "tblRegistoAtendimento", "tblSubCentroCusto", "tblTakeawayEncomendas", "tblIvaPT", "enumRequisicaoUtilizadorEstado"
            , "regAcessoRefeitorio", "tblEntidade", "rptFormatacao", "regAcessoAcompanhante", "enumBusQuantidadeTipo", "syncBUS", "syncTableSync", "enumRestricaoAcessoTipo", "corConfigParam", "syncBUSOperador", "syncLastDate"
            , "tblPortalChaveLocalizacao", "tblServico", "syncBUSParagem", "syncLastByPosto", "syncLastUpload", "tblEstadoSincronizacao", "tblRefeicao", "tblAgrupamento", "syncProfile", "regUtilizadorLimiteDiario"
            , "syncBUSUtilizador", "tblDataSecurity", "tblEntidadePrincipal", "syncProfileLine", "tblAutocarroAcesso", "tblDataSecurityValue", "tblAutocarroIncidente", "tblEscolaAgrupamento", "secAction", "tblBusIncidente"
            , "tblMultaFaturacao", "syncTranslations", "secMigracaoSeguranca", "tblOfertaAniversario", "tblSQLDebug", "regEmailAlerta", "tblOperadorEntidade", "tblPefilVisualizacaoInformacaoOperador", "tblDominios"
            , "cacheDashBoard", "tblPerfilVisualizacaoInformacao", "tblBusZonaUtilizadorExecao", "tblSchedulePeriodicity", "rptRelatorio", "tblRegistoAcessoInformacao", "tblRelogioPerfilHorario", "tblBusZonaZona"
            , "tblScheduleTasks", "rptRelatorioContexto", "tblRelogioTurno", "rptCampo", "corEscolaExtensions", "tblUtilizadorPercurso", "tblScheduleLog", "rptRelatorioFiltro", "rptQuery", "tblUHFReader", "tblUtilizadorMarcacaoAutomatica"
            , "rptEspacamento", "rptRelatorioFiltroExtra", "sysdiagrams", "tblTermosCondicoes", "rptFiltroGrupos", "tblUtilizadorExtension", "regAcessoEvento", "regAcessoPortalInvalido", "VersionInfo", "regStockDeferido", "rptDesenho"
            , "rptRelatorioExtra", "rptFiltroSubRelatorio", "regEstadoLuz", "rptAssinatura", "tblRelogioFalta", "rptGrupoOrdenacao", "tblRelogioHorario", "regAcessoEscolar", "tblCamera", "rptFiltroGrupo", "regDadosUtilizador", "tblPontoAcessoCamera"
            , "rptTotais", "cacheStockDia", "regTerminaisCom", "rptGrupo", "tblEncomendaOrder", "tblEncomendaDeliver", "tblEncomendaSchedule", "tblEncomendaScheduleEscalao", "tblNotasPerfilPublicacao", "tblSessionToken", "rptDesenhoGrupo"
            , "rptAssinaturaRelatorio", "regAcessoParque", "rptQueryFiltroExtra", "enumBusDescontoTipo", "rptDesignCaixaDados", "rptDesignImagem", "enumCartaoTipoTecnologia", "tblLogin", "ELMAH_Error", "rptFiltro", "rptRelatorioFiltroGrupos", "tblLoginPerfil", "MiniProfilerClientTimings", "rptRelatorioLocal", "tblLoginPerfilLinha", "tblReferenciaUtilizador", "MiniProfilers", "rptGrupoRelatorio"
            , "tblLoginUtilizadorPerfil", "MiniProfilerSqlTimingParameters", "rptRelatorioCliente", "MiniProfilerSqlTimings", "tblMenuRegistoConsumoPrato", "rptFont", "MiniProfilerTimings", "logSync", "tblDocumentoCarregamentoMB", "rptDesignLinha", "NLog", "regAcessoSalaUtilizador", "regAcessoPortalValido", "corLicenca", "tblRegistoLogin", "BioLogAcessoAux", "cacheStock", "BioLogTerminalAux", "tblEventos", "enumBusPrecoTipo", "BioScheduleAux", "tblEventosConvidados"};

        public static bool VersaoSigeExiste(string versao,string revisao,string connectionString)
        {
            // Both values are compared as text, and rows are counted whether or not they are
            // marked deleted.
            string sql = $@"select count(*) from corVersao where versao='{EscapeSql(versao)}' and revisao='{EscapeSql(revisao)}'";

            using (DatabaseHelper dh = new DatabaseHelper(connectionString))
            {
                return dh.ExecuteScalar<int>(sql) >0;
            }
        }

        /// <summary>
        /// Newest first by date, so the installation's current version is returned.
        /// </summary>
        public static string VersaoInstalacao(string connectionString)
        {
            // Under SQL Server's default null handling, a null Versao or Revisao makes the whole
            // concatenation null.
            string sql = $@"select top 1 Versao+'.'+ Revisao from corVersao where deleted=0 order by data desc";

            using (DatabaseHelper dh = new DatabaseHelper(connectionString))
            {
                return dh.ExecuteScalar<String>(sql);
            }
        }


        public static bool ScriptExiste(string scriptName, string connectionString)
        {
            // Finds the script whether or not it has run and whether or not it is deleted;
            // ScriptCorrido narrows this to scripts already run.
            string sql = $@"select count(*) from tblStoredProcedureScripts where script='{EscapeSql(scriptName)}'";

            using (DatabaseHelper dh = new DatabaseHelper(connectionString))
            {
                return dh.ExecuteScalar<int>(sql) >0;
            }
        }

        public static String SYSID(String connectioString)
        {
            // With several non-deleted licence rows, the SYSID of whichever row comes first is
            // returned.
            string sql = "select SYSID from corLicenca where deleted=0";

            using (DatabaseHelper dh = new DatabaseHelper(connectioString))
            {
                return dh.ExecuteScalar<String>(sql);
            }
        }

        public static bool ScriptCorrido(string scriptName, string connectionString)
        {
            string sql = $@"select count(*) from tblStoredProcedureScripts where script='{EscapeSql(scriptName)}' and Corrido=1";

            using (DatabaseHelper dh = new DatabaseHelper(connectionString))
            {
                return dh.ExecuteScalar<int>(sql) >0;
            }
        }

        public static CKeyValue<string, string> LastVersionInfo(string connectionString)
        {
            using (DatabaseHelper dh = new DatabaseHelper(connectionString))
            {
                // The newest row by Version is read; a missing row leaves description null, and
                // Split then throws.
                string description = dh.ExecuteScalar<string>("select top 1 Description from VersionInfo Order by Version desc");
                string[] parts = description.Split('_');

                // The description must have at least four underscore-separated parts, e.g.
                // "Release_3_2_15" gives versao "3.2" and revisao "15"; fewer parts throw
                // IndexOutOfRangeException.
                string versao = $"{parts[1]}.{parts[2]}";
                string revisao = parts[3];

                return new CKeyValue<string, string>() { Key = versao, Value = revisao };               
            }
        }

        internal static void InsertStoredProcesureScript(string scriptName, string connectionString)
        {
            // The version is taken from the last space-separated word, e.g. "Atualizacao 3.2.15"
            // gives versao "3.2" and revisao "15"; the word needs at least three dot-separated
            // parts.
            string[] strSplit = scriptName.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string[] parts = strSplit.Last().Split('.');
            string versao = $"{parts[0]}.{parts[1]}";
            string revisao = $"{parts[2]}";

            // If corVersao already records this version, no script row is queued.
            if (VersaoSigeExiste(versao, revisao, connectionString))
                return;

            using (DatabaseHelper dh = new DatabaseHelper(connectionString))
            {
                if (!string.IsNullOrEmpty(scriptName))
                {
                    // The row is queued with Corrido=0, so ScriptsToRun will return it until it is
                    // marked as run.
                    string script = $@"INSERT INTO tblStoredProcedureScripts(deleted,Script,Corrido,DateInsercao) values(0,'{EscapeSql(scriptName)}',cast(0 as bit),getdate())";
                    dh.ExecuteNonQuery(script);
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a '...' literal, e.g. O'Neil becomes
        /// O''Neil; null passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Supplies the IV text for DecryptData; its ASCII length must equal the cipher block size.
        /// </summary>
        static String s_scrambler = "PLACEHOLDER_IV16";
    }
}
