/*
 * Administration window for the services in Program.ListaDeServicos. It loads the connection
 * settings from ServiceConfig into the editors, writes them back and tests them, and starts, stops
 * or restarts the services through ProcessoDoServico. The constructor builds one status line and
 * one log tab per service, keyed by service name in _controlesDosServicos, and then starts the
 * background refresh loops. Those refreshes run on worker threads as well as the UI thread, so
 * text, enabled-state and colour changes go through Invoke. The monitor service's status alone
 * decides which Start, Stop and Restart buttons are enabled and what the bottom status label
 * shows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using ContractOne.Services.Configuration;
using ContractOne.Services.Log;
using ContractOne.Services.Properties;
using ContractOne.Services.Servicos;
using DevExpress.Utils;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.Services.Forms
{
    public partial class TelaDeAdministracaoDosServicos : Obberel.UI.Form
    {
        #region Variaveis

        private readonly ILog _log = LogFactory.GetLog<TelaDeAdministracaoDosServicos>();
        /// <summary>
        /// The monitor service's definition. Its status drives the three action buttons and
        /// statusDoServicoStatic, and reiniciarButton_Click treats it apart from the other
        /// services.
        /// </summary>
        private readonly DefinicaoDeServico _ixreNiaMonitorService = ContractOneServiceMonitor.DefinicaoDeServico;
        /// <summary>
        /// Status label per service, keyed by NomeDoServico. It is filled once in
        /// PreencherControlesDosServicos and read by AtualizarStatusDoServico.
        /// </summary>
        private readonly Dictionary<string, Obberel.UI.StaticText> _controlesDosServicos = new Dictionary<string, Obberel.UI.StaticText>();
        /// <summary>
        /// Cancelled on FormClosed. It ends only the status loop; the memory loop does not check
        /// it.
        /// </summary>
        private readonly CancellationTokenSource _cancelamentoDoStatus = new CancellationTokenSource();
        #endregion

        public TelaDeAdministracaoDosServicos()
        {
            // Order matters here. The designer controls must exist before the combo is filled and
            // before status lines are stacked under labelDoStatusDoServicos. The close handler is
            // attached before the loops start, so a window closed early still stops the status
            // loop.
            InitializeComponent();
            SetShowInTaskBar(true);
            PrepararControles();
            PreencherControlesDosServicos();
            FormClosed += (sender, e) => _cancelamentoDoStatus.Cancel();
            IniciarLoopInfitoParaStatusDosServicos();
            AtualizarBotoesDeIniciar();
        }

        /// <summary>
        /// Sealed so no subclass can change it. Its value is passed to
        /// Program.SetSetupConnectionAndConncted.
        /// </summary>
        public sealed override string Text { get => base.Text; set => base.Text = value; }

        private void PrepararControles()
        {
            // A failure while loading the configuration shows an error box, and the constructor
            // then goes on with whatever fields were already filled.
            try
            {
                //Preenche os Combos Box com os valores possíveis
                bancoDeDadosCombo.ShowTextCombo = Obberel.UI.eShowTextCombo.Both;
                // The combo stores each database type as its integer code. Select and IsHana
                // compare against the same To<int>() conversion.
                bancoDeDadosCombo.ValidValues.Add(DbServerType.dst_HANADB.To<int>(), "HANA");
                bancoDeDadosCombo.ValidValues.Add(DbServerType.dst_MSSQL2019.To<int>(), "MS SQL Server");

                bancoDeDadosCombo.Select(ServiceConfig.ServerType.To<int>());
                servidorEdit.Text = ServiceConfig.ServerName;
                instanciaEdit.Text = ServiceConfig.InstanceName;
                usuarioEdit.Text = ServiceConfig.DBUser;
                // The stored password is run through ServiceConfig.Decrypt before it is shown in
                // the masked editor.
                senhaEdit.Text = ServiceConfig.Decrypt(ServiceConfig.DBPassword);
                isCccBox.Checked = ServiceConfig.IsCcc;
            }
            catch (Exception e)
            {
                ShowMessageError(e);
            }
        }

        private void TelaDeAdministracaoDosServicos_Load(object sender, EventArgs e)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        public void IniciarLoopInfitoParaStatusDosServicos()
        {
            // The memory task loops forever; the status task stops once the window closes. A refresh
            // already under way may still meet a disposed control, which is why SetText and
            // SetEnabled catch ObjectDisposedException.
            Task.Factory.StartNew(AtualizarStatusDoServicoLoop);
            Task.Factory.StartNew(AtualizarMemoriaDoServicos);
        }

        private static void AtualizarMemoriaDoServicos()
        {
            while (true)
            {
                // Runs once a second for the life of the process, independent of any window.
                ProcessoDoServico.AtualizarMoemoria();
                Thread.Sleep(1000);
            }
        }

        private void AtualizarStatusDoServicoLoop()
        {
            // Every 500 ms each service's label, and the monitor's buttons, are refreshed.
            // Cancellation is checked only between full passes, so one pass can still run after
            // the form closes.
            while (!_cancelamentoDoStatus.IsCancellationRequested)
            {
                foreach (var servico in Program.ListaDeServicos)
                {
                    AtualizarStatusDoServico(servico);
                }

                Thread.Sleep(500);
            }
        }

        private void testarButton_Click(object sender, EventArgs e)
        {
            try
            {
                PreencherConfiguracaoETestar();
                MessageBox("O Teste de Conexão foi realizado com sucesso !");
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Copies the editors into ServiceConfig before the connection call. If that call throws,
        /// the new values remain in ServiceConfig anyway, and the callers skip their success
        /// message and, in the save case, ServiceConfig.Save.
        /// </summary>
        private void PreencherConfiguracaoETestar()
        {
            ServiceConfig.ServerName = servidorEdit.Text;
            // HANA uses no instance name, so any text left in the hidden instance editor is
            // dropped.
            ServiceConfig.InstanceName = IsHana() ? string.Empty : instanciaEdit.Text;
            ServiceConfig.DBUser = usuarioEdit.Text;
            ServiceConfig.DBPassword = senhaEdit.Text;
            ServiceConfig.IsCcc = isCccBox.Checked;

            Program.SetSetupConnectionAndConncted(Text, true);
        }

        private bool IsHana()
        {
            // True only when the selected code equals the HANA code. With the codes added in
            // PrepararControles, the MS SQL Server entry gives false.
            return bancoDeDadosCombo.Selected.Value.To<int>() == DbServerType.dst_HANADB.To<int>();
        }

        private void testarESalvarButton_Click(object sender, EventArgs e)
        {
            try
            {
                PreencherConfiguracaoETestar();
                ServiceConfig.Save();
                MessageBox("O Teste de Conexão foi realizado com sucesso e os dados foram salvos !");
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void bancoDeDadosCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The instance label and editor are shown only for non-HANA servers, matching the
                // empty InstanceName written in PreencherConfiguracaoETestar.
                instanciaStatic.Visible = instanciaEdit.Visible = !IsHana();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void PreencherControlesDosServicos()
        {
            // Each new line is placed directly under the previous control. For example, with
            // labelDoStatusDoServicos at Top 156 and Height 20, the first service line gets Top
            // 176 and Left 12 + 5 = 17, and the next line starts at 176 plus that line's height.
            Control control = labelDoStatusDoServicos;
            var graphics = CreateGraphics();
            var margin = control.Left + 5;

            foreach (var servico in Program.ListaDeServicos)
            {
                var linha = new Obberel.UI.StaticText();
                var top = control.Top + control.Height;
                linha.Top = top;
                linha.Left = margin;
                linha.Width = 400;
                linha.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                paginaDoMonitorDeServicos.Controls.Add(linha);

                control = linha;

                // Dictionary.Add throws ArgumentException if two services share a NomeDoServico.
                _controlesDosServicos.Add(servico.NomeDoServico, linha);

                var logName = ExtrairONomeEntreColchetes(servico.NomeDeExibicao);
                // The tab header width is the measured pixel width of the bracketed name in the
                // tab control's font.
                var sizeF = graphics.MeasureString(logName, paginasDeAdminTabControl.Font);
                var paginaDeLogDoServico = new DevExpress.XtraTab.XtraTabPage
                {
                    Text = logName,
                    PageVisible = true,
                    TabPageWidth = sizeF.Width.To<int>(),
                };
                // Each tab holds a log viewer bound to this form and to its service.
                paginaDeLogDoServico.Controls.Add(new LeituraDeLogUserControl(this, servico)
                {
                    Dock = DockStyle.Fill
                });

                paginasDeAdminTabControl.TabPages.Add(paginaDeLogDoServico);

                // Gives each line its first text and colour before the background status loop
                // starts.
                AtualizarStatusDoServico(servico);
            }

            graphics.Dispose();
        }

        /// <summary>
        /// Returns the text between the first "[" and the first "]". For "Foo [Bar] x", i = 4 and j
        /// = 8, so Substring(5, 3) gives "Bar". If no "]" is present, j is -1, the length is
        /// negative and Substring throws ArgumentOutOfRangeException.
        /// </summary>
        private string ExtrairONomeEntreColchetes(string servicoNomeDeExibicao)
        {
            var i = servicoNomeDeExibicao.IndexOf("[", StringComparison.Ordinal);
            var j = servicoNomeDeExibicao.IndexOf("]", StringComparison.Ordinal);
            var logName = servicoNomeDeExibicao.Substring(i + 1, j - i - 1);
            return logName;
        }

        private delegate void SetTextCallback(Obberel.UI.StaticText staticText, string text);

        private void SetText(Obberel.UI.StaticText staticText, string text)
        {
            try
            {
                // When called from a worker thread, it re-invokes itself on the UI thread through
                // the form's Invoke, which blocks until the text is set.
                if (staticText.InvokeRequired)
                {
                    var d = new SetTextCallback(SetText);
                    Invoke(d, staticText, text);
                }
                else
                {
                    staticText.Text = text;
                }
            }
            catch (ObjectDisposedException e)
            {
                // A disposed control means the window is closing during a refresh; the exception
                // is logged and ignored.
                _log.Fatal(e.Message, e);
            }
        }

        private delegate void SetButtonEnabledCallback(Obberel.UI.Button button, bool enabled);

        private void SetEnabled(Obberel.UI.Button button, bool enabled)
        {
            try
            {
                // Same marshalling pattern as SetText, for the Enabled property.
                if (button.InvokeRequired)
                {
                    var d = new SetButtonEnabledCallback(SetEnabled);
                    Invoke(d, button, enabled);
                }
                else
                {
                    button.Enabled = enabled;
                }
            }
            catch (ObjectDisposedException e)
            {
                _log.Error(e.Message, e);
            }
        }

        private void AtualizarStatusDoServico(DefinicaoDeServico servico)
        {
            // Services without a status line are skipped here but still pump messages below.
            if (_controlesDosServicos.TryGetValue(servico.NomeDoServico, out var nomeDoServico))
            {
                AtribuirOTextoDoLabel(servico, nomeDoServico);
            }

            // Only the monitor service's refresh updates the action buttons and bottom label.
            if (servico.NomeDoServico == _ixreNiaMonitorService.NomeDoServico)
            {
                AtualizarBotoesDeIniciar();
            }

            // Pumps pending window messages, so the labels repaint while the start, stop and
            // restart loops run on the UI thread.
            Application.DoEvents();
        }

        public void AtribuirOTextoDoLabel(DefinicaoDeServico servico, Obberel.UI.StaticText nomeDoServico)
        {
            var texto = ProcessoDoServico.ObterTextoCompletoDoServico(servico);

            SetText(nomeDoServico, texto);

            // The status is read again after the text is built, so the colour and text come from
            // two separate queries.
            AtribuirCorAoLabel(nomeDoServico, ObterStatusDoServico(servico.NomeDoServico));
        }

        private string ObterNomeDoStatusDoServico(string servicoNomeDoServico)
        {
            return ProcessoDoServico.ObterNomeDoStatusDoServico(servicoNomeDoServico);
        }

        private ServiceControllerStatus ObterStatusDoServico(string servicoNomeDoServico)
        {
            return ProcessoDoServico.ObterStatusDoServico(servicoNomeDoServico);
        }

        private void iniciarButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens if the user declines. On confirmation, the configuration is
                // saved first, then each service is started in list order and its line refreshed.
                if (!this.ConfirmQuertion("Deseja iniciar todos os serviços do ContractPlus?")) return;

                var graphics = CreateGraphics();
                ServiceConfig.Save();
                foreach (var servico in Program.ListaDeServicos)
                {
                    var logName = ExtrairONomeEntreColchetes(servico.NomeDeExibicao);
                    var sizeF = graphics.MeasureString(logName, paginasDeAdminTabControl.Font);
                    var paginaDeLogDoServico = new DevExpress.XtraTab.XtraTabPage
                    {
                        Text = logName,
                        PageVisible = true,
                        TabPageWidth = sizeF.Width.To<int>(),
                    };
                    paginaDeLogDoServico.Controls.Add(new LeituraDeLogUserControl(servico)
                    {
                        Dock = DockStyle.Fill
                    });

                    // Each service's line is refreshed right after its start request.
                    ProcessoDoServico.Iniciar(servico.NomeDoServico, false);
                    AtualizarStatusDoServico(servico);
                }

                graphics.Dispose();
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void pararButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.ConfirmQuertion("Deseja parar todos os serviços do ContractPlus?")) return;

                foreach (var servico in Program.ListaDeServicos)
                {
                    ProcessoDoServico.Parar(servico.NomeDoServico, false);
                    AtualizarStatusDoServico(servico);
                }
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void AtualizarBotoesDeIniciar()
        {
            HabilitarOuDesabilitarBotoes(iniciarButton, reiniciarButton, pararButton, _ixreNiaMonitorService);
            SetText(statusDoServicoStatic, ObterNomeDoStatusDoServico(_ixreNiaMonitorService.NomeDoServico));
            AtribuirCorAoLabel(statusDoServicoStatic, ObterStatusDoServico(_ixreNiaMonitorService.NomeDoServico));

            Application.DoEvents();
        }

        public void HabilitarOuDesabilitarBotoes(Obberel.UI.Button botaoDeInicia, Obberel.UI.Button botaoDeReiniciar, Obberel.UI.Button botaoDeParar, DefinicaoDeServico definicaoDeServico)
        {
            var statusDoServico = ObterStatusDoServico(definicaoDeServico.NomeDoServico);
            // Start is enabled only when the service is Stopped. Restart and Stop only when it is
            // Running. In any pending or paused state all three are disabled.
            SetEnabled(botaoDeInicia, statusDoServico == ServiceControllerStatus.Stopped);
            SetEnabled(botaoDeReiniciar, statusDoServico == ServiceControllerStatus.Running);
            SetEnabled(botaoDeParar, statusDoServico == ServiceControllerStatus.Running);
        }

        private void AtribuirCorAoLabel(Obberel.UI.StaticText staticText, ServiceControllerStatus statusDoServico)
        {
            // Running keeps ForestGreen. Start, pause and continue transitions and Paused give
            // Gold. Every other status, such as Stopped or StopPending, gives Red.
            var color = Color.ForestGreen;
            switch (statusDoServico)
            {
                case ServiceControllerStatus.StartPending:
                case ServiceControllerStatus.Paused:
                case ServiceControllerStatus.PausePending:
                case ServiceControllerStatus.ContinuePending:
                    color = Color.Gold;
                    break;

                case ServiceControllerStatus.Running:
                    break;

                default:
                    color = Color.Red;
                    break;
            }

            // Same UI-thread marshalling as SetText, but without the ObjectDisposedException
            // catch.
            if (staticText.InvokeRequired)
            {
                Invoke(new Action(() => staticText.ForeColor = color));
                return;
            }

            staticText.ForeColor = color;
        }

        private void reiniciarButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.ConfirmQuertion("Deseja reiniciar todos os serviços do ContractPlus?")) return;

                this.UseWaitCursor = true;
                // The monitor service is stopped and started with the flag set to true. The other
                // services are then started with false, and the monitor is skipped in the loop
                // below.
                ProcessoDoServico.Parar(_ixreNiaMonitorService.NomeDoServico, true);
                ProcessoDoServico.Iniciar(_ixreNiaMonitorService.NomeDoServico, true);

                foreach (var servico in Program.ListaDeServicos)
                {
                    var ehOServicoOIxreNiaMonitoringService = _ixreNiaMonitorService.NomeDoServico == servico.NomeDoServico;
                    if (ehOServicoOIxreNiaMonitoringService) continue;

                    ProcessoDoServico.Iniciar(servico.NomeDoServico, false);
                    AtualizarStatusDoServico(servico);
                    AtualizarBotoesDeIniciar();
                }
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
            finally
            {
                // Runs on success, on error and also after an early return when the user declines,
                // so the wait cursor is always cleared.
                this.UseWaitCursor = false;
                this.Cursor = this.DefaultCursor;
            }
        }

        private void UsuarioWinButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (var telaSelecaoUsuarioWindows = new TelaSelecaoUsuarioWindows
                {
                    StartPosition = FormStartPosition.CenterParent
                })
                {
                    // The dialog is modal and owned by this form. The confirmation appears only
                    // when it returns OK.
                    if (telaSelecaoUsuarioWindows.ShowDialog(this) == DialogResult.OK)
                    {
                        MessageBox("Usuário Windows atualizado com sucesso!");
                    }
                }
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void bancoDoSapButton_Click_1(object sender, EventArgs e)
        {
            try
            {
                // The configured SAP database list is loaded before the dialog opens and passed to
                // its constructor.
                var listaDeBancosDoSap = ServiceConfig.ObterListaDeBancosDeDadosConfigurados();

                using (var telaDeBancoDoSap = new TelaDeConfiguracaDeBancoDeDadosDoSapForm(listaDeBancosDoSap))
                {
                    if (telaDeBancoDoSap.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        private void isCccBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The SAP database button is visible only while the CCC box is checked.
                bancoDoSapButton.Visible = isCccBox.Checked;
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }
    }
}
