using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LicenseControl.DI.Exceptions;
using LicenseControl.DI.Models;
using LicenseControlLib.ApiRequests.Exceptions;
using LicenseControlLib.ApiRequests.Models;
using LicenseControlLib.ApiRequests.Repositories;
using LicenseControlLib.ApiRequests.Services;
using LicenseControlLib.DataExtraction;
using LicenseControlLib.Repositorio;
using SAPBusinessOneLicense.Interfaces;

namespace LicenseControlLib
{
    /// <summary>
    /// Licence checks shared by the add-on (LicenseService) and the web (LicenseServiceWeb): the
    /// licence stored in the company database, the licensing server and the ERP's identifiers.
    /// Init must run before any check.
    /// </summary>
    public abstract class LicenseServiceBase : IDisposable
    {
        /// <summary>
        /// The server is asked again once the last successful check is older than this.
        /// </summary>
        private static readonly TimeSpan PeriodoDeChecagem = TimeSpan.FromDays(1);

        protected LicenseServiceBase() { }

        public bool IsDisposed { get; private set; }
        public string DBName { get; private set; }
        public string Prefix { get; private set; }
        public DbConnectionString ConnectionString { get; private set; }
        public DadosDoAmbiente DadosDoAmbiente { get; private set; }
        public IDataExtractionService DataExtractionService { get; private set; }

        /// <summary>
        /// Client of the ERP's licence server (SLD) that reads the installation's identifiers.
        /// </summary>
        public ILicenseHelper LicenseHelper { get; set; }

        /// <summary>
        /// Messages for the caller to show after a check; emptied by Init.
        /// </summary>
        public Dictionary<MessageTypeEnum, string> NofitierDictionary { get; } = new Dictionary<MessageTypeEnum, string>();

        public void Init(string dbName, string prefix, DadosDoAmbiente dadosDoAmbiente, DbConnectionString connectionString, IDataExtractionService dataExtractionService)
        {
            DBName = dbName;
            Prefix = prefix;
            ConnectionString = connectionString;
            DataExtractionService = dataExtractionService;
            NofitierDictionary.Clear();

            dadosDoAmbiente.IsHana = connectionString.IsHana();
            DadosDoAmbiente = dadosDoAmbiente;

            // The licence table must exist before the environment is filled, since the web fills
            // it from the installed licence.
            NovaLicenca().CreateTableIfNoExist(connectionString);

            DefinirDadosDoAmbienteDoSAP(dadosDoAmbiente);
        }

        /// <summary>
        /// Checks the licence locally when asked to, otherwise against the licensing server.
        /// </summary>
        public void CheckExpiration(LicenseParameters licenseParameters)
        {
            if (licenseParameters.CheckExpirationLocally)
                CheckExpirationLocal(null, licenseParameters.AtConsoleOrService);
            else
                CheckExpirationServer(licenseParameters);
        }

        public abstract void CheckExpirationServer(LicenseParameters licenseParameters);

        public abstract void CheckExpirationLocal(string module = null, bool atConsoleOrService = false);

        protected abstract void DefinirDadosDoAmbienteDoSAP(DadosDoAmbiente dadosDoAmbiente);

        #region Licença no banco

        private License NovaLicenca()
        {
            var license = new License(DBName);
            license.SetPrefix(Prefix);
            return license;
        }

        private License ObterUltimaLicenca() => NovaLicenca().GetLatestLicense(ConnectionString, DadosDoAmbiente.ProductName);

        public bool HasAnyLicense() => ObterUltimaLicenca() != null;

        /// <summary>
        /// The stored licence of the product, decoded; throws when none is stored.
        /// </summary>
        public LicenseInfo GetLicenseInfo()
        {
            var license = ObterUltimaLicenca() ?? throw new LicencaBancoNaoEncontradaException("Os dados da licença não estão presentes.");
            var licenseInfo = LicenseInfoService.GetLicense(license.LicenceKey);
            licenseInfo.HashLicenseId = license.HashLicenseId;
            return licenseInfo;
        }

        public LicenseInfo GetLicenseInfoFromDbOrNull() => HasAnyLicense() ? GetLicenseInfo() : null;

        /// <summary>
        /// Stores the licence as the product's current one; removeOthers drops the ones stored before.
        /// </summary>
        public void AddLicense(LicenseInfo licenseInfo, string hashLicenseId = null, bool removeOthers = false)
            => SalvarLicenca(LicenseInfoService.GetKey(licenseInfo), hashLicenseId ?? licenseInfo.HashLicenseId, removeOthers);

        private void SalvarLicenca(string licenceKey, string hashLicenseId, bool removeOthers)
        {
            var license = NovaLicenca();
            if (removeOthers) license.RemoveLicense(ConnectionString, DadosDoAmbiente.ProductName);

            license.DateAdd = DateTime.Now;
            license.UserName = DadosDoAmbiente.LoggedUser;
            license.MachineName = Environment.MachineName;
            license.LicenceKey = licenceKey;
            license.ProductName = DadosDoAmbiente.ProductName;
            license.HashLicenseId = hashLicenseId;
            license.LastCheckDate = DateTime.Now;
            license.Add(ConnectionString);
        }

        public List<LicenseLogUser> GetLogsLicensesUsers()
        {
            var licenseLogUser = new LicenseLogUser(DBName);
            licenseLogUser.SetPrefix(Prefix);
            licenseLogUser.CreateTableLicenseLogUserIfNoExist(ConnectionString, DBName);
            return licenseLogUser.FetchLicenseLogData(ConnectionString, DBName);
        }

        #endregion

        #region Verificações locais

        /// <summary>
        /// The root licence, or the module's entry when a module is named.
        /// </summary>
        private LicenseInfo ObterLicencaDoModulo(string module, LicenseInfo licenseInfo = null)
        {
            licenseInfo = licenseInfo ?? GetLicenseInfo();
            if (string.IsNullOrWhiteSpace(module)) return licenseInfo;

            return licenseInfo.Modules.FirstOrDefault(x => string.Equals(x.ProductName, module, StringComparison.OrdinalIgnoreCase))
                ?? throw new LicencaBancoNaoEncontradaException($"A licença não contém o módulo [{module}].");
        }

        /// <summary>
        /// Same hardware key, system number and installation number as the environment.
        /// </summary>
        public bool IsSystemInfoSame()
        {
            var licenseInfo = GetLicenseInfo();
            return Igual(licenseInfo.HardwareKey, DadosDoAmbiente.HardwareKey)
                && Igual(licenseInfo.SystemNumber, DadosDoAmbiente.SystemNumber)
                && Igual(licenseInfo.InstallNumber, DadosDoAmbiente.InstallNumber);
        }

        private static bool Igual(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

        public bool IsProductionLicense(string module = null) => ObterLicencaDoModulo(module).LicenceType == LicenceTypeEnum.Production;

        /// <summary>
        /// Days from the database server's date to the expiry date; negative once expired.
        /// </summary>
        public int DaysOfExpiration(string module = null)
            => (ObterLicencaDoModulo(module).DateExpiration.Date - QueryService.GetServerDate(ConnectionString).Date).Days;

        public bool IsNearExpiration(int days, int daysToWarn) => days >= 0 && days <= daysToWarn;

        protected void LancarExcecaoSeLicencaExpiradaLocalmente(string module, LicenseInfo licenseInfo)
        {
            var licenca = ObterLicencaDoModulo(module, licenseInfo);
            if (licenca.LicenceType != LicenceTypeEnum.Production && licenca.DateExpiration.Date < QueryService.GetServerDate(ConnectionString).Date)
                throw new LicencaExpiradaException(licenca.ProductName);
        }

        public bool ExistsLoggedUserOnLicense(LicenseInfo licenseInfo)
            => licenseInfo != null && licenseInfo.LinkedUsers.Any(x => Igual(x, DadosDoAmbiente.LoggedUser));

        /// <summary>
        /// A licence that validates users admits only the users linked to it.
        /// </summary>
        protected void ControlLicenseUsers(LicenseInfo licenseInfo)
        {
            if (!licenseInfo.ValidaUsuario || ExistsLoggedUserOnLicense(licenseInfo)) return;

            throw new LimiteMaximoUsuariosPorLicencaException($"O usuário [{DadosDoAmbiente.LoggedUser}] não está vinculado à licença do [{licenseInfo.ProductName}].");
        }

        public void ThrowErrorIfUserNotASuperUser(Exception ex = null)
        {
            using (var dadosDoSistema = new DadosDoSistemaService(ConnectionString))
            {
                var usuario = dadosDoSistema.ObterUsuarioDoSapPor(DadosDoAmbiente.LoggedUser);
                if (usuario != null && usuario.EhSuperUsuario()) return;
            }

            var mensagem = "Apenas um superusuário pode administrar a licença.";
            throw new Exception(ex == null ? mensagem : ex.Message + " " + mensagem, ex);
        }

        #endregion

        #region Servidor de licenças

        /// <summary>
        /// True when the product has no stored licence or its last server check is older than the
        /// checking period.
        /// </summary>
        protected bool ForaDoPeriodoDeChecagem()
        {
            var license = ObterUltimaLicenca();
            return license == null || DateTime.Now - license.LastCheckDate > PeriodoDeChecagem;
        }

        /// <summary>
        /// Asks the server for the product's licence; with atualizar it replaces the stored one.
        /// </summary>
        protected LicenseInfo GetLicenseInfoFromServerOrDB(bool atualizar)
        {
            DadosDoAmbiente.SapVersion = DadosDoAmbiente.SapVersion ?? QueryService.GetSapVersion(ConnectionString);
            DadosDoAmbiente.DataBaseVersion = DadosDoAmbiente.DataBaseVersion ?? QueryService.GetDataBaseVersion(ConnectionString);

            RetornoDaChaveDaLicenca retorno;
            using (var repository = new LicenseRepository())
            {
                retorno = repository.ChaveDaLicenca(new RequisicaoDaChaveDaLicenca
                {
                    Codigo = DadosDoAmbiente.ProductName,
                    HardwareKey = DadosDoAmbiente.HardwareKey,
                    SystemId = DadosDoAmbiente.SystemNumber,
                    InstallId = DadosDoAmbiente.InstallNumber,
                    VersaoDoAddon = DadosDoAmbiente.AddOnVersion,
                    VersaoDoSap = DadosDoAmbiente.SapVersion,
                    Banco = DadosDoAmbiente.DataBase,
                    VersaoDoBanco = DadosDoAmbiente.DataBaseVersion
                });
            }

            if (retorno == null || string.IsNullOrWhiteSpace(retorno.Licenca))
                return GetLicenseInfoFromDbOrNull() ?? throw new LicencaServidorNaoEncontradaException();

            var licenseInfo = LicenseInfoService.GetLicense(retorno.Licenca);
            licenseInfo.HashLicenseId = retorno.HashLicenseId;

            if (atualizar) SalvarLicenca(retorno.Licenca, retorno.HashLicenseId, true);

            return licenseInfo;
        }

        /// <summary>
        /// Reports the fiscal ids and user count to the server and returns the days it gives until
        /// expiry; null when it gives none. Sends the system data first when ExtractData is set.
        /// </summary>
        protected int? DiasParaExpirarPeloServidor(LicenseInfo licenseInfo, LicenseParameters licenseParameters)
        {
            using (var dadosDoSistema = new DadosDoSistemaService(ConnectionString) { dataExtractionService = DataExtractionService })
            {
                if (licenseParameters.ExtractData) dadosDoSistema.SalvarDadosDoSistemaNoServidor(DadosDoAmbiente);

                var cnpjs = licenseParameters.SendSearchedFiscalIds
                    ? licenseParameters.FiscalIds
                    : DataExtractionService?.GetFiscalIds() ?? new List<string>();

                RetornoDaLicencaOk retorno;
                using (var repository = new LicenseRepository())
                {
                    retorno = repository.LicencaOk(new RequisicaoDaLicencaOk
                    {
                        HashLicenseId = licenseInfo.HashLicenseId,
                        Cnpjs = cnpjs,
                        BuscarDiasParaExpirar = true,
                        QuantidadeDeUsuarios = dadosDoSistema.ObterContagemDeUsuarios().ContagemDeUsuarios
                    });
                }

                var license = ObterUltimaLicenca();
                if (license != null)
                {
                    license.DBName = DBName;
                    license.TableName = NovaLicenca().TableName;
                    license.LastCheckDate = DateTime.Now;
                    license.Update(ConnectionString);
                }

                return retorno?.DiasParaExpirar;
            }
        }

        /// <summary>
        /// The SLD address stored in the database: the SLD's own server list first, then the common
        /// database's licence server; null when neither has one.
        /// </summary>
        public string ObterSLDLinkPeloBanco(DbConnectionString connectionString)
        {
            if (QueryService.TemOBancoSldDate(connectionString))
            {
                var sld = SLDLicenseServers.Instance.GetSldLicenseServer(connectionString);
                if (!string.IsNullOrWhiteSpace(sld.AccessUrl)) return sld.AccessUrl;
            }

            return SLDLicenseServers.Instance.ValueSldFromCommon(connectionString)?.AccessUrl;
        }

        /// <summary>
        /// Fills the identifiers that were not given by asking the SLD through LicenseHelper.
        /// </summary>
        protected void PreencherIdentificadoresDoSAPSeVazios(DadosDoAmbiente dadosDoAmbiente)
        {
            if (LicenseHelper == null)
                throw new Exception($"Não foi possível consultar os identificadores do SAP no servidor de licenças [{dadosDoAmbiente.SLDLink}].");

            LicenseHelper.Init(dadosDoAmbiente.SLDLink);

            if (string.IsNullOrWhiteSpace(dadosDoAmbiente.HardwareKey))
                dadosDoAmbiente.HardwareKey = LicenseHelper.GetHardwareKey()?.HardwareKey;

            if (string.IsNullOrWhiteSpace(dadosDoAmbiente.InstallNumber))
                dadosDoAmbiente.InstallNumber = LicenseHelper.GetInstallationNumberList()?.InstallationNumbers.FirstOrDefault();

            if (string.IsNullOrWhiteSpace(dadosDoAmbiente.SystemNumber))
                dadosDoAmbiente.SystemNumber = LicenseHelper.GetSystemNumber(new GetSystemNumberParam { InstallationNumber = dadosDoAmbiente.InstallNumber })?.SystemNumber;
        }

        #endregion

        /// <summary>
        /// Appends the error to LicenseControlLib.log in the temporary folder; a failure to write is
        /// ignored.
        /// </summary>
        protected void WriteErrorLog(Exception exception)
        {
            try
            {
                File.AppendAllText(Path.Combine(Path.GetTempPath(), "LicenseControlLib.log"), $"{DateTime.Now:O} {exception}{Environment.NewLine}");
            }
            catch (IOException)
            {
            }
        }

        public void Dispose() => IsDisposed = true;
    }
}
