/*
 * Shows one service's daily log file in a read-only rich text box, colors error and warning
 * keywords, and lets the user set the service's run interval and start, stop or restart it. The
 * constructor taking the administration screen reads the log once, keeps the timer off until that
 * screen's Shown event, and loads the current interval from ServiceConfig. The constructor without
 * a screen instead puts a default interval in the editor and writes it to ServiceConfig. Each
 * timer tick rereads the tail of the file and refreshes the status label and buttons through the
 * administration screen. Start and restart check the interval, store it and save ServiceConfig
 * before asking for confirmation.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using ContractOne.Services.Configuration;
using ContractOne.Services.Forms;
using ContractOne.Services.Servicos;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.Services
{
    public partial class LeituraDeLogUserControl : UserControl
    {
        /// <summary>
        /// Owner screen that supplies error display, confirmation dialogs, the status text and
        /// button enabling; only the two-argument constructor sets it.
        /// </summary>
        private readonly TelaDeAdministracaoDosServicos _administracaoDosServicos;
        private readonly DefinicaoDeServico _definicaoDeServico;
        /// <summary>
        /// Caps how many lines from the log are shown each tick; linhasDoLogEdit changes it.
        /// </summary>
        public int NumeroMaximoDeLinhas { get; set; } = 500;
        public LeituraDeLogUserControl()
        {
            InitializeComponent();
            // Puts the default of 500 into the editor so the limit and the editor start with the
            // same value.
            linhasDoLogEdit.EditValue = NumeroMaximoDeLinhas;
        }

        public LeituraDeLogUserControl(TelaDeAdministracaoDosServicos administracaoDosServicos,
            DefinicaoDeServico definicaoDeServico) : this()
        {
            _administracaoDosServicos = administracaoDosServicos;
            _definicaoDeServico = definicaoDeServico;
            // Runs one read directly so the log and status show before the first timer interval;
            // the timer is then kept off until the owner screen raises Shown.
            leituraDoArquivoTimer_Tick(leituraDoArquivoTimer, EventArgs.Empty);
            leituraDoArquivoTimer.Enabled = false;
            _administracaoDosServicos.Shown += _administracaoDosServicos_Shown;
            tempoExecucaoEdit.LostFocus += TempoExecucaoEdit_LostFocus;
            // The interval editor and its label are hidden for the monitor and price-index
            // importer services, which also have no case in the interval switches below.
            tempoExecucaoEdit.Visible = tempoParaExecucaoStatic.Visible = _definicaoDeServico.NomeDoServico != ContractOneServiceMonitor.DefinicaoDeServico.NomeDoServico &&
                                                                          _definicaoDeServico.NomeDoServico != ContractOneImportadorIndiceDePrecosFinanceiro.DefinicaoDeServico.NomeDoServico;
            GetTempoParaExecucao();
        }

        private void TempoExecucaoEdit_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // Only reports the error; the typed text stays, and SetTempoExecucaoServico checks
                // it again when a button is clicked.
                if (!this.IsValidNumber(tempoExecucaoEdit.Text)) throw new Exception("Tempo de execução inválido.");
            }
            catch (Exception exception)
            {
                _administracaoDosServicos.ShowMessageError(exception, false);
            }
        }

        public LeituraDeLogUserControl(DefinicaoDeServico definicaoDeServico) : this()
        {
            _definicaoDeServico = definicaoDeServico;
            GetTempoParaExecucaoStartPrincipal();
            SetTempoExecucaoServico();
        }

        /// <summary>
        /// Turns the stored interval in milliseconds into minutes for the editor by dividing by
        /// 60000; names with no case leave the editor as it is.
        /// </summary>
        private void GetTempoParaExecucao()
        {
            switch (_definicaoDeServico.NomeDoServico)
            {
                case "ContractOneImporterDocumentService":
                    tempoExecucaoEdit.EditValue = ServiceConfig.Interval / 60000;
                    break;
                case "ContractOneImporterContractService":
                    // A stored 1 is replaced with 60000, that is one minute, in memory only;
                    // nothing is saved here.
                    if (ServiceConfig.IntervalImporterContract == 1) ServiceConfig.IntervalImporterContract = 60000;
                    // The decimal division keeps fractions, e.g. 90000 gives 1.5, and the dot is
                    // swapped for a comma to give "1,5".
                    tempoExecucaoEdit.EditValue =  ((decimal)ServiceConfig.IntervalImporterContract! / 60000).ToString().Replace(".", ",");
                    break;
                case "ContractOneSendEmailService":
                    tempoExecucaoEdit.EditValue = ServiceConfig.IntervalEmail / 60000;
                    break;
                case "ContractOneAutomaticBillingService":
                    tempoExecucaoEdit.EditValue = ServiceConfig.IntervalAutomaticBilling / 60000;
                    break;
                case "ContractOneSignProviderApproval":
                    tempoExecucaoEdit.EditValue = ServiceConfig.IntervalSignProviderApproval / 60000;
                    break;
                case "ContractOneImportWebHookService":
                    if (ServiceConfig.IntervalImportWebHook == 1) ServiceConfig.IntervalImportWebHook = 60000;
                    tempoExecucaoEdit.EditValue =  ((decimal)ServiceConfig.IntervalImportWebHook! / 60000).ToString().Replace(".", ",");
                    break;
            }
        }
        /// <summary>
        /// Default intervals in minutes: 60 for billing, 2 for sign-provider approval (its
        /// minimum), 1 for the other listed services.
        /// </summary>
        private void GetTempoParaExecucaoStartPrincipal()
        {
            switch (_definicaoDeServico.NomeDoServico)
            {
                case "ContractOneImporterDocumentService":
                    tempoExecucaoEdit.EditValue = 1; break;
                case "ContractOneImporterContractService":
                    tempoExecucaoEdit.EditValue = 1; break;
                case "ContractOneSendEmailService":
                    tempoExecucaoEdit.EditValue = 1; break;
                case "ContractOneAutomaticBillingService":
                    tempoExecucaoEdit.EditValue = 60; break;
                case "ContractOneSignProviderApproval":
                    tempoExecucaoEdit.EditValue = 2; break;
                case "ContractOneImportWebHookService":
                    tempoExecucaoEdit.EditValue = 1; break;
            }
        }

        private void _administracaoDosServicos_Shown(object sender, EventArgs e)
        {
            try
            {
                leituraDoArquivoTimer.Enabled = true;
            }
            catch (Exception ex)
            {
                _administracaoDosServicos.ShowMessageError(ex, false);
            }
        }

        private void linhasDoLogEdit_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // If the value can't be converted, the error is shown and the previous limit
                // stays.
                NumeroMaximoDeLinhas = linhasDoLogEdit.EditValue.To<int>();
            }
            catch (Exception ex)
            {
                _administracaoDosServicos.ShowMessageError(ex, false);
            }
        }

        private void leituraDoArquivoTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The checkbox pauses only the file read; the status label and buttons are still
                // refreshed each tick.
                if (!pararLogCheckBox.Checked)
                {
                    var somenteONomeDoArquivo = SomenteONomeDoArquivo();
                    var nomeCommpletoDoArquivo = ObterNomeCompletoDoArquivo(somenteONomeDoArquivo);
                    nomeDoArquivoDeLogStatis.Text = somenteONomeDoArquivo;
                    // When today's file does not exist yet, one empty line clears the box instead
                    // of leaving old text.
                    var linhas = File.Exists(nomeCommpletoDoArquivo)
                        ? this.ObterLinasDoArquivo(nomeCommpletoDoArquivo)
                        : new[] { string.Empty };
                    logDosArquivos.Lines = linhas;
                    // Coloring must follow the Lines assignment, because that assignment replaces
                    // all text and its formatting.
                    SetColorsFor("ERROR", Color.Red, 00);
                    SetColorsFor("FATAL", Color.Red, 00);
                    SetColorsFor("WARNING", Color.Gold, 00);
                    // Puts the caret at the end and scrolls so the newest lines stay in view.
                    logDosArquivos.SelectionStart = logDosArquivos.Text.Length;
                    logDosArquivos.ScrollToCaret();
                }

                _administracaoDosServicos.AtribuirOTextoDoLabel(_definicaoDeServico, statusDoServicoStatic);
                _administracaoDosServicos.HabilitarOuDesabilitarBotoes(iniciarButton, reiniciarButton, pararButton, _definicaoDeServico);
            }
            catch (Exception exception)
            {
                _administracaoDosServicos.ShowMessageError(exception, false);
            }
        }

        private static string ObterNomeCompletoDoArquivo(string somenteONomeDoArquivo)
        {
            // The relative name holds year and month folders, so the full path is the program's
            // directory, then logs, then that sub-path.
            var caminhoCompleto = Path.Combine(Program.ObterNomeDoDiretorio() + "\\logs\\", somenteONomeDoArquivo);
            return caminhoCompleto;
        }

        private string SomenteONomeDoArquivo()
        {
            // Built from DateTime.Now on each call, so reading moves to a new file when the day
            // changes; for day 7 of month 3 the name is "<year>\03\07_<display name>.log".
            var somenteONomeDoArquivo = string.Format("{0:yyyy}\\{0:MM}\\{0:dd}_{1}.log", DateTime.Now, _definicaoDeServico.NomeDeExibicao);
            return somenteONomeDoArquivo;
        }
        public string[] ObterLinasDoArquivo(string nomeDoArquivo)
        {
            var reverseLineReader = new ReverseLineReader(nomeDoArquivo, System.Text.Encoding.UTF8);
            // Take limits the result to NumeroMaximoDeLinhas lines, and Reverse flips the order in
            // which the reader yields them.
            var linhasResumida = reverseLineReader.Take(NumeroMaximoDeLinhas).Reverse().ToArray();

            return linhasResumida.ToArray();
        }
        private void LaituraDeLogUserControl_Resize(object sender, EventArgs e)
        {
            // Keeps the box 10 pixels narrower and 70 pixels shorter than the control, so it stays
            // below the header controls that end near y 69.
            logDosArquivos.Width = Width - 10;
            logDosArquivos.Height = Height - 70;
        }

        /// <summary>
        /// Converts the editor's minutes to milliseconds, e.g. "1,5" gives 90000 under a culture
        /// that uses a comma for decimals. It applies per-service minimums and stores the result in
        /// ServiceConfig in memory only. Callers catch the exceptions thrown for values that are
        /// too small.
        /// </summary>
        private void SetTempoExecucaoServico()
        {
            // Used only when the editor is empty.
            var intervalo = ContractOneServiceMonitor.TempoDeEsperaEmMilisegundos;
            if (tempoExecucaoEdit.EditValue != null)
            {
                var tempoExecucao = Convert.ToDecimal(tempoExecucaoEdit.EditValue);
                intervalo = Convert.ToInt32(tempoExecucao * 60000);
            }

            if (_definicaoDeServico.NomeDoServico == ContractOneSignProviderApproval.DefinicaoDeServico.NomeDoServico)
            {
                if (intervalo < 120000)
                    throw new Exception($"O tempo mínimo para execução do serviço de aprovação via provedor de assinatura é de {2} minutos");
            }

            // 30 seconds is the minimum for the two services chosen by DeveExecutarComMeioMinuto;
            // e.g. 0.75 minutes, or 45000 ms, passes here and also skips the one-minute check
            // below.
            if (intervalo < 0.5M * 60000
                && DeveExecutarComMeioMinuto(_definicaoDeServico))
            {
                throw new Exception($"O tempo mínimo para execução do serviço de importador webhook é de {0.5M} minutos (30 segundos)");
            }

            // All other services except the monitor and the price-index importer need at least
            // 60000 ms, so 45000 ms for the document importer throws.
            if (intervalo < 60000
                && _definicaoDeServico.NomeDoServico != ContractOneServiceMonitor.DefinicaoDeServico.NomeDoServico
                && _definicaoDeServico.NomeDoServico != ContractOneImportadorIndiceDePrecosFinanceiro.DefinicaoDeServico.NomeDoServico
                && !DeveExecutarComMeioMinuto(_definicaoDeServico))
            {
                throw new Exception($"O tempo mínimo para execução de Serviços é de {1} minuto");
            }

            // The monitor and the price-index importer have no case, so their value is checked but
            // never stored.
            switch (_definicaoDeServico.NomeDoServico)
            {
                case "ContractOneImporterDocumentService":
                    ServiceConfig.Interval = intervalo;
                    break;
                case "ContractOneImporterContractService":
                    ServiceConfig.IntervalImporterContract = intervalo;
                    break;
                case "ContractOneSendEmailService":
                    ServiceConfig.IntervalEmail = intervalo;
                    break;
                case "ContractOneAutomaticBillingService":
                    ServiceConfig.IntervalAutomaticBilling = intervalo;
                    break;
                case "ContractOneSignProviderApproval":
                    ServiceConfig.IntervalSignProviderApproval = intervalo;
                    break;
                case "ContractOneImportWebHookService":
                    ServiceConfig.IntervalImportWebHook = intervalo;
                    break;
            }
        }

        private void iniciarButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Checking and saving come before the confirmation, so a valid interval is saved
                // even if the user then declines.
                SetTempoExecucaoServico();
                ServiceConfig.Save();
                if (!_administracaoDosServicos.ConfirmQuertion(
                        "Deseja iniciar o serviço [" + _definicaoDeServico.NomeDeExibicao + "]?")) return;
                ProcessoDoServico.Iniciar(_definicaoDeServico.NomeDoServico, false);
            }
            catch (Exception ex)
            {
                _administracaoDosServicos.ShowMessageError(ex, false);
            }
        }

        private void pararButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Stopping does not touch the interval.
                if (!_administracaoDosServicos.ConfirmQuertion(
                        "Deseja parar o serviço [" + _definicaoDeServico.NomeDeExibicao + "]?")) return;
                ProcessoDoServico.Parar(_definicaoDeServico.NomeDoServico, true);
            }
            catch (Exception ex)
            {
                _administracaoDosServicos.ShowMessageError(ex, false);
            }
        }

        private void reiniciarButton_Click(object sender, EventArgs e)
        {
            try
            {
                SetTempoExecucaoServico();
                ServiceConfig.Save();
                if (!_administracaoDosServicos.ConfirmQuertion(
                        "Deseja reiniciar o serviço [" + _definicaoDeServico.NomeDeExibicao + "]?")) return;
                ProcessoDoServico.Reiniciar(_definicaoDeServico.NomeDoServico, true);
            }
            catch (Exception ex)
            {
                _administracaoDosServicos.ShowMessageError(ex, false);
            }
        }

        private void nomeDoArquivoDeLogStatis_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                nomeDoArquivoDeLogStatis.ForeColor = Color.Black;
            }
            catch (Exception ex)
            {
                _administracaoDosServicos.ShowMessageError(ex, false);
            }
        }
        public void ExploreFile(string filePath)
        {
            // The /select switch opens the folder with the file highlighted; the path is quoted so
            // spaces in it survive.
            Process.Start("explorer.exe", "/select,\"" + filePath + "\"");
        }
        private void nomeDoArquivoDeLogStatis_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                nomeDoArquivoDeLogStatis.ForeColor = Color.Blue;
            }
            catch (Exception ex)
            {
                _administracaoDosServicos.ShowMessageError(ex, false);
            }
        }

        private void nomeDoArquivoDeLogStatis_Click(object sender, EventArgs e)
        {
            try
            {
                // The path is rebuilt for the current moment rather than taken from the label
                // text.
                var somenteONomeDoArquivo = SomenteONomeDoArquivo();
                var nomeCompleto = ObterNomeCompletoDoArquivo(somenteONomeDoArquivo);
                if (!File.Exists(nomeCompleto))
                    throw new Exception("O arquivo de log [" + nomeCompleto + "] não foi criado pelo serviço. Tente novamente mais tarde ou depois de iniciar o serviço");
                ExploreFile(nomeCompleto);

            }
            catch (Exception ex)
            {
                _administracaoDosServicos.ShowMessageError(ex, false);
            }
        }
        /// <summary>
        /// Colors every ordinal match of word, plus the startIndex offset (every caller passes 0).
        /// Each search starts one character after the last match, so overlapping matches are also
        /// found.
        /// </summary>
        private void SetColorsFor(string word, Color color, int startIndex)
        {
            if (!logDosArquivos.Text.Contains(word)) return;
            int starIndex = -1;
            var selectionStarAtual = logDosArquivos.SelectionStart;
            while ((starIndex = logDosArquivos.Text.IndexOf(word, starIndex + 1, StringComparison.Ordinal)) != -1)
            {
                logDosArquivos.Select(starIndex + startIndex, word.Length);
                logDosArquivos.SelectionColor = color;
                // After each match the caret returns to where it was, with no selection, and the
                // color for new typing goes back to black.
                logDosArquivos.Select(selectionStarAtual, 0);
                logDosArquivos.SelectionColor = Color.Black;
            }
        }
        private bool IsValidNumber(string input)
        {
            // Try to parse the input as an integer or a decimal
            return int.TryParse(input, out _) || decimal.TryParse(input, out _);
        }
        private bool DeveExecutarComMeioMinuto(DefinicaoDeServico definicaoDeServico)
        {
            // The webhook importer and the contract importer are the two services allowed a
            // 30-second minimum.
            return (definicaoDeServico.NomeDoServico == ContractOne.Services.Servicos.ContractOneImportWebHook.ServiceDefinition.NomeDoServico
                || definicaoDeServico.NomeDoServico == ContractOne.Services.Servicos.ContractOneImporterContract.DefinicaoDeServico.NomeDoServico);
        }
    }
}
