/*
 * Shows the progress of a BackgroundWorker. The constructor hooks the worker's progress and
 * completion events. Each progress report updates the text, the count and the bar from its tuple
 * state. Completion closes the form, and the cancel button requests cancellation after the user
 * confirms.
 */
using ContractOne.Common.Localizations;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ContractOne.UI.ProgressBars {
    public partial class FormProgressBar : Obberel.UI.Form {
        private readonly BackgroundWorker _worker;

        public FormProgressBar(BackgroundWorker worker, Int32 quanityOfSteps) {
            InitializeComponent();
            // This starting maximum holds only until the first report, whose tuple replaces it.
            progressBar1.Properties.Maximum = quanityOfSteps;
            
            _worker = worker;
            _worker.ProgressChanged += ProgressChanged;
            _worker.RunWorkerCompleted += WorkerCompleted;
        }

        private void WorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            try {
                Close();
            } catch (Exception exception) {
                ShowMessageError(exception);
            }
        }

        private void ProgressChanged(object sender, ProgressChangedEventArgs e) {
            try {
                var cancel = sender is BackgroundWorker backgroundWorker && backgroundWorker.CancellationPending;
                // The fallback passes the bar's current maximum, so a report without a tuple keeps
                // the bar's scale.
                var setStates = e.UserState.GetUserStatOrDefault(progressBar1.Properties.Maximum);

                progressStaticText.Text = cancel ? "Aguarde... cancelando...".i18n() : setStates.Item2;
                // The count is built from the maximum carried in the user state.
                totalStatic.Text = ($"{e.ProgressPercentage}/{setStates.Item1}");
                progressBar1.Properties.Maximum = setStates.Item1;
                progressBar1.Position = e.ProgressPercentage;
            } catch (Exception exception) {
                ShowMessageError(exception);
            }
        }

        private void CancelarButtonClick(object sender, EventArgs e) {
            try {
                if (MessageBox("Deseja cancelar o progresso ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                _worker.CancelAsync();
                // Re-reporting the current position raises ProgressChanged straight away. It then
                // sees CancellationPending set, so the cancelling text appears without waiting for
                // the worker's next report.
                _worker.StepProgress(progressBar1.Position, progressBar1.Properties.Maximum, string.Empty);
            } catch (Exception exception) {
                ShowMessageError(exception);
            }
        }
    }
}
