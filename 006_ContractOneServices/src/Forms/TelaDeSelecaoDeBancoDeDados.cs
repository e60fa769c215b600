/*
 * Shows a checklist of company database names, all checked at first. The user can add names by
 * typing one and clicking Incluir or pressing Enter. On Ok, EmpresasSelecionadas is rewritten with
 * the checked names in list order. That property holds the list the caller passed, so the caller's
 * own list is cleared and refilled, and only Ok changes it.
 */
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Obberel.UI;

namespace ContractOne.Services.Forms
{
    public partial class TelaDeSelecaoDeBancoDeDados : Obberel.UI.Form
    {
        public TelaDeSelecaoDeBancoDeDados(List<string> empresasSelecionadas)
        {
            InitializeComponent();
            EmpresasSelecionadas = empresasSelecionadas;
            PreencherListaDeEmpresas();
        }

        private void PreencherListaDeEmpresas()
        {
            bancoDeDadosCheckList.Items.Clear();
            foreach (var empresa in EmpresasSelecionadas)
            {
                var item = new DevExpress.XtraEditors.Controls.CheckedListBoxItem
                {
                    Value = empresa,
                    Description = empresa,
                    CheckState = System.Windows.Forms.CheckState.Checked,
                };
                bancoDeDadosCheckList.Items.Add(item);
            }
        }

        public List<String> EmpresasSelecionadas { get; internal set; }

        private void addButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Whitespace-only input is ignored. Names are not checked for duplicates, and the
                // text box keeps its text, so adding the same name twice gives two entries and Ok
                // then returns it twice.
                if (!string.IsNullOrWhiteSpace(companyDbEdit.Text))
                {
                    bancoDeDadosCheckList.Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem
                    {
                        Value = companyDbEdit.Text,
                        Description = companyDbEdit.Text,
                        CheckState = System.Windows.Forms.CheckState.Checked,
                    });
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ConfirmAndClose();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The list is emptied first, so unchecked names are dropped, including ones the
                // caller passed in. The button's DialogResult is OK from the designer, so the
                // caller sees OK after Close.
                EmpresasSelecionadas.Clear();

                foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in bancoDeDadosCheckList.CheckedItems)
                {
                    EmpresasSelecionadas.Add(item.Value.ToString()!);
                }

                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void companyDbEdit_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter reuses the Incluir handler.
                if (e.KeyCode == Keys.Enter)
                {
                    addButton_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
    }
}
