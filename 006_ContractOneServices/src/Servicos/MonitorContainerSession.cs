/*
 * Points the dependency-injection container at one SAP Business One company database for the
 * services. `Configure` takes a shared static lock and re-registers the company, connection, user,
 * settings and transaction bindings only when the requested company differs from the one last
 * configured. It then re-registers the service layer setting on every call. The setting is read
 * through the repository the container resolves, so it depends on the bindings already being in
 * place.
 */
using System;
using ContractOne.Common.ApplicationSettings;
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Infra.Linq2Db.Databases;
using ContractOne.Infra.Linq2Db.Integrity;
using Microsoft.Extensions.DependencyInjection;
using Obberel.DI;
using ConnectionParameter = Obberel.DI.ConnectionParameter;


namespace ContractOne.Services.Servicos;

internal class MonitorContainerSession
{
    private const int DefaultUserId = 1;
    private const string HanaTenantPortSuffix = "15";
    private const string HanaSystemPortSuffix = "13";


    /// <summary>
    /// Both fields are static, so every instance shares them. The lock serializes `Configure`, and
    /// `_configuredCompanyDb` records which company the container bindings currently describe.
    /// </summary>
    private static readonly object Lock = new object();
    private static string _configuredCompanyDb;

    public void Configure(ConnectionParameter param)
    {
        lock (Lock)
        {
            // The field is updated only after `ConfigureCompanySession` returns. If that call
            // throws, the old value stays and the next call with the same company tries the
            // rebinding again.
            if (_configuredCompanyDb != param.CompanyDb)
            {
                ConfigureCompanySession(param);
                _configuredCompanyDb = param.CompanyDb;
            }

            // This runs on every call, even when the company is unchanged, so the service layer
            // values are reread from the repository each time.
            SetServiceLayerSetting();
        }
    }

    private void ConfigureCompanySession(ConnectionParameter param)
    {
        // The company object is read once, and its language number is reused by both
        // `DbConnectionString` and `ApplicationSetting`.
        var sboCompany = DI.Sbo.SboCompany.SboCompanyFromUi;
        var isHana = param.DbServerType == DbServerType.HANA;
        var language = (int)sboCompany.language;
        AppContractOneKernel.Rebind<ISboCompany<SAPbobsCOM.ICompany>>(this, services =>
        {
            services.AddSingleton<ISboCompany<SAPbobsCOM.ICompany>, SboCompanyByDiConnection>();
        });
        AppContractOneKernel.Rebind<ILoggedCompany>(this, services =>
        {
            // These factories close over `param` and `isHana`, so each singleton carries the
            // values from the `Configure` call that last rebound it.
            services.AddSingleton<ILoggedCompany>(sp => new LoggedCompany { CompanyDb = param.CompanyDb });
        });

        AppContractOneKernel.Rebind<IDatabaseConnectionTypes>(this, services =>
        {
            services.AddTransient<IDatabaseConnectionTypes>(sp => new DatabaseConnectionTypes { EhHana = isHana });
        });

        AppContractOneKernel.Rebind<IConnectedSapCompany>(this, services =>
        {
            services.AddSingleton<IConnectedSapCompany>(sp => new ConnectedSapCompany(param.IsHostedEnvironment, isHana)
            {
                CompanyDb = param.CompanyDb
            });
        });

        AppContractOneKernel.Rebind<IConnectedUser>(this, services =>
        {
            // The user id is always `DefaultUserId` and the password is empty; only the user name
            // comes from the connection parameter.
            services.AddSingleton<IConnectedUser>(sp => new ConnectedUser
            {
                UserId = DefaultUserId,
                UserName = param.UserName,
                Password = string.Empty
            });
        });


        AppContractOneKernel.Rebind<IDbConnectionString>(this, services =>
        {
            services.AddSingleton<IDbConnectionString>(sp => new DbConnectionString
            {
                IsHana = isHana,
                Server = isHana ? ReplacePortSuffix(param.Server) : param.Server,
                DbUser = param.DBUser,
                DbPassword = param.DBPassword,
                CompanyDb = param.CompanyDb,
                UserName = param.UserName,
                CloudEnvironment = param.IsHostedEnvironment,
                SboLanguage = language
            });
        });

        // The administration object is fetched now, but `IsBrCompany` and `IsMultiBranch` run
        // inside the factory, only when `IApplicationSetting` is first resolved.
        var administration = new DI.Factory.DBContractOne().GetAdministrationSbo(param.CompanyDb);

        AppContractOneKernel.Rebind<IApplicationSetting>(this, services =>
        {
            services.AddSingleton<IApplicationSetting>(sp =>
                new ApplicationSetting
                {
                    IsBrCompany = administration.IsBrCompany(),
                    IMultiBranch = administration.IsMultiBranch(),
                    CultureInfo = LanguageExtension.GetCultureInfo(language),
                    IsHana = isHana
                });
        });

        // One `PerThreadSingleton` is created per rebinding. The transient registration sends
        // every resolution through its `GetValue` with the requesting provider, so the instance
        // choice is left to that wrapper.
        var perThreadTransactionControl =
            new PerThreadSingleton<ITransactionControl>(sp => ActivatorUtilities.CreateInstance<TransactionControl>(sp));

        AppContractOneKernel.Rebind<ITransactionControl>(this, services =>
        {
            services.AddTransient<ITransactionControl>(sp => perThreadTransactionControl.GetValue(sp));
        });
    }

    private static string ReplacePortSuffix(string server)
    {
        // This swaps a trailing `HanaSystemPortSuffix` for `HanaTenantPortSuffix` only when the
        // string has a colon. For example, "host:30013" becomes "host:30015", while "host" or
        // "host:30015" is returned unchanged.
        return server.Contains(":") && server.EndsWith(HanaSystemPortSuffix, StringComparison.Ordinal)
            ? server.Substring(0, server.Length - HanaSystemPortSuffix.Length) + HanaTenantPortSuffix
            : server;
    }

    private void SetServiceLayerSetting()
    {
        var repository = AppContractOneKernel.Resolve<ISettingRepository>(this);
        var settingStartup = repository.GetSettingStartupDto();


        AppContractOneKernel.Rebind<IServiceLayerSetting>(this, services =>
        {
            services.AddSingleton<IServiceLayerSetting>(sp => new ServiceLayerSetting
            {
                UseServiceLayer = settingStartup.UseServiceLayer,
                ServiceLayerServer = settingStartup.ServiceLayerServer,
                SaveServiceLayerPayload = settingStartup.SaveServiceLayerPayload,
                ServiceLayerPayloadPath = settingStartup.ServiceLayerPayloadPath
            });
        });
    }
}
