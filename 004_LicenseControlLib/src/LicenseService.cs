using LicenseControlLib.ApiRequests;
using LicenseControlLib.ApiRequests.Exceptions;
using LicenseControlLib.Exceptions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Newtonsoft.Json;
using SAPbobsCOM;
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Data;
using Obberel.UI.Helpers.Extentions;

namespace LicenseControlLib
{
    /// <summary>
    /// Singleton facade over LicenseServiceBase that adds the SAP Business One user interface:
    /// status bar messages, the license menu, the update dialog and closing the add-on.
    /// </summary>
    public class LicenseService : LicenseServiceBase
    {
        /// <summary>
        /// The constructor is private so instances come only from Instance, which can rebuild one
        /// after disposal.
        /// </summary>
        private LicenseService() : base() { }

        private static LicenseService instance;
        public static LicenseService Instance
        {
            get
            {
                // A disposed instance is replaced rather than reused, so callers holding Instance
                // after a dispose get a fresh service on the next read.
                if (instance == null || instance.IsDisposed) instance = new LicenseService();

                return instance;
            }
        }

        /// <summary>
        /// Adiciona Arquivos de Licença.
        /// </summary>
        /// <param name="fileName">Nome do Arquivo.</param>
        public LicenseInfo AddFile(string fileName)
        {
            // Checks first so a missing path gives a message with the path, rather than a file
            // exception from ReadAllText.
            if (!File.Exists(fileName))
                throw new Exception($"Arquivo de licença não existe: [{fileName}]");

            LicenseInfo license = LicenseInfoService.GetLicense(File.ReadAllText(fileName));

            // The license is stored before the success message is shown, so any failure while
            // adding it skips the message and reaches the caller.
            AddLicense(license, null, true);

            ShowSuccess("Licença instalada com sucesso");

            // Returns the license as the base class reads it back after storage, not the object
            // parsed from the file.
            return GetLicenseInfo();
        }

        /// <summary>
        /// Cria menu da licença.
        /// </summary>
        /// <param name="taxOneMenu">Menu TaxOne.</param>
        public void CreateMenu(MenuItem taxOneMenu)
        {
            // A null parent menu is rejected here, because the menu item below cannot be attached
            // without it.
            if (taxOneMenu == null)
            {
                throw new Exception("O menu base da licença não pode ser nula.");
            }

            new MenuItem(taxOneMenu, BoMenuType.mt_STRING, "Administração de Licença")
            .OnAfterClick += new MenuEventHandler(delegate (object sender, MenuEventArgs args)
            {
                // Errors from the click are shown in a dialog and not rethrown, so a failed check
                // or update leaves the menu and the add-on running.
                try
                {
                    // Valida se usuário é "SUPERUSER".
                    ThrowErrorIfUserNotASuperUser();

                    // Runs only after the superuser check above passes, and opens the license form
                    // as a modal dialog.
                    TryUpdateLicense();
                }
                catch (Exception ex)
                {
                    // Exibe erro.
                    MessageExceptionForm.Show(ex);
                }
            });

        }

        #region Metodos de verificação

        /// <summary>
        /// Mostra Mensagem de Alerta no StatusBar ou lança excessão caso esteja rodando no link Integração.
        /// </summary>
        /// <param name="message">Mensagem de Alerta.</param>
        /// <param name="atConsoleOrService">Lança excessão? Sim / Não.</param>
        private void AlertOnError(string message, bool atConsoleOrService = false)
        {
            // Validar se esta rodando no LinkIntegração ou no "SAP Business One"?
            if (atConsoleOrService) throw new Exception(message);

            // In the SAP client the message only goes to the status bar and execution continues.
            ShowAlert(message);
        }

        /// <summary>
        /// Fecha Aplicação, caso esteja rondando no LinkIntegração lança excessão.
        /// </summary>
        /// <param name="exception">Excessão</param>
        /// <param name="atConsoleOrService">Lança excessão? Sim / Não.</param>
        private void CloseOnError(Exception exception, bool atConsoleOrService = false)
        {
            // Validar se esta rodando no LinkIntegração ou no "SAP Business One"?
            if (atConsoleOrService) throw new Exception(exception.Message);

            // Apresenta erro.
            ShowError(exception);

            // Fecha Aplicação.
            CloseAddon();
        }

        /// <summary>
        /// Verificar expiração da licença, apenas quando estiver fora do intervalo de checagem.
        /// </summary>
        public override void CheckExpirationServer(LicenseParameters licenseParameters)
        {
            // The outer catch receives everything the inner handlers rethrow, including their own
            // failures, and sends it to CloseOnError, which closes the add-on or throws when
            // unattended.
            try
            {
                // Assigned in every path below, either from the server, from the database or from
                // the update dialog.
                LicenseInfo licenseInfoDb;

                try
                {
                    // The server is contacted only outside the checking interval; inside it, only
                    // the user control below runs.
                    if (ForaDoPeriodoDeChecagem())
                    {
                        // Reautenticar para recuperar nova data de expiração.
                        // DB atualizado na consulta para o usuário corrente.
                        licenseInfoDb = GetLicenseInfoFromServerOrDB(true);

                        // Days left as reported by the server for the license just read; null
                        // means the server sent no count.
                        int? diasParaExpirar = DiasParaExpirarPeloServidor(
                            licenseInfoDb,
                            licenseParameters);

                        // A missing count only raises a warning; the near-expiry check below still
                        // runs with the converted value.
                        if (diasParaExpirar == null)
                            ShowAlert($"O servidor não retornou a quantidade de dias para a licença expirar, favor entrar em contato com o administrador.");

                        // Warns when the license is within 7 days of expiring.
                        if (IsNearExpiration(diasParaExpirar.To<int>(), 7))
                            ShowAlert($"A licença do [{licenseInfoDb.ProductName}] está próxima de expirar. Data de Expiração [{licenseInfoDb.DateExpiration.Date:D}].");
                    }

                    // Validar se existe algum usuario cadastrado na licença.
                    licenseInfoDb = GetLicenseInfo();
                    // Runs on every call, inside or outside the checking interval, and can raise
                    // LimiteMaximoUsuariosPorLicencaException, handled below.
                    ControlLicenseUsers(licenseInfoDb);
                }
                catch (Exception ex) when (ex is ServidorIndisponivelException)
                {
                    // Grava Log em Arquivo.
                    WriteErrorLog(ex);

                    // Pegar ultima licença cadastada.
                    licenseInfoDb = GetLicenseInfoFromDbOrNull();

                    // Abrir tela para atualizar a licença, caso esteja nula.
                    if (licenseInfoDb == null) licenseInfoDb = TryUpdateLicense(ex);

                    // Lancar excessão se a licença estiver expirada localmente.
                    LancarExcecaoSeLicencaExpiradaLocalmente(null, licenseInfoDb);
                }
                catch (Exception ex) when (ex is SistemaServidorNaoEncontradoException || ex is LicencaServidorNaoEncontradaException)
                {
                    // Mostrar mensagem pro usuário.
                    AlertOnError(ex.Message);

                    // Abrir tela para atualizar a licença.
                    licenseInfoDb = TryUpdateLicense(ex);

                    // Lancar excessão se a licença estiver expirada localmente.
                    LancarExcecaoSeLicencaExpiradaLocalmente(null, licenseInfoDb);
                }
                catch (LimiteMaximoUsuariosPorLicencaException ex)
                {
                    // Mostrar mensagem pro usuário.
                    AlertOnError(ex.Message, false);

                    // Abrir tela para atualizar a licença.
                    licenseInfoDb = TryUpdateLicense(ex);

                    // Jogar para Excessão Original se o usuário já não estiver na nova licença cadastrada.
                    if (!ExistsLoggedUserOnLicense(licenseInfoDb)) throw ex;
                }
            }
            catch (Exception ex)
            {
                // Fecha Aplicação
                CloseOnError(ex, licenseParameters.AtConsoleOrService);
            }
        }

        /// <summary>
        /// Faz apenas a checagem local da data e do sistema da licença.
        /// </summary>
        /// <param name="module">Identificador do módulo.</param>
        /// <param name="atConsoleOrService">Executado em Link Integração ou aplicação SAP.</param>
        public override void CheckExpirationLocal(string module = null, bool atConsoleOrService = false)
        {
            // Função valida informações gravada no arquivo ou em banco no momento que foi feita a instalação.
            if (!HasAnyLicense())
            {
                //Exibe mensagem de erro com a informação.
                if (atConsoleOrService) throw new Exception("Os dados da licença não estão presentes.");
                {
                    // Ao execultar no SAP, atualiza a licição ou fecha o Addon.
                    TrayUpdateLicenseOrCloseAplication(null, "Os dados da licença não estão presentes.", out bool executedClose);

                    // When the add-on is being closed, further checks are skipped; otherwise a
                    // license was installed and checking goes on.
                    if (executedClose) return;
                }
            }

            //Função compara informação do arquivo ou banco com informações do ambiente atual.
            if (!IsSystemInfoSame())
            {
                //Exibe mensagem de erro com a informação.
                if (atConsoleOrService) throw new Exception("Os dados do sistema não correspondem com os encontrados no Ambiente onde esta sendo instalado o addon.");
                {
                    // Ao execultar no SAP, atualiza a licição ou fecha o Addon.
                    TrayUpdateLicenseOrCloseAplication(null, "Os dados do sistema não correspondem com os encontrados no Ambiente onde esta sendo instalado o addon.", out bool executedClose);

                    // Same rule as above: stop after a close, continue after a successful update.
                    if (executedClose) return;
                }
            }

            //Função valida se a licença é em produção.
            if (IsProductionLicense(module)) return;

            //Função execulta cálculo de dias em relação a data atual e a data de validade da licença.
            int daysToTheEnd = DaysOfExpiration(module);

            //Valida se a licença esta próxima de expirar.
            if (IsNearExpiration(daysToTheEnd, 7))
            {
                // Unattended runs get no warning and no dialog; the method simply returns.
                if (!atConsoleOrService)
                {
                    // Reads the stored license only to fill the product name and expiry date in
                    // the message.
                    LicenseInfo licenseInfo = GetLicenseInfo();

                    ShowAlert($"A licença do [{licenseInfo.ProductName}] está próxima de ser expirada. Data de Expiração [{licenseInfo.DateExpiration.Date:D}].");
                }

                // A license within 7 days of expiry is treated as valid, so the expired branch
                // below is never reached for it.
                return;
            }

            //Se o resultado for positivo, então não esta expirada.
            if (daysToTheEnd > 0) return;

            //Valida se a licença esta expirada.
            if (daysToTheEnd < 0)
            {
                //Exibe mensagem de erro com a informação.
                if (atConsoleOrService) throw new Exception("Licença está expirada.");
                {
                    // Ao execultar no SAP, atualiza a licição ou fecha o Addon.
                    TrayUpdateLicenseOrCloseAplication(module, "Licença está expirada.", out bool executedClose);
                }
            }
        }

        #endregion
        #region Utilitarios

        /// <summary>
        /// Faz a atualização do ambiente do SAP.
        /// </summary>
        /// <param name="dadosDoAmbiente">Dados do ambiente</param>
        protected override void DefinirDadosDoAmbienteDoSAP(DadosDoAmbiente dadosDoAmbiente)
        {
            // Eviar erro quando não tiver o SLD_Server na base do cliente.
            if (string.IsNullOrWhiteSpace(dadosDoAmbiente.SLDLink))
            {
                // Verifica SLD em banco de dados.
                dadosDoAmbiente.SLDLink = ObterSLDLinkPeloBanco(ConnectionString);

                // Only reached when neither the environment data nor the database give an SLD
                // link.
                if (string.IsNullOrWhiteSpace(dadosDoAmbiente.SLDLink))
                    throw new Exceptions.ErroSLDServerNaoEncontradoException();
            }
            // Identifiers are filled only when some were not supplied, and the checks below
            // require all three afterwards.
            if (!dadosDoAmbiente.IdentificadoresDoSAPForamInformados())
            {
                // This override logs and warns instead of throwing, so a failure here surfaces as
                // one of the required-field errors below.
                PreencherIdentificadoresDoSAPSeVazios(dadosDoAmbiente);
            }

            // Required values are checked in this order, so the first missing one names the error.
            if (string.IsNullOrWhiteSpace(dadosDoAmbiente.HardwareKey))
                throw new Exception("HardwareKey deve ser informado");

            if (string.IsNullOrWhiteSpace(dadosDoAmbiente.SystemNumber))
                throw new Exception("SystemNumber deve ser informado");

            if (string.IsNullOrWhiteSpace(dadosDoAmbiente.InstallNumber))
                throw new Exception("InstallNumber deve ser informado");
        }

        /// <summary>
        /// Exibe mensagem em caixa de diálogo.
        /// </summary>
        /// <param name="message">Mensagem.</param>
        public void ShowInfo(string message)
        {
            // Shows a modal message box in the SAP client, unlike the status bar methods below.
            Application.GetInstance().MessageBox(message);
        }

        /// <summary>
        /// Exibe Alerta no canto inferior esquerdo do sistema (StatusBar).
        /// </summary>
        /// <param name="message">Mensagem.</param>
        public void ShowSuccess(string message)
        {
            // Short status bar message of success type.
            Application.GetInstance().SetTextOnStatusBar(message, Obberel.UI.BoMessageTime.bmt_Short, Obberel.UI.BoStatusBarMessageType.smt_Success);
        }

        /// <summary>
        /// Exibe Alerta no canto inferior esquerdo do sistema (StatusBar).
        /// </summary>
        /// <param name="message">Mensagem.</param>
        public void ShowAlert(string message)
        {
            // Short status bar message of warning type; it does not stop execution.
            Application.GetInstance().SetTextOnStatusBar(message, Obberel.UI.BoMessageTime.bmt_Short, Obberel.UI.BoStatusBarMessageType.smt_Warning);
        }

        /// <summary>
        /// Exibe Erro no canto inferior esquerdo do sistema (StatusBar).
        /// </summary>
        /// <param name="exception">Erro</param>
        public void ShowError(Exception exception)
        {
            // Grava Log em Arquivo.
            WriteErrorLog(exception);

            // Writes the error to the file log before showing the message, so the log keeps it
            // even if the status bar call fails.
            Obberel.UI.Application.GetInstance().SetTextOnStatusBar(exception.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
        }

        /// <summary>
        /// Atualiza a licença registrada.
        /// </summary>
        /// <param name="ex">Exceção.</param>
        /// <returns>Retorna dados da Licença.</returns>
        private LicenseInfo TryUpdateLicense(Exception ex = null)
        {
            //validar se usuário é "SUPERUSER".
            ThrowErrorIfUserNotASuperUser(ex);

            // Abre Formulário com informação da Licença.
            LicenseForm frm = new LicenseForm();
            // The form is shown modally, so the license is read back only after the user closes
            // it.
            frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            frm.BringToFront();
            frm.ShowDialog();

            // Valida licença existe.
            return GetLicenseInfoFromDbOrNull()
                ?? throw new Exception("Não existe licença cadastrada, não será possivel continuar o uso do Add-on");
        }

        /// <summary>
        /// Verifica se licença esta expirada, se estiver faz a atualização da licença ou fecha o Addon.
        /// </summary>
        /// <param name="moduleName">Nome do módulo que esta requisitando a verificação.</param>
        /// <param name="message">Motivo da requisição da verificação.</param>
        /// <param name="closedAddon">Quando fechar o Addon retorna true (verdadeiro), quando a aplicação não é fechada retorna false (falso)</param>
        private void TrayUpdateLicenseOrCloseAplication(string moduleName, string message, out bool closedAddon)
        {
            // Inicializa resultado como (false).
            closedAddon = false;

            // Mostrar mensagem pro usuário.
            ShowAlert(message);

            // Abrir tela para atualizar a licença.
            TryUpdateLicense(new Exception(message));

            // Valida se a licença esta expirada ou se as informacoes do ambiente foram alteradas.
            if (DaysOfExpiration(moduleName) < 0 || !IsSystemInfoSame())
            {
                // Fecha aplicação.
                closedAddon = true;

                // Quando a verificação é de um módulo, lança a exceção em vez de fechar a aplicação.
                if (!string.IsNullOrWhiteSpace(moduleName)) throw new Exception("Não é possível continuar o uso do módulo.");

                // Reached only for checks without a module; the error is shown before the add-on
                // closes.
                ShowError(new Exception("Não é possível continuar o uso do módulo."));

                // Fecha Aplicação
                CloseAddon();
            }

            // The caller must read closedAddon, because the close itself may run later on the form
            // thread.
            return;
        }

        /// <summary>
        /// Fechar o Add-on instalado.
        /// </summary>
        private static void CloseAddon()
        {
            // Pega formulário pai
            var mainForm = Application.GetInstance().MainForm();
            // Closes the main form, ends the message loop and drains pending messages.
            Action closeAplication = () =>
            {
                // Fecha Form
                mainForm.Close();
                System.Windows.Forms.Application.Exit();
                System.Windows.Forms.Application.DoEvents();
            };

            // Faz a validação se a ação será feita na thread do form, caso não o código tentara fechar a thread corrente.
            if (mainForm.IsHandleCreated) mainForm.BeginInvoke(closeAplication);
            else closeAplication();

            return;
        }

        /// <summary>
        /// Procura o SldServerPath de forma dinâmica
        /// - Procurando nas 3 fontes caso o SldServerPath esteja em uma e não esteja em outra
        /// - Garante que a porta esteja no valor retornado
        /// </summary>
        /// <param name="app">Application.</param>
        /// <returns>Retorna servidor sldServer preenchido de forma dinâmica</returns>
        public string GetSldServerPath(ApplicationSAP app)
        {
            // Sources tried in order: LicenseServer, then SLDServer, then the host part of the
            // company ServerName.
            string sldServer = app.CompanySbo.LicenseServer;

            sldServer = string.IsNullOrWhiteSpace(sldServer) ? app.CompanySbo.SLDServer : sldServer;

            if (string.IsNullOrWhiteSpace(sldServer))
            {
                // Keeps only the text before the first colon, for example "srv01:30015" gives
                // "srv01", which becomes "srv01:40000".
                sldServer = (app.Company.ServerName ?? string.Empty).Split(':').FirstOrDefault() ?? string.Empty;
                // An empty server name leaves the value empty, so the port is not added.
                if (!string.IsNullOrWhiteSpace(sldServer))
                {
                    sldServer += ":40000";
                }
            }

            if(!sldServer.Contains("https://"))
            {
                sldServer = "https://" + sldServer;
            }

            return sldServer;
        }

        /// <summary>
        /// Preenche os campos SystemNumber, hardwareKey do Ambiente do SAP caso não tenha sido 
        /// informado pelo construtor da classe
        /// </summary>
        /// <param name="dadosDoAmbiente">Dados do ambiente.</param>
        protected new void PreencherIdentificadoresDoSAPSeVazios(DadosDoAmbiente dadosDoAmbiente)
        {
            try
            {
                // Failures here are logged and shown as a warning rather than stopping the
                // environment setup.
                base.PreencherIdentificadoresDoSAPSeVazios(dadosDoAmbiente);
            }
            catch (Exception ex)
            {
                // Grava log da falha.
                WriteErrorLog(ex);

                // Joins the exception message with the inner message, leaving out empty ones, for
                // example "Falha. Detalhe." with a space between.
                ShowAlert(string.Join(" ", new List<string> { ex.Message, ex.InnerException?.Message }.Where(x => !string.IsNullOrWhiteSpace(x))));
            }
        }

        #endregion
    }
}
