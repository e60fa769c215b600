/*
 * Starts the add-on inside the SAP client. The database is brought up to date, services are bound
 * into the dependency kernel, and then font, permissions, licence and two forms are set up. Update
 * handlers are attached to DBContractOne before Start runs, so the wait screen and migration
 * happen during Start. Bindings are made on both the success and the failure path, and the finally
 * block runs either way; a failure is rethrown after it. The methods share process-wide singletons
 * (Application, ApplicationSAP, Connection.Instance, LicenseService.Instance) rather than passing
 * state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ContractOne.Common.ApplicationSettings;
using ContractOne.Common.Extentions;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.UI.FormHelpers;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.UI.SboForms;
using ContractOne.DependencyInjection;
using ContractOne.Infra.Linq2Db.Databases;
using ContractOne.Infra.Linq2Db.Integrity;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LicenseControlLib;
using LicenseControlLib.DataExtraction;
using LicenseControlLib.Repositorio;
using log4net;
using Microsoft.Extensions.DependencyInjection;
using Obberel.DI;
using Obberel.UI;
using Application = Obberel.UI.Application;
using DbConnectionString = LicenseControlLib.Repositorio.DbConnectionString;
using DbServerType = LicenseControlLib.Enums.DbServerType;
using ISboCompany = ContractOne.Domain.Integrity.ISboCompany<SAPbobsCOM.ICompany>;
using SboCompanyByApplication = ContractOne.UI.Sbo.SboCompanyByApplication;

namespace ContractOne.UI
{
    public class Startup
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(Startup));

        /// <summary>
        /// Order matters: handlers are attached and SboCompany is initialized before Start, and
        /// Start runs before InjectDependencies. On failure the catch re-binds the services, sets
        /// culture and administration params and rethrows. The finally block still applies the
        /// font, checks the licence and creates the forms, and an exception thrown there replaces
        /// the one being rethrown.
        /// </summary>
        public void StartContract()
        {
            var dbContractOne = new DBContractOne();
            var companyDb = Program.GetCompanyDb();
            var param = Application.GetInstance().GetParam();

            // Attached before Start is called, so any update events raised while it runs reach
            // these handlers.
            dbContractOne.OnBeforeUpdate += DbContractOne_OnBeforeUpdate;
            dbContractOne.OnAfterUpdate += dbContractOne_OnAfterUpdate;

            var appInstance = ApplicationSAP.GetInstance();
            var localLanguage = (int)appInstance.SAPApp.Language;

            ContractOne.DI.Sbo.SboCompany.Initialize(ApplicationSAP.GetInstance().CompanySbo);


            try
            {
                dbContractOne.Start(Application.GetInstance().GetParam(), localLanguage);
                // A fixed user id of 1 and an empty password are what end up in the IConnectedUser
                // binding.
                InjectDependencies(dbContractOne,
                    param,
                    Connection.Instance.ConnectionParameter.IsHostedEnvironment,
                    Connection.Instance.ConnectionParameter.DbServerType == Obberel.DI.DbServerType.HANA,
                    1.To<int>(),
                    param.UserName,
                    string.Empty,
                    appInstance);
                
                // Reached only when both Start and the bindings succeeded; a failure here also
                // goes to the catch and re-binds.
                var transService = new TransService();
                transService.CreateCallsInNotificationAndNotice(companyDb);
            }
            catch (Exception ex)
            {
                Logger.Error("Falha na inicialização do ContractOne", ex);
                // Repeats the bindings so that services are registered even when Start threw
                // before the call above was reached.
                InjectDependencies(dbContractOne,
                    param,
                    Connection.Instance.ConnectionParameter.IsHostedEnvironment,
                    Connection.Instance.ConnectionParameter.DbServerType == Obberel.DI.DbServerType.HANA,
                    1.To<int>(),
                    param.UserName,
                    string.Empty,
                    appInstance);
                
                dbContractOne.SetCultureInfo(localLanguage);
                dbContractOne.SetAdministrationParams(companyDb);

                // Rethrows with the original stack, but only after the finally block has run.
                throw;
            }
            finally
            {
                SetFontSize();
                CratePermissionsOnSap();

                // Uses the database name held by dbContractOne, which may be unset if Start failed
                // early.
                CheckLicense(dbContractOne.DataBaseName, "ContractOne");

                // The instances are not kept; any effect comes from their constructors.
                new CashFlowForm();
                new InvoiceForm();
            }
        }

        /// <summary>
        /// Column renaming happens only when the sender really is a DBContractOne. Any failure
        /// closes the splash screen and propagates to the code that raised the event.
        /// </summary>
        private void DbContractOne_OnBeforeUpdate(object sender, DBEventArgs e)
        {
            try
            {
                if (sender is DBContractOne dbContract)
                    dbContract.RenameSettingWsColumns();

                SplashScreenManager.ShowForm(typeof(ScreenWaitForm), true, true);
            }
            catch (Exception ex)
            {
                Program.CloseSplashScreen();
                throw ex;
            }
        }

        /// <summary>
        /// Migration errors are shown on the status bar and swallowed here, so they do not
        /// propagate to the code that raised the event. Because RunMigration already showed its own
        /// message before throwing, one failure produces two status-bar texts. The splash opened in
        /// the before-update handler is closed on every path.
        /// </summary>
        private void dbContractOne_OnAfterUpdate(object sender, DBEventArgs e)
        {
            try
            {
                RunMigration(e.NewVersion);
            }
            catch (Exception ex)
            {
                ShowLogCollection(new List<Log> { new ContractOneStartup().CreateLog(ex) });
            }
            finally
            {
                Program.CloseSplashScreen();
            }
        }

        private void ShowLogCollection(List<Log> list)
        {
            var app = Application.GetInstance();
            list.ForEach(c => app.SetTextOnStatusBar(c.Message));
        }

        private void SetFontSize()
        {
            var startup = new ContractOneStartup();
            var fontSize = startup.GetFontSize(Connection.Instance.ConnectionParameter.UserName);

            // Only sizes 1 to 10 are applied; zero, negative or larger values keep the current
            // default font.
            if (fontSize <= 0 || fontSize > 10) return;

            // Scales linearly so that 10 gives 7.85 points. For example, 5 gives 5 × 7.85 / 10 =
            // 3.925 points.
            float size = fontSize * 7.85f / 10;
            WindowsFormsSettings.DefaultFont = new System.Drawing.Font("Tahoma", size);
        }

        /// <summary>
        /// A failure while constructing Security is only reported on the status bar, so startup
        /// continues.
        /// </summary>
        private void CratePermissionsOnSap()
        {
            try
            {
                var cSap = new Security();
            }
            catch (Exception e)
            {
                ShowLogCollection(new List<Log> { new ContractOneStartup().CreateLog(e) });
            }
        }


        /// <summary>
        /// Builds the licence library's connection data from the current SAP connection, choosing
        /// HANA or MSSQL from Connection.Instance.IsHana.
        /// </summary>
        private static DbConnectionString ObterStringDeConexao()
        {
            var param = Connection.Instance.ConnectionParameter;

            var connectionParameters = new DbConnectionString()
            {
                DBProvider = Connection.Instance.IsHana ? DbServerType.HANA : DbServerType.MSSQL,
                DBName = param.CompanyDb,
                ServerName = param.Server,
                UserName = param.DBUser,
                Password = param.DBPassword
            };

            return connectionParameters;
        }

        private void CheckLicense(string dbName, string productName)
        {
            var lic = LicenseService.Instance;
            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            var connectionParameters = ObterStringDeConexao();

            // The SLD link stored in the database takes precedence. An empty or whitespace result
            // falls back to asking the running SAP application.
            var sldPath = lic.ObterSLDLinkPeloBanco(connectionParameters);
            var applicationSAP = ApplicationSAP.GetInstance();

            if (string.IsNullOrWhiteSpace(sldPath))
            {
                sldPath = LicenseService.Instance.GetSldServerPath(ApplicationSAP.GetInstance());
            }

            var dadosDoAmbiente = new DadosDoAmbiente
            {
                ProductName = productName,
                AddOnVersion = version,
                LoggedUser = Connection.Instance.ConnectionParameter.UserName,
                SLDLink = sldPath,
                InstallNumber = applicationSAP.Company.InstallationId,
                SystemNumber = applicationSAP.Company.SystemId
            };

            // Init must come before CheckExpiration, which relies on the product and environment
            // data registered here.
            lic.Init(dbName, "IV_C1", dadosDoAmbiente, connectionParameters, null);

            lic.CheckExpiration(new LicenseParameters()
            {
                ExtractData = true
            });
        }

        private void RemoveLastVersion(Version version)
        {
            var query = $@"DELETE FROM ""AppVersion"" WHERE ""AssemblyName"" = 'ContractOne.DI' AND ""Version"" = '{version}'";

            Connection.Instance.SqlServerExecute(query);
        }

        /// <summary>
        /// Builds its own connection string instead of resolving one from the kernel. This is
        /// because it runs inside Start, which in StartContract comes before InjectDependencies.
        /// </summary>
        private void RunMigration(Version version)
        {
            var startup = new ContractOneStartup();
            var param = Application.GetInstance().GetParam();
            var appInstance = ApplicationSAP.GetInstance();
            var isHana = Connection.Instance.ConnectionParameter.DbServerType == Obberel.DI.DbServerType.HANA;

            try
            {
                IDbConnectionString dbConnectionString = new ContractOne.Infra.Linq2Db.Databases.DbConnectionString()
                {
                    IsHana = isHana,
                    Server = isHana ? param.Server.Replace("13", "15") : param.Server,
                    DbUser = param.DBUser,
                    DbPassword = param.DBPassword,
                    CompanyDb = param.CompanyDb,
                    UserName = param.UserName,
                    CloudEnvironment = param.IsHostedEnvironment,
                    SboLanguage = (int)appInstance.SAPApp.Language
                };

                IMigrationService migService = new MigrationService(dbConnectionString);
                migService.RunMigration();
            }
            catch (Exception ex)
            {
                // On failure the AppVersion row for the version just applied is deleted and the
                // error is shown. The exception is then rethrown wrapped, with the original kept
                // as inner exception.
                RemoveLastVersion(version);
                ShowLogCollection(new List<Log> { startup.CreateLog(ex) });
                throw new Exception("Erro ao executar migration: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// SetApplicationSetting queries AdministrationSbo immediately. SetServiceLayerSetting must
        /// stay last because it resolves a repository through the earlier bindings.
        /// </summary>
        private void InjectDependencies(DBContractOne dBContractOne, ConnectionParameter param, bool ambienteCloud, bool isHana, int userId, string userName, string passWord, ApplicationSAP appInstance)
        {
            SetCompany();
            SetConnectedCompany(param.CompanyDb, ambienteCloud, isHana);
            SetConnectedUser(userId, userName, passWord);
            SetConnectionString(param, isHana, appInstance);
            SetApplicationSetting(dBContractOne, param.CompanyDb, appInstance);
            SetTransactionControl();
            SetServiceLayerSetting(dBContractOne);
        }

        /// <summary>
        /// Registers SboCompanyByApplication as the single ISboCompany instance.
        /// </summary>
        private void SetCompany() => AppContractOneKernel.Rebind<ISboCompany>(this, services => services.AddSingleton<ISboCompany, SboCompanyByApplication>());


        private void SetTransactionControl()
        {
            // The holder is created once per call and captured by the registration. Each resolve
            // of ITransactionControl gets a new NonDisposingTransactionControlProxy around
            // whatever the holder returns for that provider.
            var perThreadTransaction = new PerThreadSingleton<ITransactionControl>(sp => ActivatorUtilities.CreateInstance<TransactionControl>(sp));
            AppContractOneKernel.Rebind<ITransactionControl>(this, services => services.AddTransient<ITransactionControl>(sp => new NonDisposingTransactionControlProxy(perThreadTransaction.GetValue(sp))));
        }

        private void SetConnectedCompany(string companyDb, bool ambienteCloud, bool isHana)
        {
            // The company and SAP-company bindings are singletons built with the captured
            // companyDb. The connection-type binding is transient and gives a new object, with the
            // same isHana flag, on every resolve.
            AppContractOneKernel.Rebind<ILoggedCompany>(this, services => services.AddSingleton<ILoggedCompany>(sp => new LoggedCompany() { CompanyDb = companyDb }));
            AppContractOneKernel.Rebind<IDatabaseConnectionTypes>(this, services => services.AddTransient<IDatabaseConnectionTypes>(sp => new DatabaseConnectionTypes() { EhHana = isHana }));
            AppContractOneKernel.Rebind<IConnectedSapCompany>(this, services => services.AddSingleton<IConnectedSapCompany>(sp => new ConnectedSapCompany(ambienteCloud, isHana) { CompanyDb = companyDb }));
        }

        private void SetConnectedUser(int userId, string userName, string password) => AppContractOneKernel.Rebind<IConnectedUser>(this, services => services.AddSingleton<IConnectedUser>(sp => new ConnectedUser() { UserId = userId, UserName = userName, Password = password }));


        private void SetConnectionString(ConnectionParameter param, bool isHana, ApplicationSAP appInstance)
        {
            // The factory runs on first resolve, so the SAP language is read at that moment, not
            // at registration.
            AppContractOneKernel.Rebind<IDbConnectionString>(this, services => services.AddSingleton<IDbConnectionString>(sp => new ContractOne.Infra.Linq2Db.Databases.DbConnectionString()
            {
                IsHana = isHana,
                Server = isHana ? param.Server.Replace("13", "15") : param.Server,
                DbUser = param.DBUser,
                DbPassword = param.DBPassword,
                CompanyDb = param.CompanyDb,
                UserName = param.UserName,
                CloudEnvironment = param.IsHostedEnvironment,
                SboLanguage = (int)appInstance.SAPApp.Language
            }));
        }
        private void SetApplicationSetting(DBContractOne dBContractOne, string companyDb, ApplicationSAP appInstance)
        {
            // AdministrationSbo is fetched now. IsBrCompany and IsMultiBranch are evaluated on it
            // only when IApplicationSetting is first resolved.
            AdministrationSbo adm = dBContractOne.GetAdministrationSbo(companyDb);

            AppContractOneKernel.Rebind<IApplicationSetting>(this, services => services.AddSingleton<IApplicationSetting>(sp => new ApplicationSetting()
            {
                IsBrCompany = adm.IsBrCompany(),
                IMultiBranch = adm.IsMultiBranch(),
                CultureInfo = ContractOne.Common.Localizations.LanguageExtension.GetCultureInfo((int)appInstance.SAPApp.Language),
                IsHana = Connection.Instance.IsHana
            }));
        }

        private void SetServiceLayerSetting(DBContractOne dBContractOne)
        {
            // Reads settings from the database, so it fails if the connection bindings above are
            // missing or wrong. A company whose settings were never saved has no row: the defaults.
            var settingRepository = AppContractOneKernel.Resolve<ISettingRepository>(this);
            // Settings are read once here and copied into the singleton. Later changes to the
            // saved settings take effect only when this method runs again.
            var settingStartup = settingRepository.GetSettingStartupDto() ?? new SettingStartupDto();

            AppContractOneKernel.Rebind<IServiceLayerSetting>(this, services => services.AddSingleton<IServiceLayerSetting>(sp => new ServiceLayerSetting()
            {
                UseServiceLayer = settingStartup.UseServiceLayer,
                ServiceLayerServer = settingStartup.ServiceLayerServer,
                SaveServiceLayerPayload = settingStartup.SaveServiceLayerPayload,
                ServiceLayerPayloadPath = settingStartup.ServiceLayerPayloadPath
            }));
        }
    }
}
