/*
 * Lists the alternative contract numbering records in a grid and lets the user add, edit and
 * remove them. The constructor checks the general settings permission, then builds the controls,
 * formats the columns, loads the rows and applies translated texts, in that order. Add and Edit
 * open a separate AlternativeNumberForm without blocking and subscribe to its FormClosed event, so
 * the grid reloads only after that form closes with OK. Remove asks for confirmation and reloads
 * the grid itself. Every button handler catches exceptions and shows them as an error message.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.AlternativeNumbers;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System.Collections.Generic;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;

namespace ContractOne.UI.Settings.AlternativeNumbers
{
    public partial class AlternativeNumbersForm : Obberel.UI.Form, IFormLanguage
    {
        public AlternativeNumbersForm()
        {
            // Permissão
            Permission.HasPermission(Security.SettingGeneral, PermissionType.Allow, true);
            InitializeComponent();
            FormatGrid();
            FillGrid();
            SetAllText();
        }

        #region Informação __________________________________________________________________________________________
       
        /// <summary>
        /// Builds the columns from the fields of AlternativeNumberContract and turns the contract
        /// type column into a lookup that matches ContractType by ID and shows its Description. The
        /// Id and TypeDocumentId columns are then hidden, so they stay in the bound data but are
        /// not displayed.
        /// </summary>
        private void FormatGrid()
        {
            DBContractOne dbCtOne = new DBContractOne();
            TableAdapterFieldCollection grdHeader = new AlternativeNumberContract().Collumns;

            var contractTypeParam = GridViewExtensionAdapter.CreateFormatGridParam<ContractType>(
                dbCtOne,
                AlternativeNumberContract.FieldsName.ContractType,
                TableAdapterDomain<ContractTypeEnum>.FieldsName.ID,
                new[] { TableAdapterDomain<ContractTypeEnum>.FieldsName.Description }
            );

            viewAlternativeNumbers.FormatGrid(grdHeader, new[] { contractTypeParam });

            viewAlternativeNumbers.Columns[AlternativeNumberContract.FieldsName.Id].Visible = false;
            viewAlternativeNumbers.Columns[AlternativeNumberContract.FieldsName.TypeDocumentId].Visible = false;
        }

        /// <summary>
        /// Reads every record again and replaces the data source, so each refresh after add, edit
        /// or remove shows the stored state rather than the old list.
        /// </summary>
        private void FillGrid()
        {
            List<AlternativeNumberContract> itens = DBContractOne.GetAll<AlternativeNumberContract>();
            grdAlternativeNumbers.DataSource = itens;
        }
        #endregion

        #region Remover ______________________________________________________________________________________________

        /// <summary>
        /// With no row selected, only a short status bar message is shown. Otherwise the record is
        /// removed after a Yes in the confirmation box, and the grid is reloaded.
        /// </summary>
        private void RemoveAlternativeNumberContract()
        {
            AlternativeNumberContract item = viewAlternativeNumbers.GetSelected<AlternativeNumberContract>();

            if (item == null)
            {
                SetTextOnStatusBar(ContractOne.Common.Localizations.LanguageExtension.i18n("Nenhuma linha selecionada"), BoMessageTime.Short);
                return;
            }

            var message = ContractOne.Common.Localizations.LanguageExtension.i18n("Deseja realmente remover a numeração de contratos para atualizar o número alternativo? Esse é um processo irreversível!");

            if (!UserConfirm(message)) return;

            item.Remove();
            FillGrid();
        }
        #endregion

        #region Abrir formulário no modo Adicionar   ______________________________________________________________________

        private void ShowAddAlternativeNumberForm()
        {
            // The record object is created here and handed to the child form, which opens in add
            // mode.
            AlternativeNumberContract item = DBContractOne.CreateObject<AlternativeNumberContract>();

            var form = new AlternativeNumberForm(BoFormMode.fm_ADD_MODE, item);
            // Show is not modal, so this method returns at once, and the list learns the outcome
            // only through the FormClosed handler.
            form.Show();
            form.FormClosed += AlternativeNumberForm_FormClosed;
        }

        #endregion

        #region Abrir formulário no modo Editar  _______________________________________________________________________

        private void ShowEditAlternativeNumberForm()
        {
            AlternativeNumberContract item = viewAlternativeNumbers.GetSelected<AlternativeNumberContract>();

            if (item == null)
            {
                SetTextOnStatusBar(ContractOne.Common.Localizations.LanguageExtension.i18n("Nenhuma linha selecionada"), BoMessageTime.Short);
                return;
            }

            // The selected record object itself is passed in edit mode. The grid is reloaded from
            // storage only if the form closes with OK.
            var form = new AlternativeNumberForm(BoFormMode.fm_EDIT_MODE, item);
            form.Show();
            form.FormClosed += AlternativeNumberForm_FormClosed;
        }
        #endregion

        #region Eventos ______________________________________________________________________________________________
        private void AlternativeNumberForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                var form = sender as AlternativeNumberForm;
                // Reloads only when the sender is an AlternativeNumberForm closed with
                // DialogResult.OK and this list is not disposed. A cancelled child form, or a list
                // closed in the meantime, leaves the grid untouched.
                if (form == null || form.DialogResult != System.Windows.Forms.DialogResult.OK || IsDisposed) return;
                FillGrid();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Any answer other than Yes returns false.
        /// </summary>
        private bool UserConfirm(string msg)
        {
            var resultado = MessageBox(msg, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
            return (resultado == System.Windows.Forms.DialogResult.Yes);
        }
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                ShowAddAlternativeNumberForm();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                ShowEditAlternativeNumberForm();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                Close();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            try
            {
                RemoveAlternativeNumberContract();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Applies translated texts to the form title, the four buttons and the grid group panel.
        /// It is public through IFormLanguage, so it can be called again to re-apply the texts.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            this.btnEdit.SetText();
            this.btnRemove.SetText();
            this.viewAlternativeNumbers.SetGroupPanelText();
            this.cmdOk.SetText();
            this.btnAdd.SetText();
        }
    }
}
