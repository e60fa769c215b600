/*
 * Tells whether the installed SAP Business One release is at least a given version by reading
 * server info from the common database, whose name depends on whether the backend is HANA.
 * Versions are compared as integers, so "930000" ranks above "920140". The named checks pass their
 * own version codes to the same comparison.
 */
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Repositories;
using Obberel.DI;
using Obberel.Framework;

namespace ContractOne.Infra.Sbo;

public class SboVersion : ISboVersion
{
    private const string Sap92Pl04 = "920140";
    private const string Sap93    = "930000";
    private const string Sap10    = "1000000";
    private string _lastVersionConsulted = "0";

    public bool IsVersionEqualOrHigher(string sapVersion)
    {
        // A cached value skips the query; it is only ever set to int.MaxValue, so once set every
        // later check returns true.
        if (_lastVersionConsulted != "0")
            return _lastVersionConsulted.To<int>() >= sapVersion.To<int>();

        var commonDataBaseName = SqlFormat.IsHana() ? "SBOCOMMON" : "SBO-COMMON";

        ServerInfo mapper = new ServerInfo(commonDataBaseName); 
        TableQuery query  = new TableQuery(mapper, false);

        var sboInfo = mapper.FillCollection<ServerInfo>(query);

        // More than one row counts as meeting any requested version, and that result is
        // then stored.
        bool hasAnyRelease = sboInfo.Count() > 1;

        if(hasAnyRelease && (_lastVersionConsulted.To<int>() < sapVersion.To<int>()))
            _lastVersionConsulted = int.MaxValue.ToString();

        // With one row, its Version decides; with no rows the lifted comparison on null is false.
        return hasAnyRelease || sboInfo.FirstOrDefault()?.Version.To<int>() >= sapVersion.To<int>();
    }

    public bool IsSap92Pl04OrHigher()
    {
        return IsVersionEqualOrHigher(Sap92Pl04);
    }

    public bool IsSap93OrHigher()
    {
        return IsVersionEqualOrHigher(Sap93);
    }
    public bool IsSap10OrHigher()
    {
        return IsVersionEqualOrHigher(Sap10);
    }
}
