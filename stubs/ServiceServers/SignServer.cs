// Stand-in for the PlugSign (InventSign) e-signature service: keeps the documents sent for signing and their status, on 127.0.0.1.
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace ServiceServers;

/// <summary>
/// POST /api/files/upload/requests      multipart form (name, email[i], message, file): keeps the document and answers
///                                      {"data":{"signing_key","document","status":"Pending"}};
/// GET  /api/requests/{signing_key}     answers {"data":{"signing_key","document","status"}};
/// GET  /api/files/download/{document}  answers the document's bytes;
/// POST /api/requests/{signing_key}/{Signed|Declined|Cancelled}  what the signers do on the service's site: sets the status.
/// Each request belongs to the Authorization header it was sent with; other keys get 404. Kept in the data folder.
/// </summary>
public sealed class SignServer
{
    /// <summary>
    /// Keeps each request sent for signing as two files in the folder: the uploaded bytes as the
    /// document id plus ".bin" and the request as the signing key plus ".json". Requests are
    /// handled one at a time under a single lock, each on a thread-pool task. A request is found
    /// only when its stored Authorization header equals the caller's exactly. An upload without a
    /// "file" part gets 422 and nothing is saved. A status POST stores Signed, Declined or
    /// Cancelled in that casing, whatever case the path used. A download scans every saved request
    /// for the document id. Any exception gives 500, and the finally block closes the response on
    /// every path.
    /// </summary>
    private static readonly Regex StatusPath = new(@"^/api/requests/([^/]+)(?:/(Signed|Declined|Cancelled))?/?$", RegexOptions.IgnoreCase);
    private static readonly Regex DownloadPath = new(@"^/api/files/download/([^/]+)/?$", RegexOptions.IgnoreCase);
    private readonly string _folder;
    private readonly object _lock = new();

    public sealed class SignRequest
    {
        public string signing_key { get; set; } = "";
        public string document { get; set; } = "";
        public string status { get; set; } = "Pending";
        public string name { get; set; } = "";
        public string message { get; set; } = "";
        public List<string> emails { get; set; } = new();
        public string fileName { get; set; } = "";
        public string authorization { get; set; } = "";
    }

    public SignServer(string folder)
    {
        _folder = folder;
        Directory.CreateDirectory(folder);
    }

    public async Task RunAsync(string prefix, CancellationToken cancel)
    {
        using var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Console.WriteLine($"e-signature stand-in on {prefix}api/");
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
            var path = request.Url!.AbsolutePath;
            var authorization = request.Headers["Authorization"] ?? "";
            Console.WriteLine($"{request.HttpMethod} {path}");
            lock (_lock)
            {
                if (request.HttpMethod == "POST" && path.TrimEnd('/').Equals("/api/files/upload/requests", StringComparison.OrdinalIgnoreCase))
                {
                    var form = ReadMultipart(request);
                    var signRequest = new SignRequest
                    {
                        signing_key = Guid.NewGuid().ToString("N"),
                        document = Guid.NewGuid().ToString("N"),
                        name = form.Text("name"),
                        message = form.Text("message"),
                        emails = form.Fields.Keys.Where(k => k.StartsWith("email[")).OrderBy(k => k.Length).ThenBy(k => k).Select(form.Text).ToList(),
                        authorization = authorization
                    };
                    if (!form.Files.TryGetValue("file", out var file))
                    {
                        response.StatusCode = 422;
                        return;
                    }
                    signRequest.fileName = file.FileName;
                    File.WriteAllBytes(Path.Combine(_folder, signRequest.document + ".bin"), file.Content);
                    Save(signRequest);
                    Answer(response, signRequest);
                    return;
                }

                var download = DownloadPath.Match(path);
                if (request.HttpMethod == "GET" && download.Success)
                {
                    var held = All().FirstOrDefault(r => r.document == download.Groups[1].Value && r.authorization == authorization);
                    var file = held == null ? null : Path.Combine(_folder, held.document + ".bin");
                    if (file == null || !File.Exists(file))
                    {
                        response.StatusCode = 404;
                        return;
                    }
                    response.ContentType = "application/octet-stream";
                    response.OutputStream.Write(File.ReadAllBytes(file));
                    return;
                }

                var status = StatusPath.Match(path);
                if (status.Success)
                {
                    var held = Load(status.Groups[1].Value);
                    if (held == null || held.authorization != authorization)
                    {
                        response.StatusCode = 404;
                        return;
                    }
                    if (request.HttpMethod == "POST" && status.Groups[2].Success)
                    {
                        var value = status.Groups[2].Value.ToLowerInvariant();
                        held.status = char.ToUpperInvariant(value[0]) + value.Substring(1);
                        Save(held);
                    }
                    Answer(response, held);
                    return;
                }
                response.StatusCode = 404;
            }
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

    private static void Answer(HttpListenerResponse response, SignRequest signRequest)
    {
        response.ContentType = "application/json; charset=utf-8";
        response.OutputStream.Write(JsonSerializer.SerializeToUtf8Bytes(new
        {
            data = new { signRequest.signing_key, signRequest.document, signRequest.status, signRequest.name, signRequest.emails }
        }));
    }

    private string RequestFile(string key) => Path.Combine(_folder, Path.GetFileName(key) + ".json");

    private void Save(SignRequest signRequest) =>
        File.WriteAllText(RequestFile(signRequest.signing_key), JsonSerializer.Serialize(signRequest));

    private SignRequest? Load(string key) =>
        File.Exists(RequestFile(key)) ? JsonSerializer.Deserialize<SignRequest>(File.ReadAllText(RequestFile(key))) : null;

    private IEnumerable<SignRequest> All() =>
        Directory.EnumerateFiles(_folder, "*.json").Select(f => JsonSerializer.Deserialize<SignRequest>(File.ReadAllText(f))!);

    private sealed class Form
    {
        public Dictionary<string, byte[]> Fields { get; } = new();
        public Dictionary<string, (string FileName, byte[] Content)> Files { get; } = new();
        public string Text(string name) => Fields.TryGetValue(name, out var value) ? Encoding.UTF8.GetString(value) : "";
    }

    /// <summary>
    /// Splits a multipart/form-data body into its fields and files.
    /// </summary>
    private static Form ReadMultipart(HttpListenerRequest request)
    {
        var form = new Form();
        var boundaryMatch = Regex.Match(request.ContentType ?? "", "boundary=\"?([^\";]+)\"?");
        if (!boundaryMatch.Success) return form;
        using var buffer = new MemoryStream();
        request.InputStream.CopyTo(buffer);
        var body = buffer.ToArray();
        var delimiter = Encoding.ASCII.GetBytes("--" + boundaryMatch.Groups[1].Value);
        var position = IndexOf(body, delimiter, 0);
        while (position >= 0)
        {
            var start = position + delimiter.Length;
            if (start + 1 < body.Length && body[start] == '-' && body[start + 1] == '-') break;
            start += 2; // CRLF after the delimiter
            var next = IndexOf(body, delimiter, start);
            if (next < 0) break;
            var headerEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
            if (headerEnd < 0 || headerEnd > next) break;
            var headers = Encoding.UTF8.GetString(body, start, headerEnd - start);
            var contentStart = headerEnd + 4;
            var content = body.AsSpan(contentStart, Math.Max(0, next - 2 - contentStart)).ToArray();
            var name = Regex.Match(headers, "name=\"([^\"]*)\"").Groups[1].Value;
            var fileName = Regex.Match(headers, "filename=\"([^\"]*)\"");
            if (fileName.Success) form.Files[name] = (fileName.Groups[1].Value, content);
            else form.Fields[name] = content;
            position = next;
        }
        return form;
    }

    private static int IndexOf(byte[] data, byte[] pattern, int from)
    {
        for (var i = from; i <= data.Length - pattern.Length; i++)
        {
            var j = 0;
            while (j < pattern.Length && data[i + j] == pattern[j]) j++;
            if (j == pattern.Length) return i;
        }
        return -1;
    }
}
