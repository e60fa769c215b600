/*
 * Runs database migrations through the runner passed to the constructor that takes one. The
 * execute button migrates everything up, sets DialogResult to OK and closes, so the closing
 * handler shows the success message. The cancel button closes with Cancel. The migrate-down button
 * runs all migrations down and stays open. Errors from each button handler are shown as an error
 * message instead of propagating.
 */
using ContractOne.DI.Migration.SBO;
using DevExpress.XtraEditors.Controls;
using FluentMigrator.Runner.Announcers;
using Obberel.Framework;
using ContractOne.Common.Extentions;
using Obberel.Framework.Exceptions;
using Obberel.UI;
using System;
using System.Windows.Forms;

namespace ContractOne.UI.Migration
{
    public partial class WizardMigrationForm : Obberel.UI.Form
    {
        /// <summary>
        /// Set only by the constructor that takes a runner; the button handlers call it.
        /// </summary>
        private readonly MigrationRunnerSbo _ecfMigrationRunner;

        public WizardMigrationForm()
        {
            InitializeComponent();
            // The memo, progress bar and counter stay hidden until the progress method shows them.
            SetVisibleProgress(false);
            FormClosing += WizardMigrationForm_FormClosing;
        }

        public WizardMigrationForm(MigrationRunnerSbo ecfMigrationRunner) : base()
        {
            _ecfMigrationRunner = ecfMigrationRunner;
            InitializeComponent();
            SetVisibleProgress(false);
            FormClosing += WizardMigrationForm_FormClosing;
        }

        /// <summary>
        /// This runs on every close; only a close after the migrations were executed (DialogResult
        /// OK) tells of the update, and a cancel or a close of the window keeps its result.
        /// </summary>
        private void WizardMigrationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            this.ShowSucessfullMessage("Banco de Dados Atualizado");
            DialogResult = DialogResult.OK;
        }
        
        private void SetVisibleProgress(bool visibled)
        {
            progressMemo.Visible = visibled;
            migrationProgressBar.Visible = visibled;
            quantityInfoStatic.Visible = visibled;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void executeButton_Click(object sender, EventArgs e)
        {
            try
            {
                var textWriterAnnouncer = new TextWriterAnnouncer(s => progressMemo.Text += s);

                _ecfMigrationRunner.MigrateUpAll();

                // The closing handler tells of the update.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void RunnProgresss(RunnerProgress info)
        {
            // Shows the step count, for example "3 / 12".
            quantityInfoStatic.Text = "{0} / {1}".Fmt(info.Current, info.Total);
            progressMemo.Text = info.Description;
            
            // With a zero total the bar keeps its position, so there is no division by zero.
            if (info.Total != 0)
            {
                // Whole-number percentage: Current 3 and Total 12 give 300 / 12 = 25.
                var progress = (info.Current * 100) / info.Total;
                migrationProgressBar.Position = progress.To<Int32>();
            }

            SetVisibleProgress(true);
            // Processes pending window messages so the updated controls repaint while the UI
            // thread is busy.
            System.Windows.Forms.Application.DoEvents();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {

                // Migrates everything down without closing the form or changing DialogResult.
                _ecfMigrationRunner.MigrateDownAll();
                this.ShowSucessfullMessage("Todas as migrações foram executadas para baixo");

            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
    }
}
