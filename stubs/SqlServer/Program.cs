// Stands in for SQL Server, which can't be had here: a small TDS 7.4 server on 127.0.0.1 that answers
// System.Data.SqlClient with just what the job portal makes it send, and hands the SQL itself to SQLite.
// Usage: SqlServer PORT SCHEMA.sql DATABASE.db. A new database file is made from the schema's tables;
// the schema's CREATE PROCEDUREs are kept here and run by name with the values that a call passes.
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

var database = "Data Source=" + args[2];
var isNew = !File.Exists(args[2]);
var procedures = new Dictionary<string, (string[] Parameters, string Body)>(StringComparer.OrdinalIgnoreCase);
using (var db = new SqliteConnection(database))
{
    db.Open();
    foreach (var batch in Regex.Split(File.ReadAllText(args[1]), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
    {
        var procedure = Regex.Match(batch, @"^\s*create\s+procedure\s+(\w+)(.*?)\bas\b(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        if (procedure.Success)
            procedures[procedure.Groups[1].Value] = (Regex.Matches(procedure.Groups[2].Value, @"@\w+").Select(m => m.Value).ToArray(), Translate(procedure.Groups[3].Value));
        else if (isNew && batch.Trim() != "")
            new SqliteCommand(Translate(batch), db).ExecuteNonQuery();
    }
}
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + args[0]);
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() =>
    {
        try { Serve(client); }
        catch (Exception e) { Console.Error.WriteLine("connection closed: " + e.Message); }
    }) { IsBackground = true }.Start();
}

// The T-SQL of the schema that SQLite lacks: identity columns and GETDATE() (only ever stored into a date column).
static string Translate(string sql) =>
    Regex.Replace(Regex.Replace(sql, @"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)", "integer", RegexOptions.IgnoreCase),
        @"\bgetdate\s*\(\s*\)", "date('now','localtime')", RegexOptions.IgnoreCase);

void Serve(TcpClient client)
{
    using var stream = client.GetStream();
    using var db = new SqliteConnection(database);
    db.Open();
    bool formatOnly = false, browse = false;
    while (true)
    {
        var (type, data) = Tds.Read(stream);
        if (data == null)
            return;
        var output = new Tds();
        var reader = new BinaryReader(new MemoryStream(data), Encoding.Unicode);
        if (type == 0x12)
            output.PreLogin();
        else if (type == 0x10)
            output.LoginAck();
        else if (type == 0x06)
            output.Done(0xFD, 0x20, 0, 0);
        else if (type == 0x01)
        {
            reader.BaseStream.Position = reader.ReadInt32();
            var sql = Encoding.Unicode.GetString(reader.ReadBytes(data.Length));
            // The client puts SET FMTONLY and SET NO_BROWSETABLE around a command: keep them as this session's state.
            var start = 0;
            foreach (Match set in Regex.Matches(sql, @"\bSET\s+(FMTONLY|NO_BROWSETABLE)\s+(ON|OFF)\s*;?", RegexOptions.IgnoreCase))
            {
                Run(sql[start..set.Index], []);
                start = set.Index + set.Length;
                if (set.Groups[1].Value.ToUpperInvariant() == "FMTONLY") formatOnly = set.Groups[2].Value.ToUpperInvariant() == "ON";
                else browse = set.Groups[2].Value.ToUpperInvariant() == "ON";
            }
            Run(sql[start..], []);
            output.Done(0xFD, 0, 0, 0);
        }
        else if (type == 0x03)
        {
            reader.BaseStream.Position = reader.ReadInt32();
            int nameLength = reader.ReadUInt16();
            var name = nameLength == 0xFFFF ? "#" + reader.ReadUInt16() : Encoding.Unicode.GetString(reader.ReadBytes(nameLength * 2));
            reader.ReadUInt16();
            var values = new List<(string Name, object Value)>();
            while (reader.BaseStream.Position < data.Length)
                values.Add(Tds.ReadParameter(reader));
            if (name == "#10") // sp_executesql: the statement, the parameters' declarations, then their values
                Run((string)values[0].Value, values.Skip(2));
            else if (!procedures.TryGetValue(name, out var procedure))
                output.Error(2812, $"Could not find stored procedure '{name}'.");
            else if (procedure.Parameters.FirstOrDefault(p => !values.Any(v => string.Equals(v.Name, p, StringComparison.OrdinalIgnoreCase))) is string missing)
                output.Error(201, $"Procedure or function '{name}' expects parameter '{missing}', which was not supplied.");
            else
                Run(procedure.Body, values);
            output.Done(0xFE, 0, 0, 0);
        }
        output.Send(stream);

        void Run(string sql, IEnumerable<(string Name, object Value)> values)
        {
            if (sql.Trim() == "" || output.Failed)
                return;
            var inProcedure = type == 0x03;
            try
            {
                using var command = new SqliteCommand(sql, db);
                foreach (var (name, value) in values)
                    command.Parameters.AddWithValue(name.StartsWith('@') ? name : "@" + name, value ?? DBNull.Value);
                using var result = command.ExecuteReader();
                do
                {
                    if (result.FieldCount == 0)
                        continue;
                    var schema = result.GetSchemaTable();
                    var rows = new List<object[]>();
                    while (!formatOnly && result.Read())
                    {
                        var row = new object[result.FieldCount];
                        result.GetValues(row);
                        rows.Add(row);
                    }
                    // A column is a whole number where its declared type says so, or where an undeclared one holds one.
                    var whole = Enumerable.Range(0, result.FieldCount).Select(i =>
                        schema.Rows[i]["DataTypeName"] is string declared && declared != ""
                            ? declared.Contains("int", StringComparison.OrdinalIgnoreCase)
                            : rows.Select(r => r[i]).FirstOrDefault(v => v is not DBNull) is long).ToArray();
                    output.Columns(schema, whole, browse);
                    foreach (var row in rows)
                        output.Row(row, whole);
                    output.Done(inProcedure ? 0xFF : 0xFD, 0x11, 0xC1, rows.Count);
                } while (result.NextResult());
                if (result.RecordsAffected >= 0)
                    output.Done(inProcedure ? 0xFF : 0xFD, 0x11, 0, result.RecordsAffected);
            }
            catch (Exception e) // SQLite's refusal, or a parameter that the statement names and the call leaves out
            {
                output.Error(50000, e.Message);
            }
        }
    }
}

// The TDS messages: reading a client's packets and writing the server's tokens.
class Tds
{
    readonly MemoryStream buffer = new();
    readonly BinaryWriter writer;
    public bool Failed;
    public Tds() => writer = new BinaryWriter(buffer, Encoding.Unicode);

    public static (byte Type, byte[] Data) Read(Stream stream)
    {
        var data = new MemoryStream();
        var header = new byte[8];
        do
        {
            try { stream.ReadExactly(header); } catch (EndOfStreamException) { return (0, null); } catch (IOException) { return (0, null); }
            var body = new byte[(header[2] << 8 | header[3]) - 8];
            stream.ReadExactly(body);
            data.Write(body);
        } while ((header[1] & 1) == 0);
        return (header[0], data.ToArray());
    }

    public static (string Name, object Value) ReadParameter(BinaryReader reader)
    {
        var name = Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadByte() * 2));
        reader.ReadByte();
        var type = reader.ReadByte();
        if (type == 0xE7) // NVARCHAR: max length, collation, then the value, chunked (PLP) when the max length is MAX
        {
            var max = reader.ReadUInt16();
            reader.ReadBytes(5);
            if (max != 0xFFFF)
            {
                var length = reader.ReadUInt16();
                return (name, length == 0xFFFF ? null : Encoding.Unicode.GetString(reader.ReadBytes(length)));
            }
            if (reader.ReadUInt64() == ulong.MaxValue)
                return (name, null);
            var text = new MemoryStream();
            for (int chunk; (chunk = reader.ReadInt32()) != 0;)
                text.Write(reader.ReadBytes(chunk));
            return (name, Encoding.Unicode.GetString(text.ToArray()));
        }
        if (type == 0x26) // INTN: max length, then the value's length and its little-endian bytes
        {
            reader.ReadByte();
            var bytes = reader.ReadBytes(reader.ReadByte());
            return (name, bytes.Length == 0 ? null : bytes.Select((b, i) => (long)b << (8 * i)).Sum());
        }
        throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
    }

    public void Send(Stream stream)
    {
        var data = buffer.ToArray();
        var offset = 0;
        do // packets of at most 4096 bytes, the size agreed at login, the last one marked end of message
        {
            var length = Math.Min(4088, data.Length - offset);
            var last = offset + length == data.Length;
            stream.Write([0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, 1, 0]);
            stream.Write(data, offset, length);
            offset += length;
        } while (offset < data.Length);
    }

    void Text(string text, bool wide = false)
    {
        if (wide) writer.Write((ushort)text.Length); else writer.Write((byte)text.Length);
        writer.Write(Encoding.Unicode.GetBytes(text));
    }

    // A token whose body is preceded by its length in two bytes.
    void Token(byte token, Action body)
    {
        writer.Write(token);
        var start = buffer.Position;
        writer.Write((ushort)0);
        body();
        var end = buffer.Position;
        buffer.Position = start;
        writer.Write((ushort)(end - start - 2));
        buffer.Position = end;
    }

    // Options VERSION, ENCRYPTION (not supported: no TLS), INSTOPT and MARS, each pointing at its value after the list.
    public void PreLogin() => writer.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2, 0, 0 });

    static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];

    public void LoginAck()
    {
        Token(0xE3, () => { writer.Write((byte)1); Text("job"); Text("master"); });
        Token(0xE3, () => { writer.Write((byte)7); writer.Write((byte)5); writer.Write(Collation); writer.Write((byte)0); });
        Token(0xE3, () => { writer.Write((byte)4); Text("4096"); Text("4096"); });
        Token(0xAD, () => { writer.Write((byte)1); writer.Write(new byte[] { 0x74, 0, 0, 4 }); Text("SQL Server stand-in"); writer.Write(new byte[] { 16, 0, 0, 0 }); });
        Done(0xFD, 0, 0, 0);
    }

    public void Done(int token, int status, int command, long count)
    {
        writer.Write((byte)token);
        writer.Write((ushort)(status | (Failed ? 2 : 0)));
        writer.Write((ushort)command);
        writer.Write(count);
    }

    public void Error(int number, string message)
    {
        Token(0xAA, () => { writer.Write(number); writer.Write((byte)1); writer.Write((byte)16); Text(message, true); Text("stand-in"); Text(""); writer.Write(1); });
        Failed = true;
    }

    // COLMETADATA: whole numbers as INT (INTN of 4 bytes), the rest as NVARCHAR(4000), all nullable and updatable;
    // in browse mode, TABNAME and COLINFO name each column's table and mark its key.
    public void Columns(DataTable schema, bool[] whole, bool browse)
    {
        writer.Write((byte)0x81);
        writer.Write((ushort)whole.Length);
        for (int i = 0; i < whole.Length; i++)
        {
            writer.Write(0);
            writer.Write((ushort)0x09);
            if (whole[i]) writer.Write(new byte[] { 0x26, 4 });
            else { writer.Write((byte)0xE7); writer.Write((ushort)8000); writer.Write(Collation); }
            Text((string)schema.Rows[i]["ColumnName"]);
        }
        if (!browse)
            return;
        var tables = schema.Rows.Cast<DataRow>().Select(r => r["BaseTableName"] as string).Where(t => !string.IsNullOrEmpty(t)).Distinct().ToList();
        Token(0xA4, () => tables.ForEach(t => { writer.Write((byte)1); Text(t, true); }));
        Token(0xA5, () =>
        {
            for (int i = 0; i < whole.Length; i++)
            {
                var row = schema.Rows[i];
                var table = tables.IndexOf(row["BaseTableName"] as string) + 1;
                writer.Write((byte)(i + 1));
                writer.Write((byte)table);
                writer.Write((byte)((table == 0 ? 0x04 : 0) | (row["IsKey"] is true ? 0x08 : 0)));
            }
        });
    }

    public void Row(object[] values, bool[] whole)
    {
        writer.Write((byte)0xD1);
        for (int i = 0; i < values.Length; i++)
        {
            if (whole[i])
            {
                if (values[i] is DBNull) writer.Write((byte)0);
                else { writer.Write((byte)4); writer.Write(Convert.ToInt32(values[i])); }
            }
            else if (values[i] is DBNull)
                writer.Write((ushort)0xFFFF);
            else
            {
                var bytes = Encoding.Unicode.GetBytes(Convert.ToString(values[i]));
                writer.Write((ushort)bytes.Length);
                writer.Write(bytes);
            }
        }
    }
}
