/*
 * Recalculates the budget lines under a budget from a quantity, writes the results into the steps
 * tree and saves each line. It also controls how the two trees look and react. Cell-style handlers
 * color rows by level from color lists held on the form, so task coloring finds nothing until
 * FillColorsTasks has run. Focus handlers load the focused record from the database to decide
 * whether the first column's button is visible. Menu handlers export, expand and collapse the
 * steps tree, and closing the form runs CalculateBudget when _recalculate is set.
 */
using ContractOne.DI.Budget;
using ContractOne.DI.Factory;
using ContractOne.UI.Helpers;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit.Layout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Helpers;
using DevExpress.XtraTreeList.Nodes;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tree = Obberel.UI.DataGridTreeView;
using EditText = Obberel.UI.EditText;
using OptionBtn = Obberel.UI.OptionBtn;
using Task = ContractOne.DI.Budget.Task;
using Factory = ContractOne.DI.Factory;

namespace ContractOne.UI.Budget
{
    public partial class BudgetLineForm : Obberel.UI.Form
    {
        /// <summary>
        /// Passes the new unit price for one item of the budget directly to BudgetLineConfigQuery
        /// and does not refresh anything on screen.
        /// </summary>
        private void UpdatePricesBudget(int budgetId, string itemCode, decimal unitPrice)
        {
            BudgetLineConfigQuery.UpdatePrice(budgetId, itemCode, unitPrice);
        }

        /// <summary>
        /// For each row of the recursive query, quantity is quantityBudget times the row's
        /// coefficient, total is quantity times unit price, and BDI and social laws are percentages
        /// of that total. For example, quantityBudget 10, coefficient 2 and unit price 5 give
        /// quantity 20 and total 100, and a BDI of 25 adds 25. Returns the sum of totals and the
        /// sum of social laws, or [0, 0] for an empty table.
        /// </summary>
        private decimal[] TotalTaskLine(int budgetId, decimal quantityBudget)
        {
            var table = BudgetQuery.GetAllByBudgetRecursive(budgetId);
            decimal totalBudget = 0;
            decimal totalLaws = 0;
            foreach (DataRow dr in table.Rows)
            {
                var budget = Factory.DBContractOne.GetByKey<DI.Budget.Budget>(dr[DI.Budget.Budget.FieldsName.Id].To<int>());
                budget.Quantity = quantityBudget * dr[DI.Budget.Budget.FieldsName.Coefficient].To<decimal>();
                budget.TotalPrice = budget.Quantity * dr[DI.Budget.Budget.FieldsName.UnitPrice].To<decimal>();
                // BDI is stored as a percentage, so dividing by 100 turns 25 into 0.25 before it
                // scales the total price.
                var valueBDI = budget.BDI / 100;
                var totalBDI = budget.TotalPrice * valueBDI;

                budget.ValueBDI = totalBDI;

                // Only Manpower lines get social laws recalculated; other lines keep the loaded
                // ValueSocialLaws, which is still written to the node below.
                if (budget.BudgetTypeEnum == DI.Budget.BudgetTypeEnum.Manpower)
                {
                    var valuelaws = budget.SocialLaws / 100;
                    var totalLaw = budget.TotalPrice * valuelaws;
                    budget.ValueSocialLaws = totalLaw;
                    totalLaws += totalLaw;
                }


                // Flagged as Modified before the entity is handed to SaveItemBudgetLine.
                budget.StateRecord = eState.Modified;
                // Takes the row's first column as the Id and expects a matching node in grdSteps
                // for the writes that follow.
                var node = grdSteps.FindNodeByFieldValue(DI.Budget.Budget.FieldsName.Id, dr[0].To<int>());
                node[DI.Budget.Budget.FieldsName.TotalPrice] = budget.TotalPrice;
                node[DI.Budget.Budget.FieldsName.Quantity] = budget.Quantity;
                node[DI.Budget.Budget.FieldsName.ValueBDI] = totalBDI;
                node[DI.Budget.Budget.FieldsName.ValueSocialLaws] = budget.ValueSocialLaws;
                SaveItemBudgetLine(budget);
                // The running total adds only TotalPrice; BDI values are not included in the
                // returned sum.
                totalBudget += budget.TotalPrice;
            }
            return new decimal[] { totalBudget, totalLaws };
        }

        private void grdSteps_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            DataRowView view = grdSteps.GetDataRecordByNode(e.Node) as DataRowView;

            // The row's level selects the first matching color entry. Colors are strings holding
            // an ARGB integer, and an empty string leaves that part of the default appearance.
            int level = e.Node.GetValue(DI.Budget.Budget.FieldsName.Level).To<int>();
            var _color = _colors.Where(c => c.LevelId == level).FirstOrDefault();
            if (_color != null)
            {
                if (!string.IsNullOrEmpty(_color.BackColor))
                    e.Appearance.BackColor = Color.FromArgb(Convert.ToInt32(_color.BackColor));

                if (!string.IsNullOrEmpty(_color.ForeColor))
                    e.Appearance.ForeColor = Color.FromArgb(Convert.ToInt32(_color.ForeColor));
            }
        }

        private void grdSteps_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
            // The row indicator shows a three-letter code for Material, Manpower and Service;
            // other types keep the default indicator text.
            var tipo = e.Node.GetValue(DI.Budget.Budget.FieldsName.BudgetTypeId).To<int>();
            IndicatorObjectInfoArgs args = (IndicatorObjectInfoArgs)e.ObjectArgs;
            if (tipo == (int)BudgetTypeEnum.Material)
                args.DisplayText = "MAT";
            else if (tipo == (int)BudgetTypeEnum.Manpower)
                args.DisplayText = "MOD";
            else if (tipo == (int)BudgetTypeEnum.Service)
                args.DisplayText = "SER";

            // An ImageIndex of -1 suppresses the indicator glyph so only the text is drawn.
            e.ImageIndex = -1;
        }

        private void grdItems_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Coloring applies only while the items tree shows tasks, using the per-level task
            // colors.
            if (optTask.Checked)
            {
                DataRowView view = grdItems.GetDataRecordByNode(e.Node) as DataRowView;

                int level = e.Node.GetValue(DI.Budget.Task.FieldsName.Level).To<int>();
                var _color = _colorsTask.Where(c => c.LevelId == level).FirstOrDefault();
                if (_color != null)
                {
                    if (!string.IsNullOrEmpty(_color.BackColor))
                        e.Appearance.BackColor = Color.FromArgb(Convert.ToInt32(_color.BackColor));

                    if (!string.IsNullOrEmpty(_color.ForeColor))
                        e.Appearance.ForeColor = Color.FromArgb(Convert.ToInt32(_color.ForeColor));
                }
            }
        }



        private void FillColorsTasks()
        {
            // Loads the task colors for the pattern id in txtPatternId; non-numeric text makes
            // Convert.ToInt32 throw a FormatException.
            _colorsTask = Factory.DBContractOne.GetAll<TaskColor>(new KeyValuePair<string, object>(TaskColor.FieldsName.PatternId,
                Convert.ToInt32(txtPatternId.Text)));
        }

        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exports the steps tree to the chosen .xls file, then asks whether to open it.
            // Answering No stops there, and cancelling the dialog does nothing.
            using (var dialog = new SaveFileDialog
            {
                DefaultExt = "xls",
                Filter = "excel|*.xls"
            })
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                grdSteps.ExportToXls(dialog.FileName);
                if (MessageBox("Deseja abrir esse arquivo?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(dialog.FileName);
            }
        }



        private void BudgetLineForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // When _recalculate is set, closing the form shows a warning and then recalculates the
            // whole budget.
            if (_recalculate)
            {
                MessageBox("Houve alterações no orçamento e o sistema irá recalcular!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CalculateBudget();
            }
        }

        private void ShowTaskFormAddMode(Task _task)
        {
            // Opens TaskForm modeless, so this method returns while that form stays open.
            TaskForm _taskForm = new TaskForm(_task);
            _taskForm.Show();
        }

        private void grdItems_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // The first column's button is shown only for non-Synthetic tasks. Each focus change
            // reads the task from the database again.
            if (optTask.Checked && e.Node != null)
            {
                var id = e.Node.GetValue(Task.FieldsName.Id).To<int>();
                var task = Factory.DBContractOne.GetByKey<Task>(id);
                ((RepositoryItemButtonEdit)grdItems.Columns[0].ColumnEdit).Buttons[0].Visible = task.TaskTypeEnum != TaskTypeEnum.Synthetic;
            }
        }

        private void grdSteps_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node != null)
            {
                var id = e.Node.GetValue(DI.Budget.Budget.FieldsName.Id).To<int>();
                var budget = Factory.DBContractOne.GetByKey<DI.Budget.Budget>(id);

                // Step and Analitycal lines hide the first column's button, and every other budget
                // type shows it.
                if (budget.BudgetTypeEnum == BudgetTypeEnum.Step || budget.BudgetTypeEnum == BudgetTypeEnum.Analitycal)
                {
                    ((RepositoryItemButtonEdit)grdSteps.Columns[0].ColumnEdit).Buttons[0].Visible = false;
                }
                else
                {
                    ((RepositoryItemButtonEdit)grdSteps.Columns[0].ColumnEdit).Buttons[0].Visible = true;
                }
            }
        }

        private void expandirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            grdSteps.ExpandAll();
        }

        private void suprimirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            grdSteps.CollapseAll();
        }

        /// <summary>
        /// Disposes the designer components before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
