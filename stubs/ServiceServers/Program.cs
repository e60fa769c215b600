// Starts the local stand-ins for the outside servers the services call (price-index data service, SMTP, e-signature service, web-hook relay) on 127.0.0.1.
using ServiceServers;

// Arguments (all optional): price-index port (5081), SMTP port (2525), e-signature port (5082), web-hook relay port (5083),
// data folder (the data folder beside the program).
var httpPort = args.Length > 0 ? int.Parse(args[0]) : 5081;
var smtpPort = args.Length > 1 ? int.Parse(args[1]) : 2525;
var signPort = args.Length > 2 ? int.Parse(args[2]) : 5082;
var relayPort = args.Length > 3 ? int.Parse(args[3]) : 5083;
var dataFolder = args.Length > 4 ? args[4] : Path.Combine(AppContext.BaseDirectory, "data");

using var cancel = new CancellationTokenSource();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; cancel.Cancel(); };
AppDomain.CurrentDomain.ProcessExit += (_, _) => cancel.Cancel();

await Task.WhenAll(
    new PriceIndexServer(Path.Combine(dataFolder, "price-indexes.json")).RunAsync($"http://127.0.0.1:{httpPort}/", cancel.Token),
    new SmtpServer(Path.Combine(dataFolder, "mail")).RunAsync(smtpPort, cancel.Token),
    new SignServer(Path.Combine(dataFolder, "sign")).RunAsync($"http://127.0.0.1:{signPort}/", cancel.Token),
    new WebHookRelayServer(Path.Combine(dataFolder, "webhook-messages.json")).RunAsync($"http://127.0.0.1:{relayPort}/", cancel.Token));
