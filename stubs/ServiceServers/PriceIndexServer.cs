// Stand-in for the central bank's price-index data service (series of monthly index values as JSON), on 127.0.0.1.
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace ServiceServers;

/// <summary>
/// GET  /dados/serie/bcdata.sgs.{series}/dados?formato=json  answers the values it holds for the series:
///      [{"data":"dd/MM/yyyy","valor":n.nn}, ...] (an unknown series answers []).
/// POST the same path with such a list: the values are added to the series (same date replaced) and kept in the data file.
/// </summary>
public sealed class PriceIndexServer
{
    private static readonly Regex SeriesPath = new(@"^/dados/serie/bcdata\.sgs\.(\d+)/dados/?$", RegexOptions.IgnoreCase);
    private readonly string _dataFile;
    private readonly Dictionary<string, List<IndexValue>> _series;
    private readonly object _lock = new();

    public record IndexValue(string data, decimal valor);

    public PriceIndexServer(string dataFile)
    {
        _dataFile = dataFile;
        _series = File.Exists(dataFile)
            ? JsonSerializer.Deserialize<Dictionary<string, List<IndexValue>>>(File.ReadAllText(dataFile)) ?? new()
            : new();
    }

    public async Task RunAsync(string prefix, CancellationToken cancel)
    {
        using var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Console.WriteLine($"price-index stand-in on {prefix}");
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
            // Only the path is matched, so query parameters such as formato, dataInicial and
            // dataFinal are ignored and every held value is answered, while the public service
            // filters by those dates.
            var match = SeriesPath.Match(request.Url!.AbsolutePath);
            if (!match.Success)
            {
                response.StatusCode = 404;
                return;
            }
            var series = match.Groups[1].Value;
            List<IndexValue> values;
            lock (_lock)
            {
                if (request.HttpMethod == "POST")
                {
                    using var reader = new StreamReader(request.InputStream, Encoding.UTF8);
                    var sent = JsonSerializer.Deserialize<List<IndexValue>>(reader.ReadToEnd()) ?? new();
                    var list = _series.TryGetValue(series, out var held) ? held : _series[series] = new();
                    foreach (var value in sent)
                    {
                        list.RemoveAll(v => v.data == value.data);
                        list.Add(value);
                    }
                    File.WriteAllText(_dataFile, JsonSerializer.Serialize(_series, new JsonSerializerOptions { WriteIndented = true }));
                }
                values = _series.TryGetValue(series, out var found) ? found.ToList() : new();
            }
            Console.WriteLine($"{request.HttpMethod} series {series}: {values.Count} values");
            var body = JsonSerializer.SerializeToUtf8Bytes(values);
            response.ContentType = "application/json; charset=utf-8";
            response.OutputStream.Write(body);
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
}
