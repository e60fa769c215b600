/*
 * Lists task patterns in a grid on one tab and, for the focused pattern, its tasks as a tree on a
 * second tab, while a navigation bar with two groups mirrors the two tabs. Focusing a pattern row
 * stores that pattern in _pattern, then reloads the task tree and the per-level colours that the
 * tree's cell-style handler paints with. Nav bar links, the context menu and the buttons open
 * pattern, composition or task forms without blocking, and their FormClosed handlers reload the
 * grid or the tree. Selection checks throw exceptions whose messages the calling handler shows
 * through ShowMessageError.
 */
using ContractOne.DI;
using ContractOne.DI.Budget;
using Task = ContractOne.DI.Budget.Task;
using ContractOne.UI.Budget;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Obberel.DI;
using Obberel.UI;
using ContractOne.UI.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Obberel.Framework;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors.Repository;
using ContractOne.DI.Factory;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using PriceList = Obberel.DI.B1.Itens.PriceList;

namespace ContractOne.UI.Budget
{
    public partial class TasksForm : Obberel.UI.Form
    {
        #region Atributos

        /// <summary>
        /// Pattern whose tasks the tree shows; only viewPatterns_FocusedRowChanged assigns it, and
        /// FillCompositions, FillColors and both composition-form openers read it, so a pattern row
        /// must have been focused first.
        /// </summary>
        private Pattern? _pattern;
        /// <summary>
        /// Both groups are created in BuildNavBar and compared by reference in the two handlers
        /// that keep the nav bar and the tab control in step.
        /// </summary>
        private NavBarGroup? _taskGroup = null;
        private NavBarGroup? _partternGroup = null;
        /// <summary>
        /// Colour rules per tree level for the current pattern; FillColors replaces the list, and
        /// while it is empty no node gets a custom colour.
        /// </summary>
        List<TaskColor> _colors = new List<TaskColor>();

        #endregion

        #region Construtor

        public TasksForm()
        {
            // Must run first, since InitilizeForm adds columns and handlers to controls that this
            // call creates.
            InitializeComponent();

            InitilizeForm();
        }


        private void InitilizeForm()
        {
            // Order matters only in that every step needs the designer controls; the grids get
            // their columns here before any data is bound.
            this.BuildNavBar();

            this.FormatControlsComposition();

            this.FormatControlsItems();

            this.txtFind.KeyPress += new KeyPressEventHandler(this.keypressed);

            this.txtFindTask.KeyPress += keypressedTask;
        }

        



        /// <summary>
        /// Enter in the pattern search box reloads the pattern grid with the current filter text;
        /// other keys pass through untouched.
        /// </summary>
        private void keypressed(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                this.FillPatterns();
            }
        }

        /// <summary>
        /// Enter in the task search box runs FindTask, and any failure, such as no pattern row
        /// being focused, is shown as a message.
        /// </summary>
        private void keypressedTask(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                try
                {
                    this.FindTask();
                }
                catch (Exception ex)
                {
                    this.ShowMessageError(ex);
                }
            }
        }

        #region Events
        /// <summary>
        /// Builds two groups, each with the links show all, new and edit; only the edit items are
        /// kept in fields, the other items live only in their groups.
        /// </summary>
        private void BuildNavBar()
        {

            this._partternGroup = new NavBarGroup("Padrões de Tarefas");
            NavBarItem subLevelParttern = new NavBarItem("Exibir todas") { SmallImage = Resources.form_list_show_all };
            subLevelParttern.LinkPressed += filterByAll_LinkPressed;
            NavBarItem newParttern = new NavBarItem("Novo") { SmallImage = Resources.form_list_new };
            newParttern.LinkPressed += addParttern_LinkPressed;
            editParttern = new NavBarItem("Editar") { SmallImage = Resources.form_list_edit };
            editParttern.LinkPressed += editPattern_LinkPressed;
            // Each NavBarItem is wrapped in its own NavBarItemLink, which is the form the group's
            // ItemLinks collection accepts.
            _partternGroup.ItemLinks.AddRange(new List<NavBarItem> { subLevelParttern, newParttern, editParttern }.Select(c => new NavBarItemLink(c)).ToArray());


            this._taskGroup = new NavBarGroup("Tarefas");
            NavBarItem subLevel = new NavBarItem("Exibir todas") { SmallImage = Resources.form_list_show_all };
            subLevel.LinkPressed += taskAll_LinkPressed;
            NavBarItem newItem = new NavBarItem("Novo") { SmallImage = Resources.form_list_new };
            newItem.LinkPressed += addTask_LinkPressed;
            editTask = new NavBarItem("Editar") { SmallImage = Resources.form_list_edit };
            editTask.LinkPressed += editComposition_LinkPressed;
            _taskGroup.ItemLinks.AddRange(new List<NavBarItem> { subLevel, newItem, editTask }.Select(c => new NavBarItemLink(c)).ToArray());


            this.navBarTask.Groups.AddRange(new NavBarGroup[] {
                _partternGroup,
                _taskGroup
            });

            // Setting ActiveGroup raises ActiveGroupChanged, but the designer has already selected
            // partternPage, so that handler changes nothing.
            this.navBarTask.ActiveGroup = _partternGroup;
        }

        /// <summary>
        /// Shows a message if no pattern row is focused. Otherwise it reloads the tree for _pattern.
        /// </summary>
        private void taskAll_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                this.checkForPatternSelectect();
                this.FillCompositions();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// GetCompositionSelected throws unless both a pattern row and a tree node are focused, so
        /// the edit form opens only for a real selection.
        /// </summary>
        private void editComposition_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                this.ShowCompositionFormEditMode(this.GetCompositionSelected());
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void editPattern_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                this.ShowPatternFormEditMode();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void filterByAll_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                this.FillPatterns();

            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void addParttern_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                this.ShowPartternFormAddMode();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void addTask_LinkPressed(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // The pattern check runs before the form opens; a null parent id is passed here,
                // while the context-menu path passes the focused task's Id as parent.
                this.checkForPatternSelectect();
                this.ShowCompositionFormAddMode(null);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens the composition form without blocking and reloads the tree when it closes,
        /// whatever its DialogResult, unlike the pattern forms, which reload only on OK.
        /// </summary>
        private void ShowCompositionFormAddMode(int? parentId)
        {

            CompostionForm form = new CompostionForm(_pattern, parentId);

            form.Show();
            form.FormClosed += (object s, FormClosedEventArgs e1) =>
            {
                this.FillCompositions();
            };
        }

        private void ShowCompositionFormEditMode(Task? objTask)
        {

            // Only a record in state None is switched to Edit; a record already in another state
            // keeps it.
            if (objTask.StateRecord == eState.None)
                objTask.StateRecord = eState.Edit;

            CompostionForm form = new CompostionForm(_pattern, objTask);

            form.Show();
            form.FormClosed += (object s, FormClosedEventArgs e1) =>
            {
                this.FillCompositions();
            };

        }

        /// <summary>
        /// A fresh Pattern from DBContractOne.CreateObject is handed to the form; the grid reloads
        /// only when the form closes with OK.
        /// </summary>
        private void ShowPartternFormAddMode()
        {
            Pattern pattern = DBContractOne.CreateObject<Pattern>();

            PatternForm form = new PatternForm(pattern);

            form.Show();
            form.FormClosed += (object s, FormClosedEventArgs e1) =>
            {
                if (form.DialogResult != DialogResult.OK)
                    return;

                this.FillPatterns();
            };

        }

        /// <summary>
        /// Keeps the selected tab in step with the chosen group; the inequality checks stop a loop,
        /// because changing the tab raises SelectedPageChanged, which in turn may set ActiveGroup
        /// again.
        /// </summary>
        private void navBarTask_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
        {
            try
            {
                if (e.Group == _partternGroup && this.tblTasks.SelectedTabPage != this.partternPage)
                {
                    this.tblTasks.SelectedTabPage = this.partternPage;
                    this.navBarTask.ActiveGroup = _partternGroup;
                }
                else if (e.Group == _taskGroup && this.tblTasks.SelectedTabPage != this.taskPage)
                {
                    this.tblTasks.SelectedTabPage = this.taskPage;
                    this.navBarTask.ActiveGroup = _taskGroup;
                }

            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Adds five read-only columns to the pattern view; the type and list columns store ids, so
        /// lookup editors map them to names from data loaded once here.
        /// </summary>
        private void FormatControlsComposition()
        {
            GridColumn colId = viewPatterns.Columns.Add();
            colId.FieldName = Pattern.FieldsName.Id;
            colId.Caption = Pattern.FieldsDescription.Id;
            colId.Visible = true;
            colId.OptionsColumn.AllowEdit = false;

            GridColumn colName = viewPatterns.Columns.Add();
            colName.FieldName = Pattern.FieldsName.Name;
            colName.Caption = Pattern.FieldsDescription.Name;
            colName.Visible = true;
            colName.OptionsColumn.AllowEdit = false;
            colName.Width = 200;

            GridColumn colMask = viewPatterns.Columns.Add();
            colMask.FieldName = Pattern.FieldsName.Mask;
            colMask.Caption = Pattern.FieldsDescription.Mask;
            colMask.Visible = true;
            colMask.OptionsColumn.AllowEdit = false;

            GridColumn colType = viewPatterns.Columns.Add();
            colType.FieldName = Pattern.FieldsName.TypeId;
            colType.Caption = "Tipo";
            colType.Visible = true;
            colType.OptionsColumn.AllowEdit = false;
            RepositoryItemLookUpEdit cbxType = new RepositoryItemLookUpEdit();
            cbxType.ValueMember = PatternType.FieldsName.Id;
            cbxType.DisplayMember = PatternType.FieldsName.Name;

            PatternType _patternType = DBContractOne.CreateObject<PatternType>();

            cbxType.DataSource = _patternType.GetData();
            colType.ColumnEdit = cbxType;

            GridColumn colList = viewPatterns.Columns.Add();
            colList.FieldName = Pattern.FieldsName.ListNum;
            colList.Caption = "Lista";
            colList.Visible = true;
            colList.OptionsColumn.AllowEdit = false;
            RepositoryItemLookUpEdit cbxListNum = new RepositoryItemLookUpEdit();
            cbxListNum.ValueMember = PriceList.FieldsName.ListNum;
            cbxListNum.DisplayMember = PriceList.FieldsName.ListName;
                        
            // Price lists are read through a PriceList built on Program.GetCompanyDb() rather than
            // through DBContractOne like the other lookups.
            PriceList _priceList = new PriceList(Program.GetCompanyDb());

            cbxListNum.DataSource = _priceList.GetData();

            colList.ColumnEdit = cbxListNum;

            viewPatterns.CreateMenuExportLocalized();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {


                // Setting DialogResult before Close lets a caller that opened this form see OK.
                this.DialogResult = DialogResult.OK;


                this.Close();

            }
            catch (Exception ex)
            {

                this.ShowMessageError(ex);
            }

        }

        private void FillPatterns()
        {
            // Clearing the DataSource first makes the grid rebind fully even when the new source
            // is an equal list.
            grdPattern.DataSource = null;

            // Empty search text loads every pattern; any other text goes to PatternQuery.GetAllBy
            // as the filter.
            if (this.txtFind.Text == string.Empty)
                grdPattern.DataSource = DBContractOne.GetAll<Pattern>();
            else
                grdPattern.DataSource = PatternQuery.GetAllBy(this.txtFind.Text);
        }

        /// <summary>
        /// Reloads the focused pattern by key, which throws if none is focused, and replaces the
        /// tree with the tasks under it that match the search text; _colors is left as it was.
        /// </summary>
        private void FindTask()
        {
            Pattern pattern = this.GetPatternSelected();

            DataTable data = TaskQuery.GetAllByParentRecursiveByName(pattern.Id, this.txtFindTask.Text);

            this.grdItems.DataSource = data;
        }

        /// <summary>
        /// Reads the Id cell of the focused row, converts it with To&lt;int&gt; and fetches a fresh
        /// Pattern by key instead of reusing the row's object.
        /// </summary>
        public Pattern GetPatternSelected()
        {
            this.checkForPatternSelectect();

            int id = this.viewPatterns.GetFocusedRowCellValue(Pattern.FieldsName.Id).To<int>();

            return (Pattern)DBContractOne.GetByKey<Pattern>(id, "Pattern");
        }

        private void checkForPatternSelectect()
        {
            // An invalid focused handle, such as in an empty grid, is turned into an exception
            // whose text the handler shows to the user.
            if (!this.viewPatterns.IsValidRowHandle(this.viewPatterns.FocusedRowHandle))
                throw new Exception("Por favor, selecione um padrão.");
        }

        private void ShowPatternFormEditMode()
        {
            Pattern pattern = this.GetPatternSelected();

            this.ShowPattern(pattern);
        }

        public void ShowPattern(Pattern _pattern)
        {
            // Only a pattern in state None is marked Edit before the form gets it; other states
            // are kept.
            if (_pattern.StateRecord == eState.None)
                _pattern.StateRecord = eState.Edit;

            PatternForm form = new PatternForm(_pattern);

            form.Show();
            form.FormClosed += (object s, FormClosedEventArgs e1) =>
            {
                if (form.DialogResult != DialogResult.OK)
                    return;

                this.FillPatterns();
            };
        }

        #endregion

        /// <summary>
        /// Needs _pattern set; reloads the tree for its Id and then reloads that pattern's level
        /// colours.
        /// </summary>
        private void FillCompositions()
        {
            grdItems.DataSource = null;
            grdItems.DataSource = TaskQuery.GetAllByPattern(this._pattern.Id);

            this.FillColors();
        }
        private void FormatControlsItems()
        {
            TreeListColumn colId = grdItems.Columns.Add();
            colId.FieldName = Task.FieldsName.TaskCode;
            colId.Caption = Task.FieldsDescription.TaskCode;
            colId.Visible = true;

            TreeListColumn colName = grdItems.Columns.Add();
            colName.FieldName = Task.FieldsName.Name;
            colName.Caption = Task.FieldsDescription.Name;
            colName.Visible = true;

            TreeListColumn colUnitMeasures = grdItems.Columns.Add();
            colUnitMeasures.FieldName = Task.FieldsName.UnitMeasures;
            colUnitMeasures.Caption = Task.FieldsDescription.UnitMeasures;
            colUnitMeasures.Visible = true;

            TreeListColumn colDate = grdItems.Columns.Add();
            colDate.FieldName = Task.FieldsName.Date;
            colDate.Caption = Task.FieldsDescription.Date;
            colDate.Visible = true;

            // Applied after all four columns exist, so every tree column ends up both read-only
            // and not editable.
            foreach (TreeListColumn column in grdItems.Columns)
            {
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.ReadOnly = true;
            }
        }

        private void checkForCompositionSelectect()
        {
            // Needs both a focused pattern row and a focused tree node; either one missing gives
            // the same message.
            if (!this.viewPatterns.IsValidRowHandle(this.viewPatterns.FocusedRowHandle) || this.grdItems.FocusedNode == null)
                throw new Exception("Por favor, selecione um composição!");
        }

        public Task? GetCompositionSelected()
        {
            this.checkForCompositionSelectect();

            // The node's Id field is converted with To<int> and used to load the full Task by key.
            int id = this.grdItems.FocusedNode.GetValue("Id").To<int>();

            return (Task)DBContractOne.GetByKey<Task>(id, "Task");
        }

        private void ShowTaskFormAddMode(Task _task)
        {
            // Only tasks whose TaskTypeId equals the analytical enum value open TaskForm; any
            // other type just gets an error on the status bar.
            if (_task.TaskTypeId != (int)TaskTypeEnum.Analytical)
            {
                this.SetTextOnStatusBar("Selecione uma tarefa analítica!", BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
                return;
            }

            TaskForm form = new TaskForm(_task);

            form.Show();
            form.FormClosed += (object s, FormClosedEventArgs e1) =>
            {
                // On OK this reloads the pattern grid through FillPatterns; the task tree is not
                // reloaded here.
                if (form.DialogResult != DialogResult.OK)
                    return;

                this.FillPatterns();
            };
        }

        private void insemenuitemNewTask_Click(object sender, EventArgs e)
        {
            try
            {
                Task task = this.GetCompositionSelected();

                Pattern pattern = this.GetPatternSelected();

                // When the mask check for this pattern's mask and the task's code returns true, no
                // sublevel may be created under the task, so the handler stops with a status bar
                // error.
                if (CodeMask.ValidateAnalyticalBudget(pattern.Mask, task.TaskCode))
                {
                    this.SetTextOnStatusBar("Não é possível criar um Subnível em uma Tarefa Analítica!", BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
                    return;
                }

                // The focused task's Id becomes the parent id of the composition being added.
                this.ShowCompositionFormAddMode(task.Id);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }
        private void viewPatterns_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // This is the only place _pattern is assigned, so every later tree or colour
                // reload follows the last focused row.
                this._pattern = GetPatternSelected();

                FillCompositions();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void tblTasks_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Mirrors navBarTask_ActiveGroupChanged in the other direction, and sets the group
            // only when it differs, to avoid re-entering that handler.
            if (e.Page == this.partternPage && this.navBarTask.ActiveGroup != this._partternGroup)
            {
                this.navBarTask.ActiveGroup = this._partternGroup;
            }
            else if (e.Page == this.taskPage && this.navBarTask.ActiveGroup != this._taskGroup)
            {
                this.navBarTask.ActiveGroup = this._taskGroup;
            }
        }

        private void cmdEditCompostion_Click(object sender, EventArgs e)
        {
            try
            {
                // Whether the selected task is analytical is checked inside ShowTaskFormAddMode,
                // not here.
                var task = this.GetCompositionSelected();

                this.ShowTaskFormAddMode(task);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void grdItems_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Level comes from the node's Level field; the first TaskColor with that LevelId wins
            // if several match.
            var level = e.Node.GetValue(Task.FieldsName.Level).To<int>();

            var color = _colors.Where(c => c.LevelId == level).FirstOrDefault();

            if (color != null)
            {
                // Colours are stored as strings holding a signed ARGB integer: for example
                // "-16777216" is 0xFF000000, which gives opaque black; empty or null strings keep
                // the default appearance.
                if (!string.IsNullOrEmpty(color.BackColor))
                    e.Appearance.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(color.BackColor));

                if (!string.IsNullOrEmpty(color.ForeColor))
                    e.Appearance.ForeColor = System.Drawing.Color.FromArgb(Convert.ToInt32(color.ForeColor));
            }
        }

        private void FillColors()
        {
            // Loads only the colour rows whose PatternId equals the current pattern's Id and
            // replaces the whole list.
            _colors = DBContractOne.GetAll<TaskColor>(new KeyValuePair<string, object>(TaskColor.FieldsName.PatternId, _pattern.Id));
        }


        #endregion

        #region Exportações
        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using SaveFileDialog save = new SaveFileDialog();
            // The using declaration disposes the dialog when the method returns, on every path.
            save.DefaultExt = "xls";
            save.Filter = "excel|*.xls";
            if (save.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // Every node is expanded first, so the file holds the whole tree rather than only
                // its collapsed view.
                this.grdItems.ExpandAll();
                this.grdItems.ExportToXls(save.FileName);
                // Answering No leaves the file saved but unopened; Yes opens it with the system's
                // default application.
                if (MessageBox("Deseja abrir esse arquivo?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No)
                    return;
                DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(save.FileName);
            }
        }
        #endregion
    }
}
