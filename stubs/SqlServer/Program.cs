// Stand-in for Microsoft SQL Server, which can't be had here: it answers System.Data.SqlClient on
// 127.0.0.1:1433 with just enough of SQL Server's wire protocol (TDS 7.4: prelogin, login, SQL batch)
// and hands each SQL text to one in-memory SQLite database, loaded from the scripts named as arguments.
// Integer columns go back as int, the rest as text; an SQLite error goes back as an SQL error.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

var db = new SqliteConnection("Data Source=:memory:");
db.Open();
foreach (var script in args)
{
    using var cmd = db.CreateCommand();
    cmd.CommandText = File.ReadAllText(script);
    cmd.ExecuteNonQuery();
}
// option list (VERSION, ENCRYPTION = not supported, INSTOPT, THREADID, MARS), 0xFF, then the data
byte[] prelogin = { 0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF,
    15, 0, 7, 0xD0, 0, 0, 2, 0, 0 };
var listener = new TcpListener(IPAddress.Loopback, 1433);
listener.Start();
Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:1433");
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => Serve(client)).Start();
}

void Serve(TcpClient client)
{
    using var stream = client.GetStream();
    var header = new byte[8];
    try
    {
        while (true)
        {
            var message = new MemoryStream();
            do
            {
                stream.ReadExactly(header);
                var part = new byte[(header[2] << 8 | header[3]) - 8];
                stream.ReadExactly(part);
                message.Write(part);
            } while ((header[1] & 1) == 0);
            var data = message.ToArray();
            var reply = header[0] switch
            {
                0x12 => prelogin,
                0x10 => LoginAck(),
                _ => Run(Encoding.Unicode.GetString(data[BitConverter.ToInt32(data)..])), // after ALL_HEADERS
            };
            for (int at = 0, n; ; at += n)
            {
                n = Math.Min(4088, reply.Length - at);
                bool last = at + n == reply.Length;
                stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, 1, 0 });
                stream.Write(reply, at, n);
                if (last) break;
            }
        }
    }
    catch (IOException) { }
}

// Any login is accepted without checking the user name or password, unlike SQL Server, which
// rejects a login it cannot authenticate.
byte[] LoginAck()
{
    var (o, w) = Writer();
    w.Write((byte)0xAD);
    w.Write((short)(10 + 2 * "SqlServer".Length));
    w.Write(new byte[] { 1, 0x74, 0, 0, 4 });
    Name(w, "SqlServer");
    w.Write(new byte[] { 16, 0, 0, 0 });
    Done(w, 0, 0);
    return o.ToArray();
}

byte[] Run(string sql)
{
    var (o, w) = Writer();
    try
    {
        // All connections share this one database and run one batch at a time under this lock,
        // unlike SQL Server, which runs sessions concurrently.
        lock (db)
        {
            using var cmd = db.CreateCommand();
            cmd.CommandText = sql;
            using var r = cmd.ExecuteReader();
            long rows = 0;
            if (r.FieldCount > 0)
            {
                var isInt = new bool[r.FieldCount];
                w.Write((byte)0x81);
                w.Write((short)r.FieldCount);
                for (int i = 0; i < r.FieldCount; i++)
                {
                    isInt[i] = r.GetFieldType(i) == typeof(long);
                    w.Write(0);
                    w.Write((short)1);
                    w.Write(isInt[i] ? new byte[] { 0x26, 4 } : new byte[] { 0xE7, 0x40, 0x1F, 9, 4, 0xD0, 0, 0x34 });
                    Name(w, r.GetName(i));
                }
                for (; r.Read(); rows++)
                {
                    w.Write((byte)0xD1);
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        if (isInt[i] && r.IsDBNull(i)) w.Write((byte)0);
                        else if (isInt[i]) { w.Write((byte)4); w.Write(r.GetInt32(i)); }
                        else if (r.IsDBNull(i)) w.Write((short)-1);
                        else
                        {
                            var text = Encoding.Unicode.GetBytes(Convert.ToString(r.GetValue(i), CultureInfo.InvariantCulture)!);
                            w.Write((short)text.Length);
                            w.Write(text);
                        }
                    }
                }
            }
            else rows = r.RecordsAffected;
            Done(w, 0x10, rows);
        }
    }
    catch (Exception e)
    {
        o.SetLength(0);
        w.Write((byte)0xAA);
        w.Write((short)(14 + 2 * e.Message.Length));
        // Every error gets the number 50000 and SQLite's own message, unlike SQL Server, which
        // reports the number and text of the specific error.
        w.Write(50000);
        w.Write(new byte[] { 1, 16 });
        w.Write((short)e.Message.Length);
        w.Write(Encoding.Unicode.GetBytes(e.Message));
        w.Write(new byte[] { 0, 0, 1, 0, 0, 0 });
        Done(w, 2, 0);
    }
    return o.ToArray();
}

(MemoryStream, BinaryWriter) Writer()
{
    var o = new MemoryStream();
    return (o, new BinaryWriter(o));
}

void Name(BinaryWriter w, string name)
{
    w.Write((byte)name.Length);
    w.Write(Encoding.Unicode.GetBytes(name));
}

void Done(BinaryWriter w, short status, long rows)
{
    w.Write((byte)0xFD);
    w.Write(status);
    w.Write((short)0xC1);
    w.Write(rows);
}
