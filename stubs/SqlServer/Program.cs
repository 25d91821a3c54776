// Stand-in for SQL Server: not SQL Server. It listens on 127.0.0.1 only, speaks the part of TDS
// that SqlClient uses under Mono (prelogin without encryption, LOGIN7, SQL batches, sp_executesql)
// and hands the SQL on to SQLite through Batch. One database is one SQLite file in the data folder.
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>The logins, database users and role members that sp_addlogin and its kin keep.</summary>
class Catalog
{
    public readonly string Folder;
    public readonly Dictionary<string, (string Password, bool SysAdmin)> Logins = new(StringComparer.OrdinalIgnoreCase);
    // database -> user -> login
    public readonly Dictionary<string, Dictionary<string, string>> Users = new(StringComparer.OrdinalIgnoreCase);
    // database -> role -> users
    public readonly Dictionary<string, Dictionary<string, HashSet<string>>> Roles = new(StringComparer.OrdinalIgnoreCase);

    public Catalog(string folder, string adminLogin, string adminPassword)
    {
        Folder = folder;
        Logins[adminLogin] = (adminPassword, true);
    }

    public Dictionary<string, string> UsersOf(string database)
    {
        if (!Users.TryGetValue(database, out var users))
            Users[database] = users = new(StringComparer.OrdinalIgnoreCase);
        return users;
    }

    public HashSet<string> MembersOf(string database, string role)
    {
        if (!Roles.TryGetValue(database, out var roles))
            Roles[database] = roles = new(StringComparer.OrdinalIgnoreCase);
        if (!roles.TryGetValue(role, out var members))
            roles[role] = members = new(StringComparer.OrdinalIgnoreCase);
        return members;
    }
}

/// <summary>An error that goes back to the client as an ERROR token.</summary>
class SqlError : Exception
{
    public readonly int Number;
    public readonly byte Class;
    public readonly byte State;

    public SqlError(int number, byte @class, string message, byte state = 1) : base(message)
    {
        Number = number;
        Class = @class;
        State = state;
    }
}

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 4)
        {
            Console.Error.WriteLine("usage: SqlServer <port> <data folder> <admin login> <admin password>");
            return 2;
        }
        Directory.CreateDirectory(args[1]);
        var catalog = new Catalog(args[1], args[2], args[3]);
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine($"Listening on 127.0.0.1,{((IPEndPoint)listener.LocalEndpoint).Port}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(catalog, client).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>One client connection: its login, its database and its SQLite connection.</summary>
class Session
{
    const byte Batch = 0x01, Rpc = 0x03, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12, Reply = 0x04;
    const int PacketSize = 4096;

    readonly Catalog _catalog;
    readonly TcpClient _client;
    readonly NetworkStream _stream;
    public string Login;
    public string Database;
    public SqliteConnection Sqlite;

    public Session(Catalog catalog, TcpClient client)
    {
        _catalog = catalog;
        _client = client;
        _stream = client.GetStream();
    }

    public Catalog Catalog => _catalog;

    public bool SysAdmin
    {
        get { lock (_catalog) return _catalog.Logins.TryGetValue(Login, out var l) && l.SysAdmin; }
    }

    /// <summary>The database user of the login; a sysadmin is dbo.</summary>
    public string User
    {
        get
        {
            if (SysAdmin) return "dbo";
            lock (_catalog)
                return _catalog.UsersOf(Database).FirstOrDefault(u => string.Equals(u.Value, Login, StringComparison.OrdinalIgnoreCase)).Key;
        }
    }

    public bool IsMember(string role)
    {
        if (SysAdmin) return string.Equals(role, "db_owner", StringComparison.OrdinalIgnoreCase);
        var user = User;
        lock (_catalog) return user != null && _catalog.MembersOf(Database, role).Contains(user);
    }

    public void Run()
    {
        try
        {
            while (ReadMessage(out byte type, out byte[] data))
            {
                switch (type)
                {
                    case PreLogin: Send(PreLoginReply()); break;
                    case Login7:
                        var reply = new Tokens();
                        if (!LogIn(data, reply)) { Send(reply.Bytes); return; }
                        Send(reply.Bytes);
                        break;
                    case Batch:
                        int headers = AllHeadersLength(data);
                        Send(RunBatch(Encoding.Unicode.GetString(data, headers, data.Length - headers), new(), false));
                        break;
                    case Rpc: Send(RunRpc(data)); break;
                    case Attention: Send(new Tokens().Done(0xFD, 0x0020, 0).Bytes); break;
                    default: return;
                }
            }
        }
        catch (IOException) { }
        finally
        {
            Sqlite?.Dispose();
            _client.Close();
        }
    }

    bool ReadMessage(out byte type, out byte[] data)
    {
        var message = new MemoryStream();
        type = 0;
        var header = new byte[8];
        while (true)
        {
            if (!ReadExactly(header)) { data = null; return false; }
            type = header[0];
            var payload = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadExactly(payload)) { data = null; return false; }
            message.Write(payload);
            // Only end-of-message counts; the reset-connection bits of a pooled connection are ignored.
            if ((header[1] & 0x01) != 0) break;
        }
        data = message.ToArray();
        return true;
    }

    bool ReadExactly(byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = _stream.Read(buffer, read, buffer.Length - read);
            if (n == 0) return false;
            read += n;
        }
        return true;
    }

    void Send(byte[] data)
    {
        int offset = 0;
        byte packetId = 1;
        do
        {
            int length = Math.Min(PacketSize - 8, data.Length - offset);
            bool last = offset + length == data.Length;
            var packet = new byte[length + 8];
            packet[0] = Reply;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)((length + 8) >> 8);
            packet[3] = (byte)(length + 8);
            packet[6] = packetId++;
            Array.Copy(data, offset, packet, 8, length);
            _stream.Write(packet);
            offset += length;
        } while (offset < data.Length);
    }

    static byte[] PreLoginReply()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID (empty), MARS (off), terminator.
        byte[][] values = { new byte[] { 16, 0, 0x03, 0xE8, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, Array.Empty<byte>(), new byte[] { 0 } };
        var bytes = new List<byte>();
        int offset = values.Length * 5 + 1;
        for (int i = 0; i < values.Length; i++)
        {
            bytes.AddRange(new[] { (byte)i, (byte)(offset >> 8), (byte)offset, (byte)(values[i].Length >> 8), (byte)values[i].Length });
            offset += values[i].Length;
        }
        bytes.Add(0xFF);
        foreach (var v in values) bytes.AddRange(v);
        return bytes.ToArray();
    }

    static string LoginString(byte[] data, int at, bool password = false)
    {
        int offset = BitConverter.ToUInt16(data, at), chars = BitConverter.ToUInt16(data, at + 2);
        var bytes = data.Skip(offset).Take(chars * 2).ToArray();
        if (password)
            for (int i = 0; i < bytes.Length; i++)
            {
                int b = bytes[i] ^ 0xA5;
                bytes[i] = (byte)(((b << 4) | (b >> 4)) & 0xFF);
            }
        return Encoding.Unicode.GetString(bytes);
    }

    bool LogIn(byte[] data, Tokens reply)
    {
        string login = LoginString(data, 40), password = LoginString(data, 44, true), database = LoginString(data, 68);
        if (database == "") database = "master";
        bool known;
        lock (_catalog) known = _catalog.Logins.TryGetValue(login, out var l) && l.Password == password;
        if (!known)
        {
            reply.Error(new SqlError(18456, 14, $"Login failed for user '{login}'.")).Done(0xFD, 0x0002, 0);
            return false;
        }
        Login = login;
        Database = database;
        try
        {
            if (User == null) throw new SqliteException("no user", 0);
            var mode = SysAdmin || IsMember("db_owner") ? SqliteOpenMode.ReadWriteCreate : SqliteOpenMode.ReadOnly;
            Sqlite = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = Path.Combine(_catalog.Folder, database + ".db"), Mode = mode, Pooling = false }.ToString());
            Sqlite.Open();
        }
        catch (SqliteException)
        {
            reply.Error(new SqlError(4060, 11, $"Cannot open database \"{database}\" requested by the login. The login failed.")).Done(0xFD, 0x0002, 0);
            return false;
        }
        SystemFunctions.Register(this);
        reply.EnvChange(1, database, "master")
             .EnvChange(7, new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }, Array.Empty<byte>())
             .LoginAck()
             .EnvChange(4, PacketSize.ToString(), PacketSize.ToString())
             .Done(0xFD, 0, 0);
        return true;
    }

    static int AllHeadersLength(byte[] data) => BitConverter.ToInt32(data, 0);

    byte[] RunRpc(byte[] data)
    {
        int at = AllHeadersLength(data);
        int nameLength = BitConverter.ToUInt16(data, at);
        at += 2;
        if (nameLength == 0xFFFF)
        {
            int procId = BitConverter.ToUInt16(data, at);
            at += 2;
            if (procId != 10) return new Tokens().Error(new SqlError(2812, 16, $"Could not find stored procedure with id {procId}.")).Done(0xFD, 0x0002, 0).Bytes;
        }
        else
        {
            var name = Encoding.Unicode.GetString(data, at, nameLength * 2);
            at += nameLength * 2;
            if (!name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                return new Tokens().Error(new SqlError(2812, 16, $"Could not find stored procedure '{name}'.")).Done(0xFD, 0x0002, 0).Bytes;
        }
        at += 2; // option flags

        var values = new List<(string Name, string Value)>();
        while (at < data.Length)
        {
            int nameChars = data[at++];
            var name = Encoding.Unicode.GetString(data, at, nameChars * 2);
            at += nameChars * 2 + 1; // name, status flags
            values.Add((name, ReadRpcValue(data, ref at)));
        }
        var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        foreach (var (name, value) in values.Skip(2))
            parameters[name] = value;
        return RunBatch(values[0].Value, parameters, true);
    }

    /// <summary>Reads an NVARCHAR, NVARCHAR(MAX) or NTEXT parameter value; null for NULL.</summary>
    static string ReadRpcValue(byte[] data, ref int at)
    {
        byte type = data[at++];
        switch (type)
        {
            case 0xE7: // NVARCHAR
                int maxLength = BitConverter.ToUInt16(data, at);
                at += 2 + 5; // max length, collation
                if (maxLength == 0xFFFF)
                {
                    ulong total = BitConverter.ToUInt64(data, at);
                    at += 8;
                    if (total == ulong.MaxValue) return null;
                    var text = new MemoryStream();
                    for (int chunk; (chunk = BitConverter.ToInt32(data, at)) != 0; at += chunk)
                    {
                        at += 4;
                        text.Write(data, at, chunk);
                    }
                    at += 4;
                    return Encoding.Unicode.GetString(text.ToArray());
                }
                int length = BitConverter.ToUInt16(data, at);
                at += 2;
                if (length == 0xFFFF) return null;
                at += length;
                return Encoding.Unicode.GetString(data, at - length, length);
            case 0x63: // NTEXT
                at += 4 + 5; // max length, collation
                int longLength = BitConverter.ToInt32(data, at);
                at += 4;
                if (longLength == -1) return null;
                at += longLength;
                return Encoding.Unicode.GetString(data, at - longLength, longLength);
            default:
                throw new NotSupportedException($"RPC parameter type 0x{type:X2} is not supported by the stand-in.");
        }
    }

    byte[] RunBatch(string sql, Dictionary<string, object> parameters, bool inProc)
    {
        var reply = new Tokens();
        byte done = inProc ? (byte)0xFF : (byte)0xFD;
        try
        {
            foreach (var result in new Batch(this, parameters).Run(sql))
            {
                if (result.Columns != null) reply.Result(result.Columns, result.Rows);
                reply.Done(done, 0x0001 | 0x0010, result.Count);
            }
            if (inProc) reply.ReturnStatus(0).Done(0xFE, 0, 0);
            else reply.Done(0xFD, 0, 0);
        }
        catch (Exception e)
        {
            var error = e as SqlError ?? new SqlError(e is SqliteException ? 102 : 50000, 16, e.Message);
            reply.Error(error);
            if (inProc) reply.Done(0xFF, 0x0002, 0).ReturnStatus(0).Done(0xFE, 0x0002, 0);
            else reply.Done(0xFD, 0x0002, 0);
        }
        return reply.Bytes;
    }
}

/// <summary>Writes TDS tokens.</summary>
class Tokens
{
    readonly MemoryStream _stream = new();
    readonly BinaryWriter _w;

    public Tokens() { _w = new BinaryWriter(_stream, Encoding.Unicode); }

    public byte[] Bytes => _stream.ToArray();

    void BVarChar(string s) { _w.Write((byte)s.Length); _w.Write(Encoding.Unicode.GetBytes(s)); }
    void UsVarChar(string s) { _w.Write((ushort)s.Length); _w.Write(Encoding.Unicode.GetBytes(s)); }

    Tokens WithLength(byte token, Action body)
    {
        _w.Write(token);
        long at = _stream.Position;
        _w.Write((ushort)0);
        body();
        long end = _stream.Position;
        _stream.Position = at;
        _w.Write((ushort)(end - at - 2));
        _stream.Position = end;
        return this;
    }

    public Tokens EnvChange(byte type, string newValue, string oldValue) =>
        WithLength(0xE3, () => { _w.Write(type); BVarChar(newValue); BVarChar(oldValue); });

    public Tokens EnvChange(byte type, byte[] newValue, byte[] oldValue) =>
        WithLength(0xE3, () => { _w.Write(type); _w.Write((byte)newValue.Length); _w.Write(newValue); _w.Write((byte)oldValue.Length); _w.Write(oldValue); });

    public Tokens LoginAck() => WithLength(0xAD, () =>
    {
        _w.Write((byte)1);
        _w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4
        BVarChar("SQL Server stand-in");
        _w.Write(new byte[] { 16, 0, 0x03, 0xE8 });
    });

    public Tokens Error(SqlError e) => WithLength(0xAA, () =>
    {
        _w.Write(e.Number);
        _w.Write(e.State);
        _w.Write(e.Class);
        UsVarChar(e.Message);
        BVarChar("stand-in");
        BVarChar("");
        _w.Write(1);
    });

    public Tokens Done(byte token, ushort status, long count)
    {
        _w.Write(token);
        _w.Write(status);
        _w.Write((ushort)0xC1);
        _w.Write(count);
        return this;
    }

    public Tokens ReturnStatus(int value)
    {
        _w.Write((byte)0x79);
        _w.Write(value);
        return this;
    }

    /// <summary>COLMETADATA and ROWs; a column is bigint, float or nvarchar after its values.</summary>
    public void Result(List<string> columns, List<object[]> rows)
    {
        var types = new byte[columns.Count];
        for (int c = 0; c < columns.Count; c++)
        {
            var values = rows.Select(r => r[c]).Where(v => v != null).ToList();
            types[c] = values.Count > 0 && values.All(v => v is long) ? (byte)0x26
                     : values.Count > 0 && values.All(v => v is long || v is double) ? (byte)0x6D
                     : (byte)0xE7;
        }
        _w.Write((byte)0x81);
        _w.Write((ushort)columns.Count);
        for (int c = 0; c < columns.Count; c++)
        {
            _w.Write(0);                 // user type
            _w.Write((ushort)0x0001);    // nullable
            _w.Write(types[c]);
            if (types[c] == 0xE7) { _w.Write((ushort)8000); _w.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); }
            else _w.Write((byte)8);
            BVarChar(columns[c]);
        }
        foreach (var row in rows)
        {
            _w.Write((byte)0xD1);
            for (int c = 0; c < columns.Count; c++)
            {
                var v = row[c];
                if (types[c] == 0xE7)
                {
                    if (v == null) { _w.Write((ushort)0xFFFF); continue; }
                    var bytes = Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                    _w.Write((ushort)bytes.Length);
                    _w.Write(bytes);
                }
                else if (v == null) _w.Write((byte)0);
                else
                {
                    _w.Write((byte)8);
                    if (types[c] == 0x26) _w.Write((long)v); else _w.Write(Convert.ToDouble(v));
                }
            }
        }
    }
}
