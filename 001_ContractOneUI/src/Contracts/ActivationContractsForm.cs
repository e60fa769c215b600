/*
 * Lists approved contracts in a checkbox multi-select grid and lets the user activate the checked
 * rows from a button or the grid's context menu. The constructor sets up services, the wait-form
 * manager, grid formatting, data, menu and texts in that order. Activation asks for confirmation,
 * opens a progress wait form, reloads each selected contract by key and calls Active on it, then
 * refills the grid, closes the wait form and records the highest selected Id in MaxId. Any
 * exception thrown during activation is caught by the click handler, which closes the wait form
 * and shows the error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.UI.Properties;
using DevExpress.DataAccess.UI.Native;
using DevExpress.XtraSplashScreen;
using Obberel.Framework;

namespace ContractOne.UI.Contracts
{
    public partial class ActivationContractsForm : Obberel.UI.Form, IFormLanguage
    {
        private DimensionService _dimensionService;
        private CenterConstHelper _centerConstHelper;

        public int MaxId { get; private set; }

        public ActivationContractsForm()
        {
            InitializeComponent();
            _dimensionService = new DimensionService();
            _centerConstHelper = new CenterConstHelper(_dimensionService);
            // Replaces the designer's manager with one bound to this form that uses
            // ProgressWaitForm and waits 500 ms before closing.
            splashScreenManager1 = new SplashScreenManager(this, typeof(ProgressWaitForm), true, true) { ClosingDelay = 500 };
            // Formatting runs before FillGridContract, so the view is configured before the data
            // source is set.
            FormatContract();
            FillGridContract();
            CreateContextMenu();
            SetAllText();
        }

        private void CreateContextMenu()
        {
            grdContract.ContextMenuStrip = new ContextMenuStrip();
            // Reuses the button handler, so activating from the menu gets the same confirmation
            // and error handling.
            var activateItem = new ToolStripMenuItem(LanguageExtension.i18n("Ativar Contratos"), Resources._1406312057_Circle_Green, btnActivate_Click);
            var refreshItem = new ToolStripMenuItem(LanguageExtension.i18n("Recarregar"), Resources.Refresh_icon, RefreshGrid);
            grdContract.ContextMenuStrip.Items.Add(activateItem);
            grdContract.ContextMenuStrip.Items.Add(refreshItem);
        }

        private void FormatContract()
        {
            var db = new DBContractOne();
            GridViewFormatHelper.FormatContract(viewContract, db, _centerConstHelper, false);
        }

        private void FillGridContract()
        {
            // Only approved contracts (the ones Active accepts) are listed, newest Id first.
            var contracts = DBContractOne.GetAll<Contract>(new[]
                {
                    new KeyValuePair<string, object>(Contract.FieldsName.ContractStatusId, ContractStatusEnum.Approved)
                })
                .OrderByDescending(c => c.Id);
            grdContract.DataSource = contracts;
        }

        private void ActiveContracts()
        {
            // Selection comes from the checkbox column; an empty selection only shows a status-bar
            // error and leaves MaxId unchanged.
            List<Contract> selected = GetSelectedsHelper.GetSelectedList<Contract>(viewContract);
            if (selected.IsEmpty())
            {
                SetTextOnStatusBar(LanguageExtension.i18n("Nenhuma linha selecionada"), Obberel.UI.BoMessageTime.bmt_Short, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
            else
            {
                string question = LanguageExtension.i18n("Deseja realmente ativar os contratos selecionados?");
                if (MessageBox(question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                OnStartProcessDoc(LanguageExtension.i18n("Ativação de contratos"));
                foreach (Contract item in selected)
                {
                    // Each contract is fetched again by Id rather than using the grid row object,
                    // so Active works on the stored record.
                    Contract contract = DBContractOne.GetByKey<Contract>(item.Id);
                    contract.Active();
                    OnProcessDoc(CalcPercentageProcess(selected, item));
                }
                // The grid is refilled once, after all selected contracts have been processed.
                FillGridContract();
                OnEndProcessDoc();
                // Set only after every contract succeeded; if any Active call throws, MaxId keeps
                // its previous value.
                MaxId = selected.Max(c => c.Id);
            }
        }

        /// <summary>
        /// Position is the 1-based index of the first equal item, and integer division truncates:
        /// for 3 items the second gives 2 * 100 / 3 = 66 and the third gives 100. The list is
        /// copied on every call.
        /// </summary>
        public int CalcPercentageProcess<TT>(IEnumerable<TT> lisToBillings, TT currentDoc)
        {
            List<TT> list = lisToBillings.ToList();
            int position = list.IndexOf(currentDoc) + 1;
            int percent = position * 100 / list.Count;
            return percent;
        }

        private void OnProcessDoc(int percent)
        {
            // The percentage is shown as plain text in the wait form's description.
            splashScreenManager1.SetWaitFormDescription(percent.To<string>());
        }

        private void OnStartProcessDoc(string description)
        {
            // The visibility check keeps a second call from opening another wait form.
            if (!splashScreenManager1.IsSplashFormVisible)
            {
                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption(description);
                splashScreenManager1.SendCommand(WaitFormCommand.ShowCancelButton, true);
            }
        }

        private void OnEndProcessDoc()
        {
            if (splashScreenManager1.IsSplashFormVisible)
                splashScreenManager1.CloseWaitForm();
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            try
            {
                ActiveContracts();
            }
            catch (Exception ex)
            {
                // ActiveContracts closes the wait form only on success, so it is closed here when
                // an exception interrupts the loop.
                splashScreenManager1.CloseWaitForm();
                ShowMessageError(ex, false);
            }
        }

        private void RefreshGrid(object sender, EventArgs eventArgs)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                FillGridContract();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                // The finally block restores the cursor whether or not the reload failed.
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting DialogResult before Close lets the caller of ShowDialog see OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(btnActivate);
            LanguageExtensionUI.SetText(btnOk);
        }
    }
}
