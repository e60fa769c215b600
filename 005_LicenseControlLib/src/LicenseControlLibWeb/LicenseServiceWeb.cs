/*
 * Web variant of the licence service, built on LicenseServiceBase and reached through a lazily
 * created shared instance. It fills the SAP environment identifiers from several sources and
 * checks licence expiration against the server or locally. Warnings go into NofitierDictionary,
 * keyed by MessageTypeEnum. When the server is unreachable, the server check falls back to the
 * licence stored in the database.
 */
using System;
using LicenseControl.DI;
using LicenseControl.DI.Exceptions;
using LicenseControl.DI.Models;
using LicenseControlLib.ApiRequests.Exceptions;
using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http;
using LicenseControlLib;

namespace LicenseControlLibWeb
{
    public class LicenseServiceWeb : LicenseServiceBase
    {

        /// <summary>
        /// Backing field for Instance. It is replaced whenever it is null or disposed.
        /// </summary>
        private static LicenseServiceWeb instance;

        private LicenseServiceWeb() : base()
        {

        }

        /// <summary>
        /// Retorna a instancia do LicenseService
        /// </summary>
        public static LicenseServiceWeb Instance
        {
            get
            {
                // A disposed instance is discarded and a new one built, so callers never receive a
                // disposed service.
                if (instance == null || instance.IsDisposed)
                    instance = new LicenseServiceWeb();
                return instance;
            }
        }

        /// <summary>
        /// Fills the identifiers in a fixed order. The installed licence is tried first, then
        /// SLDLink is read from the database through ConnectionString, then the base filler runs if
        /// identifiers are still missing. HardwareKey, SystemNumber and InstallNumber are checked
        /// afterwards, and the first blank one throws.
        /// </summary>
        protected override void DefinirDadosDoAmbienteDoSAP(DadosDoAmbiente dadosDoAmbiente)
        {
            if (!dadosDoAmbiente.IdentificadoresDoSAPForamInformados())
            {
                // Copies all three identifiers from GetLicenseInfo, overwriting any values that
                // were partly supplied.
                PreencherIdentificadoresDoSAPPelaLicencaInventInstalada(dadosDoAmbiente);
            }

            if (string.IsNullOrWhiteSpace(dadosDoAmbiente.SLDLink))
                dadosDoAmbiente.SLDLink = ObterSLDLinkPeloBanco(this.ConnectionString);

            if (!dadosDoAmbiente.IdentificadoresDoSAPForamInformados())
            {
                PreencherIdentificadoresDoSAPSeVazios(dadosDoAmbiente);
            }

            if (string.IsNullOrWhiteSpace(dadosDoAmbiente.HardwareKey))
                throw new Exception("HardwareKey deve ser informado");

            if (string.IsNullOrWhiteSpace(dadosDoAmbiente.SystemNumber))
                throw new Exception("SystemNumber deve ser informado");

            if (string.IsNullOrWhiteSpace(dadosDoAmbiente.InstallNumber))
                throw new Exception("InstallNumber deve ser informado");
        }

        private void PreencherIdentificadoresDoSAPPelaLicencaInventInstalada(DadosDoAmbiente dadosDoAmbiente)
        {
            var infoLocal = GetLicenseInfo();
            dadosDoAmbiente.SystemNumber = infoLocal.SystemNumber;
            dadosDoAmbiente.InstallNumber = infoLocal.InstallNumber;
            dadosDoAmbiente.HardwareKey = infoLocal.HardwareKey;
        }

        public override void CheckExpirationServer(LicenseParameters licenseParameters)
        {

            try
            {
                LicenseInfo licenseInfoServer;
                // The server is queried only outside the checking period. Otherwise the method
                // goes straight to controlling users from the local licence.
                if (this.ForaDoPeriodoDeChecagem())
                {
                    licenseInfoServer = GetLicenseInfoFromServerOrDB(true);

                    // A null day count adds a warning instead of failing. 7 is the warning window
                    // in days passed to IsNearExpiration.
                    int? days = DiasParaExpirarPeloServidor(licenseInfoServer, licenseParameters);

                    if (!days.HasValue)
                    {
                        base.NofitierDictionary.Add(MessageTypeEnum.Warning, $"O servidor não retornou a quantidade de dias para a licença expirar, favor entrar em contato com o administrador.");
                    }

                    if (days.HasValue && this.IsNearExpiration(days.Value, 7))
                    {
                        base.NofitierDictionary.Add(MessageTypeEnum.Warning, $"A licença do [{licenseInfoServer.ProductName}] está próxima de expirar. Data de Expiração [{licenseInfoServer.DateExpiration:D}].");
                    }
                }

                // User control always runs with the local licence info, whether or not the server
                // was queried.
                var licenseInfo = GetLicenseInfo();
                ControlLicenseUsers(licenseInfo);
            }
            catch (ServidorIndisponivelException ex)
            {
                WriteErrorLog(ex);
                // With a licence stored in the database, the local expiration rules decide
                // instead, with a null module. Without one, the original exception is rethrown.
                var licenseInfo = this.GetLicenseInfoFromDbOrNull();
                if (licenseInfo != null)
                {
                    LancarExcecaoSeLicencaExpiradaLocalmente(null, licenseInfo);
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Checks run in order: a licence must exist, then the system data must match. A production
        /// licence returns early without any expiration check. Otherwise an expired licence throws,
        /// and a licence within 7 days of expiry adds a warning.
        /// </summary>
        public override void CheckExpirationLocal(string module = null, bool atConsoleOrService = false)
        {
            if (!this.HasAnyLicense())
            {
                throw new LicencaBancoNaoEncontradaException("Os dados da licença não estão presentes.");
            }

            if (!this.IsSystemInfoSame())
            {
                throw new DadosSistemaDiferemException("Os dados do sistema não correspondem com os encontrados no Ambiente onde esta sendo instalado o addon.");
            }

            if (this.IsProductionLicense(module))
            {
                return;
            }

            LancarExcecaoSeLicencaExpiradaLocalmente(module, null);
            int days = this.DaysOfExpiration(module);
            // The near-expiry warning is skipped when running as a console or service, where
            // nobody would see it.
            if (IsNearExpiration(days, 7) && !atConsoleOrService)
            {
                LicenseInfo licenseInfo = this.GetLicenseInfo();
                base.NofitierDictionary.Add(MessageTypeEnum.Warning, $"A licença do [{licenseInfo.ProductName}] está próxima de ser expirada. Data de Expiração [{licenseInfo.DateExpiration.Date:D}].");
            }
        }

        /// <summary>
        /// Wraps the base filler so that any failure is logged through WriteErrorLog before it
        /// propagates.
        /// </summary>
        protected void PreencherIdentificadoresDoSAPSeVazios(DadosDoAmbiente dadosDoAmbiente)
        {
            try
            {
                base.PreencherIdentificadoresDoSAPSeVazios(dadosDoAmbiente);
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
                throw ex;
            }
        }
    }
}
