// Stand-in for the HANA server as the code's ODBC path (linq2db "SapHana.Odbc", driver {HDBODBC}) reaches it: the ODBC
// driver (psqlODBC under the HANA driver's name) talks to this gateway, which rewrites each HANA statement for PostgreSQL
// with the same rewriting as HanaCommand and hands everything on to PostgreSQL.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Sap.Data.Hana
{
    /// <summary>
    /// Relays PostgreSQL's wire protocol between an ODBC driver and the database. The statements of simple queries ('Q')
    /// and of prepared statements ('P') go through <see cref="HanaSql"/>; the driver's own statements (on PostgreSQL's
    /// catalog, SET/SHOW and transaction control) and every other message pass as they are.
    /// </summary>
    public static class HanaOdbcGateway
    {
        public static async Task RunAsync(int listenPort, string host, int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, listenPort);
            listener.Start();
            while (true)
            {
                var client = await listener.AcceptTcpClientAsync().ConfigureAwait(false);
                _ = Task.Run(() => Serve(client, host, port));
            }
        }

        private static async Task Serve(TcpClient client, string host, int port)
        {
            using (client)
            using (var server = new TcpClient())
            {
                try
                {
                    await server.ConnectAsync(host, port).ConfigureAwait(false);
                    var fromClient = client.GetStream();
                    var toServer = server.GetStream();
                    // Startup: an SSL or GSS encryption request is declined ('N'), then the startup message goes on as it is.
                    while (true)
                    {
                        var head = await ReadExactly(fromClient, 8).ConfigureAwait(false);
                        var length = ReadInt32(head, 0);
                        var code = ReadInt32(head, 4);
                        if (code == 80877103 || code == 80877104)
                        {
                            await fromClient.WriteAsync(new[] { (byte)'N' }, 0, 1).ConfigureAwait(false);
                            continue;
                        }
                        var rest = await ReadExactly(fromClient, length - 8).ConfigureAwait(false);
                        await toServer.WriteAsync(head, 0, 8).ConfigureAwait(false);
                        await toServer.WriteAsync(rest, 0, rest.Length).ConfigureAwait(false);
                        break;
                    }
                    var back = toServer.CopyToAsync(fromClient);
                    var forth = Forward(fromClient, toServer);
                    await Task.WhenAny(back, forth).ConfigureAwait(false);
                }
                catch (IOException)
                {
                }
                catch (SocketException)
                {
                }
            }
        }

        private static async Task Forward(Stream from, Stream to)
        {
            while (true)
            {
                var head = await ReadExactly(from, 5).ConfigureAwait(false);
                var body = await ReadExactly(from, ReadInt32(head, 1) - 4).ConfigureAwait(false);
                if (head[0] == 'Q')
                    body = Terminated(Rewrite(Encoding.UTF8.GetString(body, 0, body.Length - 1)));
                else if (head[0] == 'P')
                {
                    var nameEnd = Array.IndexOf(body, (byte)0);
                    var queryEnd = Array.IndexOf(body, (byte)0, nameEnd + 1);
                    var query = Rewrite(Encoding.UTF8.GetString(body, nameEnd + 1, queryEnd - nameEnd - 1));
                    using (var ms = new MemoryStream())
                    {
                        ms.Write(body, 0, nameEnd + 1);
                        var q = Terminated(query);
                        ms.Write(q, 0, q.Length);
                        ms.Write(body, queryEnd + 1, body.Length - queryEnd - 1);
                        body = ms.ToArray();
                    }
                }
                WriteInt32(head, 1, body.Length + 4);
                await to.WriteAsync(head, 0, 5).ConfigureAwait(false);
                await to.WriteAsync(body, 0, body.Length).ConfigureAwait(false);
            }
        }

        /// <summary>The HANA statement in PostgreSQL's form; the driver's own statements stay as they are.</summary>
        public static string Rewrite(string sql)
        {
            var start = sql.TrimStart().ToUpperInvariant();
            // Inside a transaction the driver sends its BEGIN (or its RELEASE x;SAVEPOINT x; of the statement before) in
            // front of the statement, in one message.
            if ((start.StartsWith("BEGIN;") || start.StartsWith("RELEASE ") || start.StartsWith("SAVEPOINT ")) && sql.IndexOf(';') >= 0)
            {
                var end = sql.IndexOf(';') + 1;
                return sql.Substring(0, end) + Rewrite(sql.Substring(end));
            }
            if (sql.Contains("pg_") || start.StartsWith("SHOW ") || start.StartsWith("BEGIN") || start.StartsWith("COMMIT")
                || start.StartsWith("ROLLBACK") || start.StartsWith("SAVEPOINT") || start.StartsWith("RELEASE")
                || start.StartsWith("DEALLOCATE") || start.StartsWith("CLOSE ") || start.StartsWith("SELECT VERSION()")
                || start.StartsWith("SET ") && !start.StartsWith("SET SCHEMA"))
                return sql;
            return HanaSql.Translate(sql, new System.Collections.Generic.List<string>(), out _);
        }

        private static byte[] Terminated(string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            Array.Resize(ref bytes, bytes.Length + 1);
            return bytes;
        }

        private static async Task<byte[]> ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            var read = 0;
            while (read < count)
            {
                var n = await stream.ReadAsync(buffer, read, count - read).ConfigureAwait(false);
                if (n == 0) throw new IOException("The connection was closed.");
                read += n;
            }
            return buffer;
        }

        private static int ReadInt32(byte[] b, int at) => b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];

        private static void WriteInt32(byte[] b, int at, int value)
        {
            b[at] = (byte)(value >> 24);
            b[at + 1] = (byte)(value >> 16);
            b[at + 2] = (byte)(value >> 8);
            b[at + 3] = (byte)value;
        }
    }
}
