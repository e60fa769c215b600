/*
 * A small dialog for editing one budget step's code and description, with its controls built and
 * placed in code. The constructor lays out the controls, then copies the step's current values
 * into them. On OK the edited text is written back onto the same step object. Ownership fields are
 * filled from the budget only when the step has no Id yet, then the step is saved and the dialog
 * closes with an OK result. Cancel closes without touching the step, and any exception while
 * saving is shown while the dialog stays open.
 */
using Obberel.UI;
using System;
using System.Drawing;
using System.Windows.Forms;
using BudgetDoc = ContractOne.DI.Budget.Budget;

namespace ContractOne.UI.Budget
{
    /// <summary>
    /// A step of a budget: its code and description. A new step goes under its parent step, or
    /// at the top of the budget; it takes the budget's project, pattern and company. OK saves it
    /// as its state says and closes with OK.
    /// </summary>
    public class BudgetStepForm : Obberel.UI.Form
    {
        /// <summary>
        /// The step is edited in place, so a caller holding the same object sees the new code and
        /// description even if Save throws afterwards.
        /// </summary>
        private readonly BudgetDoc _step;
        /// <summary>
        /// Read only on OK for a step not yet stored, as the source of its parent, project, pattern
        /// and company.
        /// </summary>
        private readonly BudgetDoc _budget;
        private readonly StaticText lbBudgetCode;
        private readonly EditText txtBudgetCode;
        private readonly StaticText lbDescription;
        private readonly EditMemo txtDescription;
        private readonly Obberel.UI.Button cmdOk;
        private readonly Obberel.UI.Button cmdCancel;

        public BudgetStepForm(BudgetDoc step, BudgetDoc budget)
        {
            lbBudgetCode = new StaticText { Text = "Código", Location = new Point(12, 15), Size = new Size(90, 17), Name = "lbBudgetCode" };
            txtBudgetCode = new EditText { Location = new Point(105, 13), Size = new Size(150, 20), Name = "txtBudgetCode" };
            lbDescription = new StaticText { Text = "Descrição", Location = new Point(12, 40), Size = new Size(90, 17), Name = "lbDescription" };
            txtDescription = new EditMemo { Location = new Point(105, 38), Size = new Size(300, 50), Name = "txtDescription" };
            cmdOk = new Obberel.UI.Button { Text = "OK", Location = new Point(12, 100), Size = new Size(75, 23), Name = "cmdOk" };
            cmdCancel = new Obberel.UI.Button { Text = "Cancelar", Location = new Point(93, 100), Size = new Size(75, 23), Name = "cmdCancel" };
            cmdOk.Click += cmdOk_Click;
            // Cancel sets the result and closes without writing anything to the step.
            cmdCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            // Layout is suspended while the controls are sized and added so they are arranged
            // once; ResumeLayout(false) skips an immediate layout pass.
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(420, 133);
            Controls.AddRange(new Control[] { lbBudgetCode, txtBudgetCode, lbDescription, txtDescription, cmdOk, cmdCancel });
            Name = "BudgetStepForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Etapa";
            ResumeLayout(false);

            _step = step;
            _budget = budget;
            txtBudgetCode.Text = step.BudgetCode;
            txtDescription.Text = step.Description;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                _step.BudgetCode = txtBudgetCode.Text;
                _step.Description = txtDescription.Text;
                // An Id of 0 marks a step not yet stored; only then are the ownership fields
                // copied, so editing an existing step never moves it to another project, pattern
                // or company.
                if (_step.Id == 0)
                {
                    // A ParentId of 0 means no parent step was given, so the budget's own Id
                    // becomes the parent: a new step for budget 12 with no parent gets ParentId
                    // 12.
                    if (_step.ParentId == 0) _step.ParentId = _budget.Id;
                    _step.PrjCode = _budget.PrjCode;
                    _step.PatternId = _budget.PatternId;
                    _step.CompanyId = _budget.CompanyId;
                }
                _step.Save();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // The dialog stays open with the user's text, so the values can be corrected and
                // OK pressed again.
                ShowMessageError(ex);
            }
        }
    }
}
