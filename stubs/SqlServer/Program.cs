// Stand-in for Microsoft SQL Server, which can't be had here. It listens on 127.0.0.1:14330
// (or the port given third), speaks TDS 7.4 to System.Data.SqlClient without encryption, and
// runs the SQL on SQLite in a new database file made from the schema file.
//   usage: SqlServer <schema.sql> <database file> [port]
// It carries PRELOGIN, LOGIN7, SQL batches, RPC calls (sp_executesql and named stored procedures
// kept from CREATE PROCEDURE), result sets, row counts and errors.
// T-SQL it translates for SQLite, and nothing more (what the project's SQL uses):
//   - GO lines between the schema's batches
//   - N'...' literals
//   - INT IDENTITY(1,1) PRIMARY KEY columns, SCOPE_IDENTITY()
//   - + that joins a string literal (as ||)
//   - CREATE PROCEDURE @parameters [= default] AS body, run when called with its parameters
//   - IF condition ... [ELSE ...] and BEGIN ... END inside a procedure
//   - EXEC (string expression): dynamic SQL
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

var db = new Database(args[1]);
foreach (string batch in Regex.Split(File.ReadAllText(args[0]), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
{
    if (batch.Trim().Length > 0) db.Run(batch, new Dictionary<string, object>(), new Tds(), false);
}
var listener = new TcpListener(IPAddress.Loopback, args.Length > 2 ? int.Parse(args[2]) : 14330);
listener.Start();
Console.WriteLine("SQL Server stand-in listening on " + listener.LocalEndpoint);
while (true)
{
    TcpClient client = listener.AcceptTcpClient();
    new Thread(() => new Session(client, db).Run()) { IsBackground = true }.Start();
}

/// <summary>Token stream of one reply, sent as TDS packets.</summary>
class Tds
{
    public readonly MemoryStream Body = new MemoryStream();
    public void U8(int v) => Body.WriteByte((byte)v);
    public void U16(int v) { U8(v); U8(v >> 8); }
    public void U32(long v) { U16((int)(v & 0xFFFF)); U16((int)(v >> 16)); }
    public void U64(ulong v) { U32((long)(v & 0xFFFFFFFF)); U32((long)(v >> 32)); }
    public void Bytes(byte[] b) => Body.Write(b, 0, b.Length);
    public void BVarChar(string s) { U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF); status 1 more, 2 error, 0x10 count.</summary>
    public void Done(int token, int status, int command, long count)
    {
        U8(token); U16(status); U16(command); U64((ulong)Math.Max(count, 0));
    }

    public void Error(int number, string message)
    {
        var t = new Tds();
        t.U32(number); t.U8(1); t.U8(16); t.UsVarChar(message); t.BVarChar("stand-in"); t.BVarChar(""); t.U32(1);
        U8(0xAA); U16((int)t.Body.Length); Bytes(t.Body.ToArray());
    }

    public void Send(Stream stream)
    {
        byte[] all = Body.ToArray();
        int offset = 0, id = 1;
        do
        {
            int size = Math.Min(4088, all.Length - offset);
            bool last = offset + size == all.Length;
            stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, (byte)id++, 0 });
            stream.Write(all, offset, size);
            offset += size;
        } while (offset < all.Length);
    }
}

/// <summary>One client connection: reads its messages and answers each.</summary>
class Session(TcpClient client, Database db)
{
    readonly NetworkStream stream = client.GetStream();

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, message) = Read();
                var reply = new Tds();
                // Every message from every connection runs under this one lock, so clients are
                // answered strictly one at a time, where SQL Server runs sessions concurrently.
                lock (db) Answer(type, new Reader(message), reply);
                reply.Send(stream);
            }
        }
        catch (EndOfStreamException) { }
        catch (IOException) { }
        finally { client.Close(); }
    }

    (int, byte[]) Read()
    {
        var message = new MemoryStream();
        byte[] header = new byte[8];
        int type;
        do
        {
            stream.ReadExactly(header);
            type = header[0];
            byte[] part = new byte[((header[2] << 8) | header[3]) - 8];
            stream.ReadExactly(part);
            message.Write(part);
        } while ((header[1] & 1) == 0);
        return (type, message.ToArray());
    }

    void Answer(int type, Reader r, Tds w)
    {
        switch (type)
        {
            case 0x12: // PRELOGIN: version, encryption not supported, no instance, no thread id, no MARS
                int[][] options = { new[] { 0, 6 }, new[] { 1, 1 }, new[] { 2, 1 }, new[] { 3, 0 }, new[] { 4, 1 } };
                int offset = options.Length * 5 + 1;
                foreach (int[] o in options)
                {
                    w.U8(o[0]); w.U8(offset >> 8); w.U8(offset); w.U8(0); w.U8(o[1]); offset += o[1];
                }
                w.U8(0xFF);
                w.Bytes(new byte[] { 16, 0, 0, 0, 0, 0, 2, 0, 0 });
                break;
            case 0x10: // LOGIN7: every login is taken
                // The current database is reported as master whatever database the login names,
                // and all SQL goes to the one SQLite file, unlike SQL Server, which switches to
                // the named database.
                EnvChange(w, 1, "master");
                w.U8(0xE3); w.U16(8); w.U8(7); w.U8(5); w.Bytes(Tds.Collation); w.U8(0);
                // The packet size is fixed at 4096 whatever the client requests, matching the
                // 4088-byte bodies that Send writes, where SQL Server takes the size the client
                // asks for within its limits.
                EnvChange(w, 4, "4096");
                var ack = new Tds();
                ack.U8(1); ack.Bytes(new byte[] { 0x74, 0, 0, 4 }); ack.BVarChar("SQL Server stand-in"); ack.Bytes(new byte[] { 16, 0, 0, 0 });
                w.U8(0xAD); w.U16((int)ack.Body.Length); w.Bytes(ack.Body.ToArray());
                w.Done(0xFD, 0, 0, 0);
                break;
            case 0x01: // SQL batch
                r.SkipHeaders();
                db.Execute(() => db.Run(r.Rest(), new Dictionary<string, object>(), w, false), w, 0xFD);
                break;
            case 0x03: // RPC
                db.Execute(() =>
                {
                    r.SkipHeaders();
                    int nameLength = r.U16();
                    string proc = nameLength == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Chars(nameLength);
                    r.U16();
                    var values = new List<(string Name, object Value)>();
                    while (!r.End) values.Add((r.Chars(r.U8()), r.Parameter()));
                    if (proc == "sp_executesql")
                        db.Run((string)values[0].Value, values.Skip(2).ToDictionary(v => v.Name, v => v.Value), w, true);
                    else
                        db.Call(proc, values, w);
                    w.U8(0x79); w.U32(0);
                }, w, 0xFE);
                break;
            case 0x06: // attention
                w.Done(0xFD, 0x20, 0, 0);
                break;
            default:
                w.Error(50000, "packet type " + type + " is not carried by the stand-in");
                w.Done(0xFD, 2, 0, 0);
                break;
        }
    }

    static void EnvChange(Tds w, int kind, string value)
    {
        w.U8(0xE3); w.U16(3 + 4 * value.Length); w.U8(kind); w.BVarChar(value); w.BVarChar(value);
    }
}

/// <summary>Reads the fields of a client message.</summary>
class Reader(byte[] data)
{
    int at;
    public bool End => at >= data.Length;
    public int U8() => data[at++];
    public int U16() => U8() | (U8() << 8);
    public long U32() => (uint)(U16() | (U16() << 16));
    public byte[] Take(int n) { var b = data.AsSpan(at, n).ToArray(); at += n; return b; }
    public string Chars(int n) => Encoding.Unicode.GetString(Take(n * 2));
    public string Rest() => Chars((data.Length - at) / 2);
    public void SkipHeaders() { int total = (int)U32(); at += total - 4; }

    /// <summary>One RPC parameter: status, TYPE_INFO and value, as a value SQLite can bind.</summary>
    public object Parameter()
    {
        U8();
        int type = U8();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: // INTN BITN FLTN DATETIMN GUID
                U8();
                int n = U8();
                if (n == 0) return DBNull.Value;
                byte[] b = Take(n);
                return type switch
                {
                    0x26 or 0x68 => n switch { 1 => (long)b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) },
                    0x6D => n == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b),
                    0x24 => new Guid(b).ToString(),
                    _ => n == 4
                        ? Stamp(new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2)))
                        : Stamp(new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddMilliseconds(BitConverter.ToUInt32(b, 4) * 10 / 3.0)),
                };
            case 0x28: // DATEN
                return U8() == 0 ? DBNull.Value : new DateTime(1, 1, 1).AddDays(U16() | (U8() << 16)).ToString("yyyy-MM-dd");
            case 0x6A: case 0x6C: // DECIMALN NUMERICN
                U8(); U8();
                int scale = U8(), length = U8();
                if (length == 0) return DBNull.Value;
                int sign = U8();
                byte[] m = Take(length - 1);
                var number = new System.Numerics.BigInteger(m, isUnsigned: true);
                // Decimal and numeric values become doubles here, so digits beyond a double's
                // precision are lost, unlike SQL Server, which keeps them exact.
                return (double)number / Math.Pow(10, scale) * (sign == 1 ? 1 : -1);
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: // (N)VARCHAR (N)CHAR VARBINARY BINARY
                int max = U16();
                bool text = type != 0xA5 && type != 0xAD;
                if (text) Take(5);
                byte[] bytes;
                if (max == 0xFFFF)
                {
                    long low = U32(), high = U32();
                    if (low == 0xFFFFFFFF && high == 0xFFFFFFFF) return DBNull.Value;
                    var plp = new MemoryStream();
                    for (int chunk; (chunk = (int)U32()) > 0;) plp.Write(Take(chunk));
                    bytes = plp.ToArray();
                }
                else
                {
                    int size = U16();
                    if (size == 0xFFFF) return DBNull.Value;
                    bytes = Take(size);
                }
                return !text ? bytes : type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
            case 0x63: case 0x23: case 0x22: // NTEXT TEXT IMAGE
                U32();
                if (type != 0x22) Take(5);
                long count = U32();
                if (count == 0xFFFFFFFF) return DBNull.Value;
                byte[] data = Take((int)count);
                return type == 0x63 ? Encoding.Unicode.GetString(data) : type == 0x23 ? Encoding.Latin1.GetString(data) : data;
            default:
                // Parameter types not listed above, such as money or datetime2, fail the call,
                // where SQL Server accepts them.
                throw new NotSupportedException("parameter type 0x" + type.ToString("X2") + " is not carried by the stand-in");
        }
    }

    static string Stamp(DateTime t) => t.ToString("yyyy-MM-dd HH:mm:ss.fff");
}

/// <summary>The SQLite database, the stored procedures and the T-SQL that runs on them.</summary>
class Database
{
    readonly SqliteConnection connection;
    readonly Dictionary<string, (List<(string Name, string Type, object Default)> Parameters, string Body)> procedures = new(StringComparer.OrdinalIgnoreCase);
    static readonly Regex Tokens = new(@"N?'(?:[^']|'')*'|--[^\n]*|/\*[\s\S]*?\*/|\[[^\]]*\]|[@#\w]+|\S", RegexOptions.Compiled);
    static readonly Regex Translated = new(
        @"(?<keep>--[^\n]*|/\*[\s\S]*?\*/|'(?:[^']|'')*')|\bN(?<n>'(?:[^']|'')*')|(?<plus>\+)|\bSCOPE_IDENTITY\s*\(\s*\)(?<scope>)" +
        @"|\b(?:BIG)?INT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+(?:NOT\s+NULL\s+)?PRIMARY\s+KEY(?<identity>)",
        RegexOptions.Compiled | RegexOptions.IgnoreCase);

    public Database(string file)
    {
        // The database file is deleted and rebuilt from the schema on every start, so no data
        // outlives a restart, unlike a SQL Server database.
        File.Delete(file);
        connection = new SqliteConnection("Data Source=" + file);
        connection.Open();
    }

    /// <summary>Runs work, turning a failure into an ERROR token; then closes the reply with a final done token.</summary>
    public void Execute(Action work, Tds w, int doneToken)
    {
        try
        {
            work();
            w.Done(doneToken, 0, 0, 0);
        }
        catch (Exception e)
        {
            // Faults raised by SQLite reach the client with SQLite's own message and number 50000,
            // not the number and text SQL Server would give for the same fault.
            w.Error(e is SqlError s ? s.Number : 50000, e.Message);
            w.Done(doneToken, 2, 0, 0);
        }
    }

    /// <summary>Runs a named procedure with the caller's parameters, whole-number text taken as a number where the parameter is an INT.</summary>
    public void Call(string name, List<(string Name, object Value)> values, Tds w)
    {
        name = name.Split('.').Last().Trim('[', ']');
        if (!procedures.TryGetValue(name, out var proc)) throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
        var bound = new Dictionary<string, object>();
        foreach (var (parameter, value) in values)
        {
            var declared = proc.Parameters.FirstOrDefault(p => p.Name.Equals(parameter, StringComparison.OrdinalIgnoreCase));
            if (declared.Name == null) throw new SqlError(8145, parameter + " is not a parameter for procedure " + name + ".");
            bound[declared.Name] = value is string text && declared.Type.Contains("INT", StringComparison.OrdinalIgnoreCase) && long.TryParse(text, out long number) ? number : value;
        }
        // A declared parameter that the caller leaves out and that has no default is bound as NULL
        // here, where SQL Server refuses the call with an error.
        foreach (var p in proc.Parameters) bound.TryAdd(p.Name, p.Default);
        Run(proc.Body, bound, w, true);
    }

    /// <summary>Runs a batch or a procedure body with its variables bound, writing each statement's outcome.</summary>
    public void Run(string sql, Dictionary<string, object> variables, Tds w, bool inProc)
    {
        var create = Regex.Match(sql, @"^(?:\s|--[^\n]*)*CREATE\s+PROC(?:EDURE)?\s+(?:\[?dbo\]?\.)?\[?(\w+)\]?(.*?)\bAS\b(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        if (create.Success)
        {
            var parameters = Split(create.Groups[2].Value, ",")
                .Select(p => Regex.Match(p, @"(@\w+)\s+([^=]+?)\s*(?:=\s*(.+?))?\s*$", RegexOptions.Singleline))
                .Where(m => m.Success)
                .Select(m => (m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Success ? Scalar(m.Groups[3].Value, new()) : (object)DBNull.Value))
                .ToList();
            procedures[create.Groups[1].Value] = (parameters, create.Groups[3].Value);
            return;
        }
        var tokens = Tokens.Matches(sql).Where(t => !t.Value.StartsWith("--") && !t.Value.StartsWith("/*")).ToList();
        int at = 0;
        while (at < tokens.Count) Statement(sql, tokens, ref at, variables, w, inProc, true);
    }

    void Statement(string sql, List<Match> t, ref int at, Dictionary<string, object> vars, Tds w, bool inProc, bool run)
    {
        string word = t[at].Value.ToUpperInvariant();
        if (word == ";") { at++; return; }
        if (word == "BEGIN")
        {
            at++;
            while (at < t.Count && !t[at].Value.Equals("END", StringComparison.OrdinalIgnoreCase)) Statement(sql, t, ref at, vars, w, inProc, run);
            at++;
            return;
        }
        if (word == "IF")
        {
            int start = ++at;
            int depth = 0;
            for (; at < t.Count && !(depth == 0 && Regex.IsMatch(t[at].Value, @"^(BEGIN|SELECT|INSERT|UPDATE|DELETE|EXEC)$", RegexOptions.IgnoreCase)); at++)
            {
                if (t[at].Value == "(") depth++;
                if (t[at].Value == ")") depth--;
            }
            bool holds = run && Convert.ToInt64(Scalar("CASE WHEN " + Text(sql, t, start, at) + " THEN 1 ELSE 0 END", vars)) == 1;
            Statement(sql, t, ref at, vars, w, inProc, run && holds);
            while (at < t.Count && t[at].Value == ";") at++;
            if (at < t.Count && t[at].Value.Equals("ELSE", StringComparison.OrdinalIgnoreCase))
            {
                at++;
                Statement(sql, t, ref at, vars, w, inProc, run && !holds);
            }
            return;
        }
        int first = at, level = 0, cases = 0;
        for (; at < t.Count; at++)
        {
            string v = t[at].Value.ToUpperInvariant();
            if (v == "(") level++;
            else if (v == ")") level--;
            else if (v == "CASE") cases++;
            else if (v == "END" && cases > 0) cases--;
            else if (level == 0 && cases == 0 && (v == ";" || v == "END" || v == "ELSE")) break;
        }
        if (at == first) throw new SqlError(156, "Incorrect syntax near the keyword '" + t[at].Value + "'.");
        if (!run) return;
        if (word == "EXEC" || word == "EXECUTE")
        {
            if (t[first + 1].Value != "(") throw new NotSupportedException("only EXEC (expression) is carried by the stand-in");
            Run((string)Scalar(Text(sql, t, first + 1, at), vars), new Dictionary<string, object>(), w, inProc);
            return;
        }
        using SqliteCommand command = Command(Text(sql, t, first, at), vars);
        using SqliteDataReader reader = command.ExecuteReader();
        int doneToken = inProc ? 0xFF : 0xFD;
        if (reader.FieldCount == 0)
        {
            if (reader.RecordsAffected >= 0) w.Done(doneToken, 0x11, 0xC3, reader.RecordsAffected);
            return;
        }
        var rows = new List<object[]>();
        while (reader.Read())
        {
            var row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
        }
        WriteRows(w, reader, rows);
        w.Done(doneToken, 0x11, 0xC1, rows.Count);
    }

    /// <summary>COLMETADATA and ROW tokens: whole numbers as bigint, other numbers as float, the rest as nvarchar(max).</summary>
    static void WriteRows(Tds w, SqliteDataReader reader, List<object[]> rows)
    {
        int count = reader.FieldCount;
        var kinds = new char[count];
        w.U8(0x81); w.U16(count);
        for (int i = 0; i < count; i++)
        {
            var values = rows.Select(r => r[i]).Where(v => v is not DBNull).ToList();
            // Types are inferred from the values, so int columns arrive as bigint, and a column
            // with no non-null value, including every column of an empty result, arrives as
            // nvarchar(max), unlike SQL Server, which sends each column's declared type.
            kinds[i] = values.Count > 0 && values.All(v => v is long) ? 'i' : values.Count > 0 && values.All(v => v is long || v is double) ? 'f' : 's';
            w.U32(0); w.U16(1);
            if (kinds[i] == 's') { w.U8(0xE7); w.U16(0xFFFF); w.Bytes(Tds.Collation); }
            else { w.U8(kinds[i] == 'i' ? 0x26 : 0x6D); w.U8(8); }
            w.BVarChar(reader.GetName(i));
        }
        foreach (object[] row in rows)
        {
            w.U8(0xD1);
            for (int i = 0; i < count; i++)
            {
                object v = row[i];
                if (kinds[i] != 's')
                {
                    if (v is DBNull) { w.U8(0); continue; }
                    w.U8(8);
                    w.Bytes(kinds[i] == 'i' ? BitConverter.GetBytes((long)v) : BitConverter.GetBytes(Convert.ToDouble(v)));
                }
                else if (v is DBNull) w.U64(ulong.MaxValue);
                else
                {
                    // Binary values are sent as hexadecimal text, not as varbinary as SQL Server
                    // sends them.
                    byte[] text = Encoding.Unicode.GetBytes(v is byte[] b ? Convert.ToHexString(b) : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                    w.U64((ulong)text.Length);
                    if (text.Length > 0) { w.U32(text.Length); w.Bytes(text); }
                    w.U32(0);
                }
            }
        }
    }

    object Scalar(string expression, Dictionary<string, object> vars)
    {
        using SqliteCommand command = Command("SELECT " + expression, vars);
        return command.ExecuteScalar();
    }

    SqliteCommand Command(string sql, Dictionary<string, object> vars)
    {
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = Translate(sql);
        foreach (var (name, value) in vars) command.Parameters.AddWithValue(name, value ?? DBNull.Value);
        return command;
    }

    static string Translate(string sql) => Translated.Replace(sql, m =>
        m.Groups["keep"].Success ? m.Value
        : m.Groups["n"].Success ? m.Groups["n"].Value
        : m.Groups["scope"].Success ? "last_insert_rowid()"
        : m.Groups["identity"].Success ? "INTEGER PRIMARY KEY AUTOINCREMENT"
        : NextToString(sql, m.Index) ? "||" : "+");

    /// <summary>Whether the + at index stands beside a string literal.</summary>
    static bool NextToString(string sql, int index)
    {
        int before = index - 1, after = index + 1;
        while (before >= 0 && char.IsWhiteSpace(sql[before])) before--;
        while (after < sql.Length && char.IsWhiteSpace(sql[after])) after++;
        return (before >= 0 && sql[before] == '\'') || (after < sql.Length && (sql[after] == '\'' || (sql[after] is 'N' or 'n' && after + 1 < sql.Length && sql[after + 1] == '\'')));
    }

    static string Text(string sql, List<Match> t, int from, int to) =>
        from >= to ? "" : sql.Substring(t[from].Index, t[to - 1].Index + t[to - 1].Length - t[from].Index);

    /// <summary>The text split at each separator that stands outside parentheses.</summary>
    static List<string> Split(string text, string separator)
    {
        var parts = new List<string>();
        int depth = 0, start = 0;
        foreach (Match m in Tokens.Matches(text))
        {
            if (m.Value == "(") depth++;
            else if (m.Value == ")") depth--;
            else if (depth == 0 && m.Value == separator) { parts.Add(text[start..m.Index]); start = m.Index + 1; }
        }
        parts.Add(text[start..]);
        return parts;
    }
}

/// <summary>An error with SQL Server's own number.</summary>
class SqlError(int number, string message) : InvalidOperationException(message)
{
    public int Number => number;
}
