// Stand-in for SQL Server: not SQL Server. The T-SQL that SQLite lacks, one statement a line:
// DECLARE, SET @v = expression, IF condition statement, RAISERROR and EXEC of sp_addlogin,
// sp_grantdbaccess and sp_addrolemember. All other lines go to SQLite together, with variables
// and parameters bound by name.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

class Result
{
    public List<string> Columns;
    public List<object[]> Rows;
    public long Count;
}

class Batch
{
    const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
    static readonly Regex Declare = new(@"^DECLARE\s+(@\w+)\s+(\w+)\s*(\(.*\))?$", Options);
    static readonly Regex Set = new(@"^SET\s+(@\w+)\s*=\s*(.+)$", Options);
    static readonly Regex If = new(@"^IF\s+(.+)$", Options);
    static readonly Regex RaisError = new(@"^RAISERROR\s*\(\s*N?'((?:[^']|'')*)'\s*,\s*(\d+)\s*,\s*(\d+)\s*\)$", Options);
    static readonly Regex Exec = new(@"^EXEC(?:UTE)?\s+(\w+)\s*(.*)$", Options);
    static readonly Regex Statement = new(@"\G(RAISERROR|EXEC|EXECUTE|SET|SELECT|INSERT|UPDATE|DELETE)\b", Options);
    static readonly Regex StringLiteral = new(@"N?'(?:[^']|'')*'", Options);
    static readonly Regex Variable = new(@"@\w+", Options);

    readonly Session _session;
    readonly Dictionary<string, object> _values;
    readonly Dictionary<string, string> _types = new(StringComparer.OrdinalIgnoreCase);
    readonly List<Result> _results = new();

    public Batch(Session session, Dictionary<string, object> parameters)
    {
        _session = session;
        _values = new(parameters, StringComparer.OrdinalIgnoreCase);
    }

    public List<Result> Run(string sql)
    {
        // Text inside /* */ is not read as a statement; its line breaks stay.
        sql = Regex.Replace(sql, @"/\*.*?\*/", m => new string('\n', m.Value.Count(c => c == '\n')), RegexOptions.Singleline);
        var pending = new StringBuilder();
        foreach (var raw in sql.Split('\n'))
        {
            var line = raw.Trim();
            if (line.EndsWith(";")) line = line.TrimEnd(';').Trim();
            if (line == "" || line.StartsWith("--")) { pending.AppendLine(raw); continue; }
            if (Declare.IsMatch(line) || Set.IsMatch(line) || If.IsMatch(line) || RaisError.IsMatch(line) || Exec.IsMatch(line))
            {
                Flush(pending);
                RunLine(line);
            }
            else pending.AppendLine(raw);
        }
        Flush(pending);
        return _results;
    }

    void RunLine(string line)
    {
        Match m;
        if ((m = Declare.Match(line)).Success)
        {
            _types[m.Groups[1].Value] = m.Groups[2].Value.ToLowerInvariant();
            _values[m.Groups[1].Value] = null;
        }
        else if ((m = Set.Match(line)).Success)
        {
            var name = m.Groups[1].Value;
            if (!_types.TryGetValue(name, out var type))
                throw new SqlError(137, 15, $"Must declare the scalar variable \"{name}\".");
            _values[name] = ToDeclaredType(Scalar(m.Groups[2].Value), type);
        }
        else if ((m = If.Match(line)).Success)
        {
            int split = StatementStart(m.Groups[1].Value);
            if (split < 0) throw new SqlError(156, 15, "Incorrect syntax near the keyword 'IF'.");
            var condition = m.Groups[1].Value.Substring(0, split);
            if (Convert.ToInt64(Scalar($"CASE WHEN ({condition}) THEN 1 ELSE 0 END")) == 1)
                RunLine(m.Groups[1].Value.Substring(split).Trim());
        }
        else if ((m = RaisError.Match(line)).Success)
        {
            byte severity = byte.Parse(m.Groups[2].Value);
            if (severity > 10)
                throw new SqlError(50000, severity, m.Groups[1].Value.Replace("''", "'"), byte.Parse(m.Groups[3].Value));
        }
        else if ((m = Exec.Match(line)).Success)
            RunProcedure(m.Groups[1].Value, Arguments(m.Groups[2].Value));
        else
            Flush(new StringBuilder(line));
    }

    /// <summary>Where the statement of an IF starts: a statement keyword outside brackets and strings.</summary>
    static int StatementStart(string text)
    {
        int depth = 0;
        bool quoted = false;
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (c == '\'') quoted = !quoted;
            if (quoted) continue;
            if (c == '(') depth++;
            else if (c == ')') depth--;
            else if (depth == 0 && i > 0 && char.IsWhiteSpace(text[i - 1]) && Statement.IsMatch(text, i))
                return i;
        }
        return -1;
    }

    static object ToDeclaredType(object value, string type)
    {
        if (value == null) return null;
        switch (type)
        {
            case "bit":
            case "tinyint":
            case "smallint":
            case "int":
            case "bigint":
            case "decimal":
            case "numeric":
            case "money":
            case "smallmoney":
            case "float":
            case "real":
                double number = value is string s ? double.Parse(s, CultureInfo.InvariantCulture) : Convert.ToDouble(value);
                if (type == "bit") return number != 0 ? 1L : 0L;
                return number == Math.Floor(number) && Math.Abs(number) < long.MaxValue ? (long)number : number;
            case "date":
            case "datetime":
            case "datetime2":
            case "smalldatetime":
                return DateTime.ParseExact(Convert.ToString(value, CultureInfo.InvariantCulture),
                    new[] { "yyyyMMdd", "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "yyyyMMdd HH:mm:ss" },
                    CultureInfo.InvariantCulture, DateTimeStyles.None).ToString("yyyy-MM-dd");
            default:
                return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>EXEC arguments: 'text', N'text', @variable or NULL, separated by commas.</summary>
    List<string> Arguments(string text)
    {
        var list = new List<string>();
        foreach (Match a in Regex.Matches(text, @"\s*(N?'(?:[^']|'')*'|@\w+|NULL)\s*(,|$)", Options))
        {
            var v = a.Groups[1].Value;
            if (v.StartsWith("@")) list.Add(Convert.ToString(Lookup(v)));
            else if (v.Equals("NULL", StringComparison.OrdinalIgnoreCase)) list.Add(null);
            else list.Add(v.Substring(v.IndexOf('\'') + 1, v.Length - v.IndexOf('\'') - 2).Replace("''", "'"));
        }
        return list;
    }

    object Lookup(string name)
    {
        if (!_values.TryGetValue(name, out var value))
            throw new SqlError(137, 15, $"Must declare the scalar variable \"{name}\".");
        return value;
    }

    void RunProcedure(string name, List<string> args)
    {
        var catalog = _session.Catalog;
        if (!_session.SysAdmin)
            throw new SqlError(15247, 16, "User does not have permission to perform this action.");
        lock (catalog)
        {
            switch (name.ToLowerInvariant())
            {
                case "sp_addlogin":
                    if (catalog.Logins.ContainsKey(args[0]))
                        throw new SqlError(15025, 16, $"The server principal '{args[0]}' already exists.");
                    catalog.Logins[args[0]] = (args.Count > 1 ? args[1] ?? "" : "", false);
                    break;
                case "sp_grantdbaccess":
                    var users = catalog.UsersOf(_session.Database);
                    var user = args.Count > 1 && args[1] != null ? args[1] : args[0];
                    if (!catalog.Logins.ContainsKey(args[0]))
                        throw new SqlError(15007, 16, $"'{args[0]}' is not a valid login or you do not have permission.");
                    if (users.ContainsKey(user))
                        throw new SqlError(15023, 16, $"User, group, or role '{user}' already exists in the current database.");
                    users[user] = args[0];
                    break;
                case "sp_addrolemember":
                    if (!catalog.UsersOf(_session.Database).ContainsKey(args[1]))
                        throw new SqlError(15410, 11, $"User or role '{args[1]}' does not exist in this database.");
                    catalog.MembersOf(_session.Database, args[0]).Add(args[1]);
                    break;
                default:
                    throw new SqlError(2812, 16, $"Could not find stored procedure '{name}'.");
            }
        }
    }

    SqliteCommand Command(string sql)
    {
        var command = _session.Sqlite.CreateCommand();
        command.CommandText = sql;
        foreach (var name in Variable.Matches(StringLiteral.Replace(sql, "''")).Select(m => m.Value).Distinct())
            command.Parameters.AddWithValue(name, Lookup(name) ?? DBNull.Value);
        return command;
    }

    object Scalar(string expression)
    {
        using var command = Command("SELECT " + expression);
        var value = command.ExecuteScalar();
        return value is DBNull ? null : value;
    }

    void Flush(StringBuilder pending)
    {
        var sql = pending.ToString();
        pending.Clear();
        if (sql.Trim() == "") return;
        using var command = Command(sql);
        using var reader = command.ExecuteReader();
        do
        {
            if (reader.FieldCount == 0) continue;
            var result = new Result { Columns = new(), Rows = new() };
            for (int i = 0; i < reader.FieldCount; i++) result.Columns.Add(reader.GetName(i));
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                for (int i = 0; i < row.Length; i++) row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                result.Rows.Add(row);
            }
            result.Count = result.Rows.Count;
            _results.Add(result);
        } while (reader.NextResult());
        if (reader.RecordsAffected > 0) _results.Add(new Result { Count = reader.RecordsAffected });
    }
}

/// <summary>The system functions that the project's SQL files call, answered from the catalog.</summary>
static class SystemFunctions
{
    public static void Register(Session s)
    {
        var c = s.Sqlite;
        c.CreateFunction("SERVERPROPERTY", (string name) => name.Equals("ProductVersion", StringComparison.OrdinalIgnoreCase) ? "16.0.1000.6" : null);
        c.CreateFunction("PARSENAME", (string name, long part) =>
        {
            var parts = name?.Split('.');
            return parts == null || part < 1 || part > parts.Length ? null : parts[parts.Length - part];
        });
        c.CreateFunction("IS_SRVROLEMEMBER", (string role) => role.Equals("sysadmin", StringComparison.OrdinalIgnoreCase) && s.SysAdmin ? 1L : 0L);
        c.CreateFunction("IS_MEMBER", (string role) => s.IsMember(role) ? 1L : 0L);
        c.CreateFunction("IS_ROLEMEMBER", (string role, string user) =>
        {
            lock (s.Catalog)
                return s.Catalog.UsersOf(s.Database).ContainsKey(user) ? s.Catalog.MembersOf(s.Database, role).Contains(user) ? 1L : 0L : (long?)null;
        });
        c.CreateFunction("SUSER_SID", (string login) => { lock (s.Catalog) return s.Catalog.Logins.ContainsKey(login) ? (long?)login.ToLowerInvariant().GetHashCode() : null; });
        c.CreateFunction("USER_ID", (string user) => { lock (s.Catalog) return s.Catalog.UsersOf(s.Database).ContainsKey(user) ? (long?)user.ToLowerInvariant().GetHashCode() : null; });
    }
}
