// Stand-in for an SMTP server: accepts the mail the e-mail sender service sends and stores each message as an .eml file.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ServiceServers;

/// <summary>
/// Speaks the plain SMTP dialogue (EHLO/HELO, AUTH accepted, MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT) on 127.0.0.1
/// and writes every message received to the mail folder, named by the time it arrived.
/// </summary>
public sealed class SmtpServer
{
    private readonly string _mailFolder;

    public SmtpServer(string mailFolder)
    {
        _mailFolder = mailFolder;
        Directory.CreateDirectory(mailFolder);
    }

    public async Task RunAsync(int port, CancellationToken cancel)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SMTP stand-in on 127.0.0.1:{port}, mail kept in {_mailFolder}");
        using var reg = cancel.Register(listener.Stop);
        while (!cancel.IsCancellationRequested)
        {
            TcpClient client;
            try { client = await listener.AcceptTcpClientAsync(cancel); }
            catch (Exception) when (cancel.IsCancellationRequested) { break; }
            _ = Task.Run(() => Serve(client));
        }
    }

    private async Task Serve(TcpClient client)
    {
        using var _ = client;
        var stream = client.GetStream();
        var reader = new StreamReader(stream, Encoding.UTF8);
        var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
        await writer.WriteLineAsync("220 localhost SMTP stand-in ready");
        string? from = null;
        var to = new List<string>();
        string? line;
        while ((line = await reader.ReadLineAsync()) != null)
        {
            var command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
            switch (command)
            {
                case "EHLO":
                    await writer.WriteLineAsync("250-localhost");
                    await writer.WriteLineAsync("250 AUTH PLAIN LOGIN");
                    break;
                case "HELO":
                    await writer.WriteLineAsync("250 localhost");
                    break;
                case "AUTH":
                    // AUTH LOGIN asks for the user and the password, each answered on its own line.
                    if (line.ToUpperInvariant().StartsWith("AUTH LOGIN"))
                    {
                        await writer.WriteLineAsync("334 VXNlcm5hbWU6");
                        await reader.ReadLineAsync();
                        await writer.WriteLineAsync("334 UGFzc3dvcmQ6");
                        await reader.ReadLineAsync();
                    }
                    // Every AUTH command gets 235 here: the login answers read above are thrown
                    // away and no credentials are checked. A server that follows the SMTP
                    // authentication standard instead answers failed credentials with 535.
                    await writer.WriteLineAsync("235 Authentication successful");
                    break;
                case "MAIL":
                    from = line.Substring(line.IndexOf(':') + 1).Trim();
                    to.Clear();
                    await writer.WriteLineAsync("250 OK");
                    break;
                case "RCPT":
                    to.Add(line.Substring(line.IndexOf(':') + 1).Trim());
                    await writer.WriteLineAsync("250 OK");
                    break;
                case "DATA":
                    await writer.WriteLineAsync("354 End data with <CR><LF>.<CR><LF>");
                    var message = new StringBuilder();
                    while ((line = await reader.ReadLineAsync()) != null && line != ".")
                        message.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                    var file = Path.Combine(_mailFolder, $"{DateTime.UtcNow:yyyyMMdd_HHmmss_fffffff}.eml");
                    await File.WriteAllTextAsync(file, $"X-Envelope-From: {from}\r\nX-Envelope-To: {string.Join(", ", to)}\r\n{message}");
                    Console.WriteLine($"mail from {from} to {string.Join(", ", to)} kept in {file}");
                    await writer.WriteLineAsync("250 OK: queued");
                    break;
                case "RSET":
                    from = null;
                    to.Clear();
                    await writer.WriteLineAsync("250 OK");
                    break;
                case "NOOP":
                    await writer.WriteLineAsync("250 OK");
                    break;
                case "QUIT":
                    await writer.WriteLineAsync("221 Bye");
                    return;
                default:
                    await writer.WriteLineAsync("502 Command not implemented");
                    break;
            }
        }
    }
}
