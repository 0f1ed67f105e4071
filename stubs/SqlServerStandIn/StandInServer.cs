// A stand-in for SQL Server, for tests and tries on machines without one; it is no database.
// It speaks enough TDS 7.4, without encryption, for SqlClient to log in, send SQL batches, RPCs
// and transaction requests, and answers each from a rules file. It keeps no data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace SqlServerStandIn
{
    /// <summary>
    /// One rule: the first whose Match the request's SQL contains (ignoring case) answers it, with
    /// a result set (Columns and Rows) or an Error.
    /// </summary>
    public class Rule
    {
        public string Match { get; set; }
        public string[] Columns { get; set; }
        public JsonElement[][] Rows { get; set; }
        public string Error { get; set; }
    }

    public class StandInServer : IDisposable
    {
        private const int PacketSize = 4096;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly List<Rule> rules;
        private readonly string logFile;
        private readonly object logLock = new object();
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private TcpListener listener;
        private long transactions;

        public StandInServer(string rulesFile, string logFile)
        {
            rules = JsonSerializer.Deserialize<List<Rule>>(File.ReadAllText(rulesFile),
                new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            this.logFile = logFile;
        }

        /// <summary>
        /// Listens on 127.0.0.1 at the port (0 takes a free one) and returns the port.
        /// </summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Task.Run(AcceptLoop);
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Dispose()
        {
            listener?.Stop();
            lock (clients)
                clients.ForEach(c => c.Dispose());
        }

        private async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                lock (clients)
                    clients.Add(client);
                _ = Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            string database = "master";
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    while (true)
                    {
                        (byte type, byte[] message) = ReadMessage(stream);
                        if (message == null)
                            return;

                        MemoryStream answer = new MemoryStream();
                        BinaryWriter w = new BinaryWriter(answer, Encoding.Unicode);
                        switch (type)
                        {
                            case 0x12: // pre-login
                                WritePreLogin(w);
                                break;
                            case 0x10: // login
                                // Any login is accepted: only the database name is read, and no
                                // credential is checked or rejected, unlike SQL Server.
                                database = LoginDatabase(message) ?? database;
                                WriteLoginAck(w, database);
                                break;
                            case 0x01: // SQL batch
                                Answer(w, database, Encoding.Unicode.GetString(Request(message)));
                                break;
                            case 0x03: // RPC
                                Answer(w, database, ReadRpc(new BinaryReader(new MemoryStream(Request(message)), Encoding.Unicode)));
                                break;
                            case 0x0E: // transaction manager request
                                Transaction(w, database, BitConverter.ToUInt16(Request(message), 0));
                                break;
                            case 0x06: // attention
                                WriteDone(w, 0x20, 0, 0);
                                break;
                        }
                        WritePackets(stream, answer.ToArray());
                    }
                }
            }
            catch (Exception ex) when (!(ex is IOException || ex is ObjectDisposedException))
            {
                Console.WriteLine("stand-in: " + ex.Message);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reads packets up to the one marked end of message; the reset-connection bit needs no
        /// answer.
        /// </summary>
        private static (byte, byte[]) ReadMessage(Stream stream)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            while (true)
            {
                if (!ReadFully(stream, header, 8))
                    return (0, null);
                byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadFully(stream, body, body.Length))
                    return (0, null);
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                    return (header[0], message.ToArray());
            }
        }

        private static bool ReadFully(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                    return false;
            return true;
        }

        private static void WritePackets(Stream stream, byte[] payload)
        {
            byte packetId = 1;
            for (int offset = 0; offset < payload.Length || offset == 0; offset += PacketSize - 8)
            {
                int length = Math.Min(PacketSize - 8, payload.Length - offset);
                bool last = offset + length >= payload.Length;
                byte[] packet = new byte[length + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                // Bytes 4 and 5, the SPID, stay zero here, whereas SQL Server puts the session's
                // id there.
                packet[6] = packetId++;
                Array.Copy(payload, offset, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
                if (last)
                    break;
            }
        }

        /// <summary>
        /// The request after its ALL_HEADERS block, whose first DWORD is the block's own length.
        /// </summary>
        private static byte[] Request(byte[] message)
        {
            // The ALL_HEADERS block is dropped, and its transaction descriptor with it, so no
            // request is tied to a transaction as it is on SQL Server.
            return message.AsSpan(BitConverter.ToInt32(message, 0)).ToArray();
        }

        private static void WritePreLogin(BinaryWriter w)
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT and MARS (off), then the terminator.
            byte[][] options = { new byte[] { 16, 0, 0, 0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[] { 0 } };
            byte[] tokens = { 0, 1, 2, 4 };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                w.Write(tokens[i]);
                WriteBigEndian(w, (ushort)offset);
                WriteBigEndian(w, (ushort)options[i].Length);
                offset += options[i].Length;
            }
            w.Write((byte)0xFF);
            foreach (byte[] option in options)
                w.Write(option);
        }

        private static void WriteBigEndian(BinaryWriter w, ushort value)
        {
            w.Write((byte)(value >> 8));
            w.Write((byte)value);
        }

        /// <summary>
        /// The database named by LOGIN7's ibDatabase and cchDatabase, or null when none is named.
        /// </summary>
        private static string LoginDatabase(byte[] login)
        {
            int offset = BitConverter.ToUInt16(login, 68);
            int length = BitConverter.ToUInt16(login, 70);
            return length == 0 ? null : Encoding.Unicode.GetString(login, offset, length * 2);
        }

        private static void WriteLoginAck(BinaryWriter w, string database)
        {
            WriteEnvChange(w, 1, BVarChar(database), new byte[] { 0 });
            WriteEnvChange(w, 7, new byte[] { 5 }.Concat(Collation).ToArray(), new byte[] { 0 });

            byte[] name = BVarChar("SqlServerStandIn");
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + name.Length + 4));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.Write(name);
            w.Write(new byte[] { 16, 0, 0, 0 });
            WriteDone(w, 0, 0, 0);
        }

        private static byte[] BVarChar(string value)
        {
            return new[] { (byte)value.Length }.Concat(Encoding.Unicode.GetBytes(value)).ToArray();
        }

        private static void WriteEnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + newValue.Length + oldValue.Length));
            w.Write(type);
            w.Write(newValue);
            w.Write(oldValue);
        }

        private static void WriteDone(BinaryWriter w, ushort status, ushort command, long rows)
        {
            w.Write((byte)0xFD);
            w.Write(status);
            w.Write(command);
            w.Write(rows);
        }

        /// <summary>
        /// Begin (5), commit (7) and rollback (8) are answered with ENVCHANGE 8, 9 and 10.
        /// </summary>
        private void Transaction(BinaryWriter w, string database, ushort request)
        {
            string[] names = { "begin", "commit", "rollback" };
            // Requests other than begin, commit and rollback get a bare DONE with no error.
            // Descriptors come from one counter shared by all connections, so a commit or rollback
            // reports a fresh descriptor as the old value, where SQL Server reports the one that
            // was begun.
            int kind = request == 5 ? 0 : request == 7 ? 1 : request == 8 ? 2 : -1;
            if (kind >= 0)
            {
                Log(database, names[kind]);
                byte[] descriptor = new byte[] { 8 }.Concat(BitConverter.GetBytes(Interlocked.Increment(ref transactions))).ToArray();
                if (kind == 0)
                    WriteEnvChange(w, 8, descriptor, new byte[] { 0 });
                else
                    WriteEnvChange(w, (byte)(8 + kind), new byte[] { 0 }, descriptor);
            }
            WriteDone(w, 0, 0, 0);
        }

        private void Log(string database, string sql)
        {
            string line = database + "\t" + sql.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
            lock (logLock)
            {
                Console.WriteLine(line);
                File.AppendAllText(logFile, line + Environment.NewLine);
            }
        }

        /// <summary>
        /// Logs the request and answers it from the first matching rule: a result set, an error,
        /// or, when no rule matches, no result set and a zero row count.
        /// </summary>
        private void Answer(BinaryWriter w, string database, string sql)
        {
            Log(database, sql);
            Rule rule = rules.FirstOrDefault(r => sql.IndexOf(r.Match, StringComparison.OrdinalIgnoreCase) >= 0);
            if (rule?.Error != null)
            {
                byte[] text = Encoding.Unicode.GetBytes(rule.Error);
                byte[] server = BVarChar("SqlServerStandIn");
                w.Write((byte)0xAA);
                w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + server.Length + 1 + 4));
                w.Write(50000);
                w.Write((byte)1);
                w.Write((byte)16);
                w.Write((ushort)rule.Error.Length);
                w.Write(text);
                w.Write(server);
                w.Write((byte)0);
                w.Write(1);
                WriteDone(w, 0x02, 0, 0);
            }
            else if (rule?.Columns != null)
            {
                WriteResultSet(w, rule);
                // The row count is the rule's row total. With no matching rule the count is 0 even
                // for statements that would change rows on SQL Server.
                WriteDone(w, 0x10, 0xC1, rule.Rows?.Length ?? 0);
            }
            else
                WriteDone(w, 0x10, 0, 0);
        }

        /// <summary>
        /// Each column takes its type from its first non-null value: whole numbers are bigint,
        /// other numbers float, booleans bit and the rest nvarchar.
        /// </summary>
        private static void WriteResultSet(BinaryWriter w, Rule rule)
        {
            JsonElement[][] rows = rule.Rows ?? new JsonElement[0][];
            byte[] types = new byte[rule.Columns.Length];
            w.Write((byte)0x81);
            w.Write((ushort)rule.Columns.Length);
            for (int c = 0; c < rule.Columns.Length; c++)
            {
                JsonElement sample = rows.Select(r => r[c]).FirstOrDefault(v => v.ValueKind != JsonValueKind.Null);
                // Column types come from the JSON values, not from any table, and every text
                // column is announced as nvarchar of 8000 bytes, where SQL Server sends each
                // column's declared type.
                types[c] = sample.ValueKind == JsonValueKind.Number ? (sample.TryGetInt64(out _) ? (byte)0x26 : (byte)0x6D)
                    : sample.ValueKind == JsonValueKind.True || sample.ValueKind == JsonValueKind.False ? (byte)0x68 : (byte)0xE7;
                w.Write(0);
                w.Write((ushort)0x0001);
                w.Write(types[c]);
                if (types[c] == 0xE7)
                {
                    w.Write((ushort)8000);
                    w.Write(Collation);
                }
                else
                    w.Write((byte)(types[c] == 0x68 ? 1 : 8));
                w.Write(BVarChar(rule.Columns[c]));
            }

            foreach (JsonElement[] row in rows)
            {
                w.Write((byte)0xD1);
                for (int c = 0; c < types.Length; c++)
                {
                    JsonElement value = row[c];
                    bool isNull = value.ValueKind == JsonValueKind.Null;
                    if (types[c] == 0xE7)
                    {
                        byte[] text = Encoding.Unicode.GetBytes(isNull ? "" : value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText());
                        w.Write(isNull ? (ushort)0xFFFF : (ushort)text.Length);
                        w.Write(isNull ? new byte[0] : text);
                    }
                    else if (isNull)
                        w.Write((byte)0);
                    else if (types[c] == 0x68)
                        w.Write(new byte[] { 1, (byte)(value.GetBoolean() ? 1 : 0) });
                    else
                    {
                        w.Write((byte)8);
                        if (types[c] == 0x26)
                            w.Write(value.GetInt64());
                        else
                            w.Write(value.GetDouble());
                    }
                }
            }
        }

        /// <summary>
        /// The procedure name, or for sp_executesql its statement, then the parameters' values;
        /// a parameter sent with the default-value flag shows as DEFAULT.
        /// </summary>
        private static string ReadRpc(BinaryReader r)
        {
            ushort nameLength = r.ReadUInt16();
            string name = nameLength == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "procedure") : new string(r.ReadChars(nameLength));
            r.ReadUInt16();

            List<string> parameters = new List<string>();
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                string parameter = new string(r.ReadChars(r.ReadByte()));
                // fDefaultValue: the server takes the procedure's default, not the value sent.
                bool byDefault = (r.ReadByte() & 0x02) != 0;
                string value = ReadValue(r);
                parameters.Add((parameter == "" ? "" : parameter + "=") + (byDefault ? "DEFAULT" : value));
            }

            if (name == "sp_executesql" && parameters.Count > 0)
            {
                string statement = parameters[0].Substring(1, parameters[0].Length - 2).Replace("''", "'");
                return statement + " " + string.Join(", ", parameters.Skip(2));
            }
            return name + " " + string.Join(", ", parameters);
        }

        /// <summary>
        /// Reads one TYPE_INFO and its value, as SQL text: NULL, a number or a quoted string.
        /// </summary>
        private static string ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0x1F: return "NULL";
                case 0x30: return r.ReadByte().ToString();
                case 0x32: return r.ReadByte().ToString();
                case 0x34: return r.ReadInt16().ToString();
                case 0x38: return r.ReadInt32().ToString();
                case 0x7F: return r.ReadInt64().ToString();
                case 0x3E: return r.ReadDouble().ToString(System.Globalization.CultureInfo.InvariantCulture);
                case 0x26: case 0x68: case 0x6D: case 0x6F:
                    {
                        r.ReadByte();
                        byte[] value = r.ReadBytes(r.ReadByte());
                        if (value.Length == 0) return "NULL";
                        if (type == 0x6D) return (value.Length == 4 ? BitConverter.ToSingle(value) : BitConverter.ToDouble(value)).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        if (type == 0x6F) return "'" + new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(value, 0)).AddMilliseconds(BitConverter.ToUInt32(value, 4) * 10 / 3.0).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                        return new BigInteger(value).ToString();
                    }
                case 0x6A: case 0x6C:
                    {
                        r.ReadBytes(2);
                        byte scale = r.ReadByte();
                        byte[] value = r.ReadBytes(r.ReadByte());
                        if (value.Length == 0) return "NULL";
                        decimal number = (decimal)new BigInteger(value.Skip(1).ToArray(), isUnsigned: true) / (decimal)Math.Pow(10, scale);
                        return (value[0] == 1 ? number : -number).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                    {
                        ushort max = r.ReadUInt16();
                        r.ReadBytes(5);
                        byte[] value = max == 0xFFFF ? ReadPlp(r) : ReadShortLength(r);
                        if (value == null) return "NULL";
                        string text = type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(value) : Encoding.Latin1.GetString(value);
                        return "'" + text.Replace("'", "''") + "'";
                    }
                default:
                    // A parameter type outside this list ends the connection through the catch in
                    // Serve, where SQL Server would accept it.
                    throw new NotSupportedException($"parameter type 0x{type:X2}");
            }
        }

        private static byte[] ReadShortLength(BinaryReader r)
        {
            ushort length = r.ReadUInt16();
            return length == 0xFFFF ? null : r.ReadBytes(length);
        }

        private static byte[] ReadPlp(BinaryReader r)
        {
            if (r.ReadUInt64() == ulong.MaxValue)
                return null;
            MemoryStream value = new MemoryStream();
            for (uint chunk = r.ReadUInt32(); chunk != 0; chunk = r.ReadUInt32())
                value.Write(r.ReadBytes((int)chunk));
            return value.ToArray();
        }
    }
}
