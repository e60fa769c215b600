/*
 * Lists budgets in a grid and shows the focused budget's steps as a tree on a second tab, coloring
 * each tree node by its level. Pressing Enter in the budget search box or choosing "Exibir todas"
 * reloads the budget grid through FillBudgets. Moving the focused budget row reloads both the step
 * tree and the per-level colors, which grdSteps_NodeCellStyle reads while it draws nodes. The nav
 * bar groups follow the selected tab. Budget and line forms open non-modally and refresh the
 * budget grid only when they close with OK. Handler errors go through ShowMessageError.
 */
using ContractOne.DI.Budget;
using ContractOne.DI.Factory;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Obberel.DI;
using Obberel.DI.B1.Projects;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Budget
{
    using Budget = global::ContractOne.DI.Budget.Budget;

    public partial class BudgetsForm : Obberel.UI.Form
    {
        /// <summary>
        /// Kept as fields so tblTasks_SelectedPageChanged can compare them with the active group
        /// and switch to them.
        /// </summary>
        NavBarGroup _budgetGroup = null;
        NavBarGroup _stepGroup = null;
        /// <summary>
        /// Per-level colors of the focused budget. FillColors replaces the list and
        /// grdSteps_NodeCellStyle reads it. It stays empty until the first focus change, so nodes
        /// drawn before then keep the default appearance.
        /// </summary>
        List<BudgetColor> _colors = new();

        public BudgetsForm()
        {
            // Must run before InitilizeForm, which adds columns and nav groups to the controls
            // created here.
            InitializeComponent();
            InitilizeForm();
        }

        private void InitilizeForm()
        {
            BuildNavBar();
            FormatControlsBudgets();
            FormatControlSteps();

            txtFindBudget.KeyPress += new KeyPressEventHandler(keypressed);
            txtFindSteps.KeyPress += new KeyPressEventHandler(keypressedSteps);
        }

        private void keypressedSteps(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is the carriage return sent by the Enter key, so the search runs
                // only on Enter.
                if (e.KeyChar == Convert.ToChar(13))
                {
                    // The step search is scoped to the focused budget. With no focused row
                    // GetBudgetSelected throws, and the catch shows the message.
                    var b = GetBudgetSelected();
                    FillSteps(b);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void keypressed(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(13))
            {
                // Reloads the budget grid using the current search text.
                FillBudgets();
            }
        }

        private void FillBudgets()
        {
            grdBudgets.DataSource = null;
            // Empty search text loads every budget. Any other text is passed to the description
            // search.
            if (txtFindBudget.Text == string.Empty)
                grdBudgets.DataSource = BudgetQuery.GetAll();
            else
            {
                grdBudgets.DataSource = (BudgetQuery.GetByDescription(txtFindBudget.Text));
            }
        }

        /// <summary>
        /// The FieldName values must match the column names returned by BudgetQuery. The Id column
        /// is hidden but must stay, because GetBudgetSelected reads it from the focused row.
        /// </summary>
        private void FormatControlsBudgets()
        {
            // Id
            var clm = this.viewBudgets.Columns.Add();
            clm.FieldName = Budget.FieldsName.Id;
            clm.Caption = Budget.FieldsDescription.Id;
            clm.Visible = false;
            clm.OptionsColumn.AllowEdit = false;

            // Descrição
            clm = this.viewBudgets.Columns.Add();
            clm.FieldName = Budget.FieldsName.Description;
            clm.Caption = Budget.FieldsDescription.Description;
            clm.Visible = true;
            clm.OptionsColumn.AllowEdit = false;
            clm.Width = 200;

            // Mascara
            clm = this.viewBudgets.Columns.Add();
            clm.FieldName = Budget.FieldsName.Mask;
            clm.Caption = Budget.FieldsDescription.Mask;
            clm.Visible = true;
            clm.OptionsColumn.AllowEdit = false;
            clm.Width = 100;

            // Valor
            clm = this.viewBudgets.Columns.Add();
            clm.FieldName = Budget.FieldsName.DoctTotal;
            clm.Caption = Budget.FieldsDescription.DocTotal;
            clm.Visible = true;
            clm.OptionsColumn.AllowEdit = false;
            clm.Width = 100;

            // Projeto
            clm = this.viewBudgets.Columns.Add();
            clm.FieldName = Budget.FieldsName.PrjCode;
            clm.Caption = "Projeto";
            clm.Visible = true;
            clm.OptionsColumn.AllowEdit = false;

            // Shows the project name in place of the stored project code. The project list is
            // loaded once, when the form builds its columns.
            var repositoryLookUpEdit = new RepositoryItemLookUpEdit
            {
                ValueMember = ProjectCode.FieldsName.PrjCode,
                DisplayMember = ProjectCode.FieldsName.PrjName,
                DataSource = new ProjectCode(Program.GetCompanyDb()).GetData()
            };
            clm.ColumnEdit = repositoryLookUpEdit;

            clm = this.viewBudgets.Columns.Add();
            clm.FieldName = Budget.FieldsName.ReferenceDate;
            clm.Caption = Budget.FieldsDescription.ReferenceDate;
            clm.Visible = true;
            clm.OptionsColumn.AllowEdit = false;
            clm.Width = 100;

            // menu exportar
            Extensions.GridViewExtensionLanguage.CreateMenuExportLocalized(viewBudgets);

        }

        /// <summary>
        /// The step tree gets two visible columns, the budget code and the description.
        /// </summary>
        private void FormatControlSteps()
        {
            // Contrato
            TreeListColumn colStep = this.grdSteps.Columns.Add();
            colStep.FieldName = Budget.FieldsName.BudgetCode;
            colStep.Caption = Budget.FieldsDescription.BudgetCode;
            colStep.Visible = true;

            // Descrição
            colStep = this.grdSteps.Columns.Add();
            colStep.FieldName = Budget.FieldsName.Description;
            colStep.Caption = Budget.FieldsDescription.Description;
            colStep.Visible = true;
        }

        /// <summary>
        /// Builds two groups: budget actions (show all, new, edit) and step actions (show all,
        /// edit). editBudget and editStep are kept in fields.
        /// </summary>
        private void BuildNavBar()
        {
            _budgetGroup = new NavBarGroup("Orçamento");
            NavBarItem filterByAll = new NavBarItem("Exibir todas") { SmallImage = Properties.Resources.form_list_show_all };
            filterByAll.LinkPressed += filterByAll_LinkPressed;
            NavBarItem addParttern = new NavBarItem("Novo") { SmallImage = Properties.Resources.form_list_new };
            addParttern.LinkPressed += addParttern_LinkPressed;
            this.editBudget = new NavBarItem("Editar") { SmallImage = Properties.Resources.form_list_edit };
            editBudget.LinkPressed += editPattern_LinkPressed;
            // NavBarGroup holds links, not items, so each item is wrapped in a NavBarItemLink.
            _budgetGroup.ItemLinks.AddRange(new List<NavBarItem>() { filterByAll, addParttern, editBudget }.Select(c => new NavBarItemLink(c)).ToArray());

            _stepGroup = new NavBarGroup("Planilha");
            NavBarItem filterByAllStep = new NavBarItem("Exibir todas") { SmallImage = Properties.Resources.form_list_show_all };
            filterByAllStep.LinkPressed += filterByAllStep_LinkPressed;
            this.editStep = new NavBarItem("Editar") { SmallImage = Properties.Resources.form_list_edit };
            editStep.LinkPressed += editStep_LinkPressed;
            _stepGroup.ItemLinks.AddRange(new List<NavBarItem>() { filterByAllStep, editStep }.Select(c => new NavBarItemLink(c)).ToArray());

            navBarTask.Groups.AddRange(new NavBarGroup[] {
                _budgetGroup,
                _stepGroup,
            });
            // Starts on the budget group to match the tab that the designer selects first.
            navBarTask.ActiveGroup = _budgetGroup;
        }

        /// <summary>
        /// Reloads the focused budget's steps, still applying any text in the step search box.
        /// </summary>
        private void filterByAllStep_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                var b = GetBudgetSelected();
                FillSteps(b);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens the line editor for the focused budget. It throws, and shows a message, if no
        /// budget row is focused.
        /// </summary>
        private void editStep_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ShowBudgetLinesFormAddMode(GetBudgetSelected());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void filterByAll_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillBudgets();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void addParttern_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ShowBudgetFormAddMode();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ShowBudgetFormAddMode()
        {
            // A fresh Budget from the factory, marked Insert so that BudgetForm treats it as new.
            var budget = DI.Factory.DBContractOne.CreateObject<Budget>();
            budget.StateRecord = eState.Insert;
            var form = new BudgetForm(budget);
            form.Show();
            // Show returns at once because the form is non-modal. Only an OK close refreshes the
            // list.
            form.FormClosed += (object s, FormClosedEventArgs e1) =>
            {
                if (form.DialogResult != DialogResult.OK) return;
                FillBudgets();
            };
        }

        private void editPattern_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ShowBudgetFormEditMode();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ShowBudgetFormEditMode()
        {
            var budget = GetBudgetSelected();
            ShowBudget(budget);
        }

        /// <summary>
        /// Reads the Id from the focused grid row and reloads the full record by key. The grid row
        /// itself is not returned. It throws when no row is focused.
        /// </summary>
        public Budget GetBudgetSelected()
        {
            checkForBudgetSelectect();
            int id = viewBudgets.GetFocusedRowCellValue(Budget.FieldsName.Id).To<int>();
            return DBContractOne.GetByKey<Budget>(id, "Budget");
        }

        private void checkForBudgetSelectect()
        {
            // For example, an empty grid has no valid focused handle, so this throws with a
            // Portuguese prompt asking the user to select a budget.
            if (!viewBudgets.IsValidRowHandle(viewBudgets.FocusedRowHandle))
                throw new Exception("Por favor, selecione um orçamento.");
        }

        public void ShowBudget(Budget _budget)
        {
            // Only a record in state None is promoted to Edit. A record already marked Insert or
            // Edit keeps its state.
            if (_budget.StateRecord == eState.None)
                _budget.StateRecord = eState.Edit;

            var form = new BudgetForm(_budget);
            form.Show();
            form.FormClosed += (object s, FormClosedEventArgs e1) =>
            {
                if (form.DialogResult != DialogResult.OK) return;
                FillBudgets();
            };
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Closing this form with OK refreshes the budget list, not the step tree.
        /// </summary>
        private void ShowBudgetLinesFormAddMode(Budget budget)
        {
            var form = new BudgetLineForm(budget);
            form.Show();
            form.FormClosed += (object s, FormClosedEventArgs e1) =>
            {
                if (form.DialogResult != DialogResult.OK) return;
                FillBudgets();
            };
        }

        /// <summary>
        /// Empty or null search text loads the budget's whole recursive step tree. Any other text
        /// loads the filtered recursive result.
        /// </summary>
        private void FillSteps(Budget _budget)
        {
            grdSteps.DataSource = null;
            if (string.IsNullOrEmpty(txtFindSteps.Text))
                grdSteps.DataSource = BudgetQuery.GetAllByBudgetRecursive(_budget.Id);
            else
                grdSteps.DataSource = BudgetQuery.GetFindBudgetRecursive(_budget.Id, txtFindSteps.Text);
        }

        /// <summary>
        /// Loads steps and then colors. GetBudgetSelected runs here and again inside FillColors, so
        /// the budget is fetched twice.
        /// </summary>
        private void viewBudgets_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                var c = GetBudgetSelected();
                FillSteps(c);
                FillColors();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Keeps the nav bar group in step with the chosen tab. The inequality checks skip
        /// reassigning a group that is already active.
        /// </summary>
        private void tblTasks_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page == budgetPage && navBarTask.ActiveGroup != _budgetGroup)
            {
                navBarTask.ActiveGroup = _budgetGroup;
            }
            else if (e.Page == stepsPage && navBarTask.ActiveGroup != _stepGroup)
            {
                navBarTask.ActiveGroup = _stepGroup;
            }
        }

        /// <summary>
        /// Matches the node's Level value against _colors. For example, a level-2 node with a color
        /// row of LevelId 2 and BackColor "-65536" gets FromArgb(0xFFFF0000), opaque red. An empty
        /// color string leaves that part of the appearance unchanged.
        /// </summary>
        private void grdSteps_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            var dr = grdSteps.GetDataRecordByNode(e.Node) as DataRowView;
            var _level = e.Node.GetValue(Budget.FieldsName.Level).To<int>();
            // If several rows share a level, only the first one found is applied.
            var _leveStyle = _colors.Where(c => c.LevelId == _level).FirstOrDefault();
            if (_leveStyle != null)
            {
                // backcolor
                if (!string.IsNullOrEmpty(_leveStyle.BackColor))
                    e.Appearance.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(_leveStyle.BackColor));
                // forecolor
                if (!string.IsNullOrEmpty(_leveStyle.ForeColor))
                    e.Appearance.ForeColor = System.Drawing.Color.FromArgb(Convert.ToInt32(_leveStyle.ForeColor));
            }
        }

        /// <summary>
        /// Loads every BudgetColor row whose BudgetId equals the focused budget's Id.
        /// </summary>
        private void FillColors()
        {
            var budget = GetBudgetSelected();
            _colors = DBContractOne.GetAll<BudgetColor>(new KeyValuePair<string, object>(BudgetColor.FieldsName.BudgetId, budget.Id));
        }

        /// <summary>
        /// Expands every node in the step tree.
        /// </summary>
        private void expandirToolStripMenuItem_Click(object sender, EventArgs e) => grdSteps.ExpandAll();

        /// <summary>
        /// Collapses every node in the step tree.
        /// </summary>
        private void suprimirToolStripMenuItem_Click(object sender, EventArgs e) => grdSteps.CollapseAll();

        /// <summary>
        /// Exports the step tree as it is shown, not the budget grid.
        /// </summary>
        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                DefaultExt = "xls",
                Filter = "excel|*.xls"
            };
            // Cancelling the dialog exports nothing.
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.grdSteps.ExportToXls(saveFileDialog.FileName);

                // question open folder
                if (MessageBox("Deseja abrir esse arquivo?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                // Runs only when the user answers Yes, and opens the saved file with its default
                // application.
                UI.Helpers.DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(saveFileDialog.FileName);
            }
        }
    }
}
