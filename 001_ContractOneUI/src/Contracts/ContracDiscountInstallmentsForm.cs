/*
 * Collects an installment count, a per-installment value, a start date, a description and a
 * discount group. On OK it has ContractDiscountInstallment.GetInstallments build discount lines,
 * and the caller reads them from DiscountInstallments after an OK result. The constructor checks
 * update permission before any control is created, then enables the editors the designer leaves
 * disabled and fills the group combo.
 */
using ContractOne.DI.Contracts;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraEditors;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts
{
    public partial class ContracDiscountInstallmentsForm : Obberel.UI.Form, IFormLanguage
    {
        public ContracDiscountInstallmentsForm(DateTime? contractDateConclusion)
        {
            Permission.HasPermission(Security.Contract, PermissionType.Update, true);
            InitializeComponent();
            InitializeForm();
            SetAllText();
            // Default start date is one month ahead, so opening the dialog on 15 January shows 15
            // February.
            txtDueDate.EditValue = DateTime.Now.AddMonths(1);
            ContractDateConclusion = contractDateConclusion;
            // The designer wires only the Cancel click, so the OK handler is attached here.
            btnOk.Click += btnOk_Click;
        }

        public List<ContractDiscountLine> DiscountInstallments { get; set; }
        private DateTime? ContractDateConclusion { get; set; }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failed read, such as an empty field or no selected group, goes to the catch
                // below, which shows the error and leaves the dialog open.
                var quantity = txtQuantity.EditValue.To<int>();
                var installmentValue = txtInstallmentValue.EditValue.To<decimal>();
                var dueDate = txtDueDate.EditValue.To<DateTime>();
                var descriptionDiscount = txtDescription.Text;
                var groupId = cboGroup.Selected.Value.To<int>();
                DiscountInstallments = ContractDiscountInstallment.GetInstallments(quantity, installmentValue, dueDate, groupId, ContractDateConclusion);
                // The one entered description is copied onto every generated line.
                DiscountInstallments.ForEach(c => c.Description = descriptionDiscount);
                // DiscountInstallments is only assigned on this path, so callers should read it
                // only after an OK result.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void InitializeForm()
        {
            txtDescription.Enabled = txtQuantity.Enabled = txtDueDate.Enabled = txtInstallmentValue.Enabled = true;
            // Group Id is stored as the value and Description as the shown text, matching
            // ShowTextCombo set to Description.
            cboGroup.FillValues<DiscountGroup>(new DI.Factory.DBContractOne(), DiscountGroup.FieldsName.Id, DiscountGroup.FieldsName.Description, null);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Refreshes the form title and the label and button captions; the editors are not
        /// included.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            staticText1.SetText();
            staticText2.SetText();
            btnCancel.SetText();
            btnOk.SetText();
            labelDescription.SetText();
            staticText3.SetText();
            lblContractNumber.SetText();
        }
    }
}
