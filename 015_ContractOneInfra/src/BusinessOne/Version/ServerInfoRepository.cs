/*
 * Answers whether the server version recorded in the SINF table of the common schema meets a
 * threshold. Each EqualOrMoreThen method passes one constant version string to
 * EqualOrMoreThenVersion, which counts SINF rows at or above it, while IsSap882 does a prefix
 * match through EqualStartWith. Runtime.IsHana picks between the double-quoted SBOCOMMON syntax
 * and the bracketed [SBO-COMMON].. syntax. The _lastVersionConsulted field is shared by all calls
 * on one instance, and once it is no longer "0" it answers comparisons without a query.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.Version;
using ContractOne.Domain.Extensions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.BusinessOne.Version;

public class ServerInfoRepository : BaseRepository<ServerInfo>, IServerInfoRepository
{
    /// <summary>
    /// Used as a prefix rather than a full version, so any SINF Version that begins with these
    /// three characters matches.
    /// </summary>
    private const string Sap882Prefix = "882";

    private const string Sap88Pl4 = "882066";
    private const string Sap9Pl09 = "902000";
    private const string Sap9Pl4 = "900056";
    private const string Sap91Pl04 = "910140";
    private const string Sap91Pl09 = "910190";
    private const string Sap92Pl05 = "920150";
    private const string Sap9P04 = "900056";
    private const string Sap92Pl04 = "920140";
    private const string Sap10PL01 = "1000110";
    private const string Sap10PL04 = "1000140";
    private const string Sap10PL05 = "1000150";


    /// <summary>
    /// Holds "0" until a version is stored. Any other value makes EqualOrMoreThenVersion compare
    /// numerically in memory instead of querying.
    /// </summary>
    private string _lastVersionConsulted = "0";

    public ServerInfoRepository(IConnectionControl connectionControl) : base(connectionControl)
    {

    }

    public bool EqualOrMoreThenSap91Pl04()
    {
        return EqualOrMoreThenVersion(Sap91Pl04);
    }
    public bool EqualOrMoreThenSap91Pl09()
    {
        return EqualOrMoreThenVersion(Sap91Pl09);
    }

    public bool EqualOrMoreThenSap882Pl4()
    {
        return EqualOrMoreThenVersion(Sap88Pl4);
    }

    public bool EqualOrMoreThenSap9Pl4()
    {
        return EqualOrMoreThenVersion(Sap9Pl4);
    }

    public bool EqualOrMoreThenSap9P04()
    {
        return EqualOrMoreThenVersion(Sap9P04);
    }

    public bool EqualOrMoreThenSap9P07()
    {
        return EqualOrMoreThenVersion(Sap9Pl09);
    }

    public bool IsSap882()
    {
        return EqualStartWith(Sap882Prefix);
    }

    public bool EqualOrMoreThenSap92Pl05()
    {
        return EqualOrMoreThenVersion(Sap92Pl05);
    }

    public bool EqualOrMoreThenSap92Pl04()
    {
        return EqualOrMoreThenVersion(Sap92Pl04);
    }
    public bool EqualOrMoreThenSap882PL4()
    {
        return EqualOrMoreThenVersion(Sap88Pl4);
    }

    public bool EqualOrMoreThenSap10Pl01()
    {
        return EqualOrMoreThenVersion(Sap10PL01);
    }

    public bool EqualOrMoreThenSap10PL04()
    {
        return EqualOrMoreThenVersion(Sap10PL04);
    }

    public bool EqualOrMoreThenSap10PL05()
    {
        return EqualOrMoreThenVersion(Sap10PL05);
    }

    /// <summary>
    /// Counts SINF rows whose Version starts with the given text; the trailing % makes this a prefix
    /// match.
    /// </summary>
    public bool EqualStartWith(string sapVersion)
    {
        bool isHana = Runtime.IsHana;

        // Quotes in sapVersion are doubled before formatting, and the count is turned into true
        // when it is above zero.
        string query = string.Format(isHana ?
            "Select COUNT(*) From \"SBOCOMMON\".\"SINF\" Where \"Version\" Like '{0}%'"
            : "Select COUNT(*) From [SBO-COMMON]..[SINF] Where Version Like '{0}%'", sapVersion?.Replace("'", "''"));

        return Get((db) => db.Execute<int>(query)) > 0;
    }

    public bool EqualOrMoreThenVersion(string sapVersion)
    {
        // Cache para o SAP 10
        if (_lastVersionConsulted != "0") return _lastVersionConsulted.To<int>() >= sapVersion.To<int>();

        // Both query forms compare by length first and then as text. For example, with threshold
        // "910140" a row "910190" counts, "900056" does not, and "1000110" counts through the
        // longer-length branch.
        bool isHana = Runtime.IsHana;

        // Lengths are compared first, so "1000110" ranks above "920150" as the larger number.
        string query = string.Format(isHana ?
            "Select COUNT(*) From \"SBOCOMMON\".\"SINF\" Where (LENGTH(\"Version\") > {1} Or (LENGTH(\"Version\") = {1} And \"Version\" >= '{0}'))" :
            "Select COUNT(*) From [SBO-COMMON]..[SINF] Where (LEN(Version) > {1} Or (LEN(Version) = {1} And Version >= '{0}'))", sapVersion?.Replace("'", "''"), sapVersion?.Length ?? 0);

        return Get((db) =>
        {
            var fromDb = db.Execute<int>(query) > 0;
            // The field is replaced only when the count is positive and the cached value, read
            // with To<int>(), is at least the requested version. Either way the query's answer is
            // what gets returned.
            if (fromDb && _lastVersionConsulted.To<int>() >= sapVersion.To<int>())
            {
                _lastVersionConsulted = sapVersion; // Melhorar performance SAP 10
            }
            return fromDb;
        });
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
