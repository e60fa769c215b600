/*
 * Edits a budget pattern in a fixed-layout dialog. The constructor builds the controls and then
 * copies the given pattern's name, mask, type and list number into them. On OK the values are
 * written back into that same pattern object, which is then added or updated. Success closes the
 * dialog with OK. Any exception is shown as an error and leaves the form open. Cancel closes with
 * Cancel and never touches the pattern.
 */
using ContractOne.DI.Budget;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ContractOne.UI.Budget
{
    /// <summary>
    /// A budget pattern: its name, code mask, type and price list. OK adds it (new) or updates it
    /// (edit) and closes with OK.
    /// </summary>
    public class PatternForm : Obberel.UI.Form
    {
        /// <summary>
        /// The caller's pattern is edited in place, so it keeps any values copied in by OK even
        /// when saving then fails.
        /// </summary>
        private readonly Pattern _pattern;
        private readonly StaticText lbName;
        private readonly EditText txtName;
        private readonly StaticText lbMask;
        private readonly EditText txtMask;
        private readonly StaticText lbType;
        private readonly Obberel.UI.ComboBox cmbType;
        private readonly StaticText lbListNum;
        private readonly EditText txtListNum;
        private readonly Obberel.UI.Button cmdOk;
        private readonly Obberel.UI.Button cmdCancel;

        public PatternForm(Pattern pattern)
        {
            lbName = new StaticText { Text = Pattern.FieldsDescription.Name, Location = new Point(12, 15), Size = new Size(90, 17), Name = "lbName" };
            txtName = new EditText { Location = new Point(105, 13), Size = new Size(250, 20), Name = "txtName" };
            lbMask = new StaticText { Text = Pattern.FieldsDescription.Mask, Location = new Point(12, 40), Size = new Size(90, 17), Name = "lbMask" };
            txtMask = new EditText { Location = new Point(105, 38), Size = new Size(150, 20), Name = "txtMask" };
            lbType = new StaticText { Text = Pattern.FieldsDescription.TypeId, Location = new Point(12, 65), Size = new Size(90, 17), Name = "lbType" };
            cmbType = new Obberel.UI.ComboBox { Location = new Point(105, 63), Size = new Size(250, 20), Name = "cmbType" };
            lbListNum = new StaticText { Text = Pattern.FieldsDescription.ListNum, Location = new Point(12, 90), Size = new Size(90, 17), Name = "lbListNum" };
            txtListNum = new EditText { Location = new Point(105, 88), Size = new Size(80, 20), Name = "txtListNum" };
            cmdOk = new Obberel.UI.Button { Text = "OK", Location = new Point(12, 120), Size = new Size(75, 23), Name = "cmdOk" };
            cmdCancel = new Obberel.UI.Button { Text = "Cancelar", Location = new Point(93, 120), Size = new Size(75, 23), Name = "cmdCancel" };
            cmdOk.Click += cmdOk_Click;
            cmdCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            // Layout is suspended while the controls are added. ResumeLayout(false) then resumes
            // it without forcing an immediate layout pass.
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(370, 153);
            Controls.AddRange(new Control[] { lbName, txtName, lbMask, txtMask, lbType, cmbType, lbListNum, txtListNum, cmdOk, cmdCancel });
            Name = "PatternForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Padrão";
            ResumeLayout(false);

            _pattern = pattern;
            txtName.Text = pattern.Name;
            txtMask.Text = pattern.Mask;
            // The type combo is filled from PatternType records, with the pattern's current TypeId
            // passed as the value to select.
            cmbType.FillValues<PatternType>(DBContractOne.Instance, PatternType.FieldsName.Id, PatternType.FieldsName.Name, pattern.TypeId);
            // A list number of 0 is shown as a blank box. The save maps a blank box back to 0, so
            // 0 round-trips.
            txtListNum.Text = pattern.ListNum == 0 ? "" : pattern.ListNum.ToString();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                _pattern.Name = txtName.Text;
                _pattern.Mask = txtMask.Text;
                _pattern.TypeId = Convert.ToInt32(cmbType.GetValue());
                // Blank or whitespace gives 0, and "12" gives 12. Non-numeric text such as "abc",
                // or a number too large for an int, throws. The catch below reports it, with name,
                // mask and type already assigned.
                _pattern.ListNum = string.IsNullOrWhiteSpace(txtListNum.Text) ? 0 : Convert.ToInt32(txtListNum.Text);
                // States New and Add insert the record, and every other state updates it.
                if (_pattern.StateRecord == eState.New || _pattern.StateRecord == eState.Add) _pattern.Add();
                else _pattern.Update();
                // This line is reached only if Add or Update returned without throwing.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
    }
}
