/*
 * Supplies SAP Business One DI API company objects, either by reusing the company already
 * connected for the UI or by logging in to another company database. Server and database
 * credentials come from IDbConnectionString, while the target database and the user's login come
 * from the arguments. A reused company is checked for a live connection before use. Both paths set
 * XML export to import mode, returned as a string.
 */
using System;
using ContractOne.Common.Extentions;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Extencoes;
using SAPbobsCOM;
using static ContractOne.Domain.Sbo.SboExtentions;

namespace ContractOne.Infra.Linq2Db.Databases;

public class SboCompanyFactory : ISboCompanyFactory
{
    private readonly ISboCompany<ICompany> _companyFromTelas;
    private readonly IConnectedSapCompany _empresaDoSapConectada;
    private readonly IDbConnectionString _dbConnectionString;

    public SboCompanyFactory(ISboCompany<ICompany> companyFromTelas,
        IConnectedSapCompany empresaDoSapConectada,
        IDbConnectionString dbConnectionString)
    {
        _companyFromTelas = companyFromTelas;
        _empresaDoSapConectada = empresaDoSapConectada;
        _dbConnectionString = dbConnectionString;
    }

    public ICompany StartTrans(IConnectedSapCompany? empresaDoSap, IConnectedUser usuarioDoSap)
    {
        // A null company, or one whose CompanyDb matches the connected one ignoring case, reuses
        // the UI company, and any other database gets a fresh login.
        return (empresaDoSap is null || string.Equals(empresaDoSap.CompanyDb, _empresaDoSapConectada.CompanyDb, StringComparison.OrdinalIgnoreCase))
            ? ObterEmpresaDoSapConectada()
            : ObterPorLoggin(empresaDoSap, usuarioDoSap);
    }

    public ICompany GetCompany(IConnectedSapCompany? empresaDoSap, IConnectedUser usuarioDoSap)
    {
        // Always opens a new connection, even when the requested database is the one already
        // connected.
        ICompany loggedCompanyFromLoggin = ObterPorLoggin(empresaDoSap, usuarioDoSap);
        return loggedCompanyFromLoggin;
    }
    
    private ICompany ObterPorLoggin(IConnectedSapCompany empresaDoSap, IConnectedUser usuarioDoSap)
    {
        ICompany companySapLoggin = new CompanyClass();
        companySapLoggin.Server = _dbConnectionString.Server;
        companySapLoggin.CompanyDB = empresaDoSap.CompanyDb;
        // On SQL Server the server type is taken from the UI company's DbServerType, so the new
        // login uses the same server version as the running session.
        companySapLoggin.DbServerType = _dbConnectionString.IsHana
            ? BoDataServerTypes.dst_HANADB
            : ObterServerType();
        companySapLoggin.DbUserName = _dbConnectionString.DbUser;
        companySapLoggin.DbPassword = _dbConnectionString.DbPassword;
        companySapLoggin.UserName = usuarioDoSap.UserName;
        companySapLoggin.Password = usuarioDoSap.Password;
        companySapLoggin.UseTrusted = false;
        companySapLoggin.XmlExportType = BoXmlExportTypes.xet_ExportImportMode;
        companySapLoggin.XMLAsString = true;

        // Connect returns non-zero on failure. The last DI API message is read before the COM
        // object is released, so the thrown exception still carries it.
        if (companySapLoggin.Connect() != 0)
        {
            var message = companySapLoggin.ObterUltimaMensagem("SAP DI API");
            companySapLoggin.ReleaseCom();
            throw new Exception(message);
        }

        return companySapLoggin;
    }

    private BoDataServerTypes ObterServerType()
    {
        return _companyFromTelas.LoggedSboCompany.DbServerType;
    }
    
    private ICompany ObterEmpresaDoSapConectada()
    {
        ICompany company = _companyFromTelas.LoggedSboCompany;

        // Throws when the UI company is on a different database than the one recorded as
        // connected.
        if (!_empresaDoSapConectada.CompanyDb.Equals(company.CompanyDB)) throw new Exception("A empresa do SAP e o usuário não foi passado!");

        if (!ValidateCompanyConnection(company))
        {
            throw new Exception("Não foi possível validar a conexão com a company do SAP. A conexão está em estado inválido.");
        }

        // These settings change the shared UI company object itself, so they stay in effect for
        // everything else that uses it.
        company.XmlExportType = BoXmlExportTypes.xet_ExportImportMode;
        company.XMLAsString = true;
        return company;
    }

    /// <summary>
    /// Any exception while reading the COM properties counts as an invalid connection instead of
    /// propagating.
    /// </summary>
    private bool ValidateCompanyConnection(ICompany company)
    {
        try
        {
            if (company is null) return false;

            if (!company.Connected) return false;

            var companyDb = company.CompanyDB;
            return !string.IsNullOrEmpty(companyDb);
        }
        catch
        {
            return false;
        }
    }
}
