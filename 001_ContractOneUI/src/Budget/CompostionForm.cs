/*
 * Edits one composition task of a pattern in a small dialog whose controls are built and placed in
 * code. One constructor creates a fresh task tied to the pattern and the given parent and hands it
 * to the other, which lays out the controls and loads the task's values. Loading includes filling
 * the type list from the database. On OK every field is read back onto the task, with the
 * coefficient parsed in the current culture. The task is then added or updated according to its
 * record state before the dialog closes with an OK result. Cancel leaves the task untouched; any
 * error while saving is shown and the dialog stays open.
 */
using ContractOne.DI.Budget;
using ContractOne.DI.Factory;
using Task = ContractOne.DI.Budget.Task;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ContractOne.UI.Budget
{
    /// <summary>
    /// One task of a pattern's composition: its code, name, description, type, unit and
    /// coefficient. A new task goes under the parent given (none: at the top); OK adds or updates
    /// it and closes with OK.
    /// </summary>
    public class CompostionForm : Obberel.UI.Form
    {
        /// <summary>
        /// The task being edited. OK writes every field onto this same object before Add or Update,
        /// so it holds the new values even if saving then fails.
        /// </summary>
        private readonly Task _task;
        private readonly StaticText lbTaskCode;
        private readonly EditText txtTaskCode;
        private readonly StaticText lbName;
        private readonly EditText txtName;
        private readonly StaticText lbDescription;
        private readonly EditMemo txtDescription;
        private readonly StaticText lbType;
        private readonly Obberel.UI.ComboBox cmbType;
        private readonly StaticText lbUnit;
        private readonly EditText txtUnit;
        private readonly StaticText lbCoefficient;
        private readonly EditText txtCoefficient;
        private readonly Obberel.UI.Button cmdOk;
        private readonly Obberel.UI.Button cmdCancel;

        /// <summary>
        /// Chains into the other constructor with a newly created task, so new and existing tasks
        /// share one layout and loading path.
        /// </summary>
        public CompostionForm(Pattern pattern, int? parentId) : this(pattern, NewTask(pattern, parentId))
        {
        }

        public CompostionForm(Pattern pattern, Task task)
        {
            // Label texts come from the Task field descriptions rather than fixed strings.
            lbTaskCode = new StaticText { Text = Task.FieldsDescription.TaskCode, Location = new Point(12, 15), Size = new Size(90, 17), Name = "lbTaskCode" };
            txtTaskCode = new EditText { Location = new Point(105, 13), Size = new Size(120, 20), Name = "txtTaskCode" };
            lbName = new StaticText { Text = Task.FieldsDescription.Name, Location = new Point(12, 40), Size = new Size(90, 17), Name = "lbName" };
            txtName = new EditText { Location = new Point(105, 38), Size = new Size(300, 20), Name = "txtName" };
            lbDescription = new StaticText { Text = Task.FieldsDescription.Description, Location = new Point(12, 65), Size = new Size(90, 17), Name = "lbDescription" };
            txtDescription = new EditMemo { Location = new Point(105, 63), Size = new Size(300, 50), Name = "txtDescription" };
            lbType = new StaticText { Text = Task.FieldsDescription.TaskTypeId, Location = new Point(12, 120), Size = new Size(90, 17), Name = "lbType" };
            cmbType = new Obberel.UI.ComboBox { Location = new Point(105, 118), Size = new Size(200, 20), Name = "cmbType" };
            lbUnit = new StaticText { Text = Task.FieldsDescription.UnitMeasures, Location = new Point(12, 145), Size = new Size(90, 17), Name = "lbUnit" };
            txtUnit = new EditText { Location = new Point(105, 143), Size = new Size(80, 20), Name = "txtUnit" };
            lbCoefficient = new StaticText { Text = Task.FieldsDescription.Coefficient, Location = new Point(12, 170), Size = new Size(90, 17), Name = "lbCoefficient" };
            txtCoefficient = new EditText { Location = new Point(105, 168), Size = new Size(80, 20), Name = "txtCoefficient" };
            cmdOk = new Obberel.UI.Button { Text = "OK", Location = new Point(12, 200), Size = new Size(75, 23), Name = "cmdOk" };
            cmdCancel = new Obberel.UI.Button { Text = "Cancelar", Location = new Point(93, 200), Size = new Size(75, 23), Name = "cmdCancel" };
            cmdOk.Click += cmdOk_Click;
            cmdCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(420, 233);
            Controls.AddRange(new Control[] { lbTaskCode, txtTaskCode, lbName, txtName, lbDescription, txtDescription, lbType, cmbType, lbUnit, txtUnit, lbCoefficient, txtCoefficient, cmdOk, cmdCancel });
            Name = "CompostionForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Composição";
            ResumeLayout(false);

            _task = task;
            txtTaskCode.Text = task.TaskCode;
            txtName.Text = task.Name;
            txtDescription.Text = task.Descrition;
            // The type list is filled from the database instance, with the task's current type
            // enum passed in alongside it.
            cmbType.FillValues<TaskType, TaskTypeEnum>(DBContractOne.Instance, task.TaskTypeEnum);
            txtUnit.Text = task.UnitMeasures;
            // The coefficient is shown in the current culture, matching the parse on OK: under a
            // comma-decimal culture 2.5 shows as "2,5" and reads back as 2.5.
            txtCoefficient.Text = task.Coefficient.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Only pattern and parent are set here; every other field keeps the value the factory gave
        /// it until OK fills it from the controls.
        /// </summary>
        private static Task NewTask(Pattern pattern, int? parentId)
        {
            var task = DBContractOne.CreateObject<Task>();
            task.PatternId = pattern.Id;
            // A null parent becomes 0, which places the new task at the top of the composition.
            task.ParentId = parentId ?? 0;
            return task;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                _task.TaskCode = txtTaskCode.Text;
                _task.Name = txtName.Text;
                _task.Descrition = txtDescription.Text;
                // Convert.ToInt32 throws when the combo's value is not numeric; the exception is
                // caught below and the task is neither added nor updated.
                _task.TaskTypeId = Convert.ToInt32(cmbType.GetValue());
                _task.UnitMeasures = txtUnit.Text;
                // A blank or whitespace coefficient is stored as 0; other text goes through
                // decimal.Parse, so "abc" throws FormatException before anything is saved,
                // although the fields above are already assigned.
                _task.Coefficient = string.IsNullOrWhiteSpace(txtCoefficient.Text) ? 0 : decimal.Parse(txtCoefficient.Text, CultureInfo.CurrentCulture);
                // Both the New and Add states insert the task; any other state is treated as a
                // stored task and updated.
                if (_task.StateRecord == eState.New || _task.StateRecord == eState.Add) _task.Add();
                else _task.Update();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // The dialog stays open with the user's input, so the values can be corrected and
                // OK pressed again.
                ShowMessageError(ex);
            }
        }
    }
}
