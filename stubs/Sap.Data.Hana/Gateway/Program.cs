// Stand-in for the HANA server's SQL port as the ODBC path reaches it: runs the gateway (Sap.Data.Hana.HanaOdbcGateway).
// Arguments: [listen port, default 30015] [PostgreSQL host, default 127.0.0.1] [PostgreSQL port, default 5432];
// --translate: writes the HANA statement read from standard input in PostgreSQL's form (stubs/db/setup.sh uses it).
using Sap.Data.Hana;

if (args.Length > 0 && args[0] == "--translate")
{
    Console.Write(HanaOdbcGateway.Rewrite(Console.In.ReadToEnd()));
    return;
}

var listen = args.Length > 0 ? int.Parse(args[0]) : 30015;
var host = args.Length > 1 ? args[1] : "127.0.0.1";
var port = args.Length > 2 ? int.Parse(args[2]) : 5432;
Console.WriteLine($"HANA ODBC gateway on 127.0.0.1:{listen} -> PostgreSQL {host}:{port}");
await HanaOdbcGateway.RunAsync(listen, host, port);
