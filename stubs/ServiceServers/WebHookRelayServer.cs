// Stand-in for the web-hook relay the web-hook importer reads contract messages from, on 127.0.0.1.
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace ServiceServers;

/// <summary>
/// POST /api/receive/{hook}/messages                       keeps the body sent (a JSON text) as an unread message of the hook
///                                                          (header "serviceId" names the sender service) and answers its header;
/// GET  /api/receive/{hook}/messages/nao_lidas             answers the unread messages: [{id, serviceId, body, dataRecebimento, lido}];
/// PUT  /api/receive/{hook}/messages/nao_lidas/{message}   marks the message read (its id without the 16-character time prefix).
/// Messages are kept in the data file.
/// </summary>
public sealed class WebHookRelayServer
{
    /// <summary>
    /// Loads every hook's messages from the data file once, when the server is built, and holds
    /// them in memory under one lock. Each POST or PUT then rewrites the whole file. A message id
    /// is 16 digits of local time (yyyyMMddHHmmssff) followed by 10 hex characters. A PUT matches
    /// only the part after that prefix, marks every match read and answers the first. A hook not
    /// seen before is added empty on any request whose path matches.
    /// </summary>
    private static readonly Regex Path = new(@"^/api/receive/([^/]+)/messages(?:/nao_lidas(?:/([^/]+))?)?/?$", RegexOptions.IgnoreCase);
    private readonly string _dataFile;
    private readonly Dictionary<string, List<Message>> _hooks;
    private readonly object _lock = new();

    public sealed class Message
    {
        public string id { get; set; } = "";
        public string serviceId { get; set; } = "";
        public string body { get; set; } = "";
        public DateTime dataRecebimento { get; set; }
        public bool lido { get; set; }
    }

    public WebHookRelayServer(string dataFile)
    {
        _dataFile = dataFile;
        _hooks = File.Exists(dataFile)
            ? JsonSerializer.Deserialize<Dictionary<string, List<Message>>>(File.ReadAllText(dataFile)) ?? new()
            : new();
    }

    public async Task RunAsync(string prefix, CancellationToken cancel)
    {
        using var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Console.WriteLine($"web-hook relay stand-in on {prefix}api/receive/");
        using var reg = cancel.Register(listener.Stop);
        while (!cancel.IsCancellationRequested)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) when (cancel.IsCancellationRequested) { break; }
            _ = Task.Run(() => Handle(context));
        }
    }

    private void Handle(HttpListenerContext context)
    {
        var request = context.Request;
        var response = context.Response;
        try
        {
            var match = Path.Match(request.Url!.AbsolutePath);
            var unread = request.Url.AbsolutePath.Contains("/nao_lidas", StringComparison.OrdinalIgnoreCase);
            if (!match.Success)
            {
                response.StatusCode = 404;
                return;
            }
            var hook = match.Groups[1].Value;
            object answer;
            lock (_lock)
            {
                var messages = _hooks.TryGetValue(hook, out var held) ? held : _hooks[hook] = new();
                if (request.HttpMethod == "POST" && !unread)
                {
                    using var reader = new StreamReader(request.InputStream, Encoding.UTF8);
                    var received = DateTime.Now;
                    var message = new Message
                    {
                        // the importer keeps the part after the time prefix in a 10-character column
                        id = received.ToString("yyyyMMddHHmmssff") + Guid.NewGuid().ToString("N").Substring(0, 10),
                        serviceId = request.Headers["serviceId"] ?? "",
                        body = reader.ReadToEnd(),
                        dataRecebimento = received
                    };
                    messages.Add(message);
                    Save();
                    answer = message;
                }
                else if (request.HttpMethod == "PUT" && match.Groups[2].Success)
                {
                    var read = messages.Where(m => m.id.Length > 16 && m.id.Substring(16) == match.Groups[2].Value).ToList();
                    if (read.Count == 0)
                    {
                        response.StatusCode = 404;
                        return;
                    }
                    read.ForEach(m => m.lido = true);
                    Save();
                    answer = read[0];
                }
                else if (request.HttpMethod == "GET" && unread)
                {
                    answer = messages.Where(m => !m.lido).ToList();
                }
                else
                {
                    response.StatusCode = 405;
                    return;
                }
            }
            Console.WriteLine($"{request.HttpMethod} {request.Url.AbsolutePath}");
            response.ContentType = "application/json; charset=utf-8";
            response.OutputStream.Write(JsonSerializer.SerializeToUtf8Bytes(answer));
        }
        catch (Exception exception)
        {
            Console.Error.WriteLine(exception);
            response.StatusCode = 500;
        }
        finally
        {
            response.Close();
        }
    }

    private void Save() =>
        File.WriteAllText(_dataFile, JsonSerializer.Serialize(_hooks, new JsonSerializerOptions { WriteIndented = true }));
}
