/*
 * Manages company lookup, switching the source list between budgets and patterns, the step-editing
 * popups, and drag-and-drop that copies lines into the step tree grdSteps. Dragging starts in
 * grdItems: MouseDown records the press point, and MouseMove starts the drag once the cursor
 * leaves the system drag rectangle. While the drag is over grdSteps, DragOver stores the hovered
 * node in _nodeFocus, which the drop checks and the inserters later read. On drop,
 * optBudget/optTask choose what is copied, and each new line is saved through SaveItemBudgetLine,
 * whose returned Id becomes the parent of the next copied level. Step codes come from GetMaskCode,
 * which reads codes already saved under the parent, so lines are saved one at a time in order.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Budget;
using Task = ContractOne.DI.Budget.Task;
using ContractOne.DI.Settings;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Obberel.DI;
using Obberel.DI.B1.Itens;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using Factory = ContractOne.DI.Factory;

namespace ContractOne.UI.Budget
{
    public partial class BudgetLineForm : Obberel.UI.Form
    {
        /// <summary>
        /// Binds the company Id/name editors to a picker over CompanySource with permission
        /// filtering turned off, shows Id, name and database columns, and reacts after a record is
        /// resolved.
        /// </summary>
        private void FormatCompany()
        {
            var company = Factory.DBContractOne.CreateObject<CompanySource>();
            var query = new TableQuery(company, applyPermission: false);

            var choose = new ChooseFromListHelper(
              this.txtCompanyId,
              this.txtCompanyName,
              query,
              CompanySource.FieldsName.Id,
              CompanySource.FieldsName.CompanyName,
              "Empresas".i18n());

            choose.VisbleColumns.Add(CompanySource.FieldsName.Id);
            choose.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            choose.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);

            // The handler re-reads the chosen company, so the editor ends up holding the stored Id
            // rather than the picker row's value.
            choose.AfterTryGetRecord += this.ChooseCompanyAfterTryGetRecord;
        }
        private void ChooseCompanyAfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                // The record's Id is converted to int and loaded again from the database, and only
                // that reloaded company's Id is written back to the editor.
                var company = this.GetCompany(e.Record[CompanySource.FieldsName.Id].To<int>());

                this.txtCompanyId.EditValue = company.Id;
                // Dependent dimension data is refreshed once the company changes; the false
                // argument is passed as the code stands.
                _dimensionHelper.UpdateCenterConst(false);
            }
            catch (Exception ex)
            {
                // Failures here go to the status bar, not to a message box, so picking a company
                // never raises a dialog.
                this.SetTextBarError(ex.Message);
            }
        }
        private CompanySource GetCompany(int companyId)
        {
            // Loads by primary key; the second argument is the label passed to the data layer for
            // this entity.
            return Factory.DBContractOne.GetByKey<CompanySource>(companyId, "Empresa");
        }
        private void CheckIfCompanySelected()
        {
            // An empty or missing editor value counts as no company only if it converts to 0.
            if (txtCompanyId.EditValue.To<int>() == 0)
                throw new Exception("Empresa não selecionada");
        }
        private void FillControls()
        {
            this._binds.FillControls(this._budget);
        }
        /// <summary>
        /// This runs on every change of the option's checked state, not only when it becomes
        /// checked. It shows the budget picker, hides the pattern picker and reloads the budget
        /// list.
        /// </summary>
        private void optBudget_CheckedChanged(object sender, EventArgs e)
        {
            lblFilter.Text = "Orçamento";
            lblFilter.Visible = true;
            txtPatternId.Visible = false;
            txtPatternName.Visible = false;
            txtBudgetId.Visible = true;
            txtBudgetName.Visible = true;
            FillBudgets();
        }
        /// <summary>
        /// The mirror of optBudget_CheckedChanged: it shows the pattern picker, hides the budget
        /// picker and reloads the task list.
        /// </summary>
        private void optTask_CheckedChanged(object sender, EventArgs e)
        {
            lblFilter.Text = "Padrão";
            lblFilter.Visible = true;
            txtPatternId.Visible = true;
            txtPatternName.Visible = true;
            txtBudgetId.Visible = false;
            txtBudgetName.Visible = false;
            FillTasks();
        }
        private void cmdInsertStep_Click(object sender, EventArgs e)
        {
            try
            {
                // A fresh record in Insert state with no ParentId assigned here, so the popup
                // edits a new step that is not placed under any chosen node.
                var budget = Factory.DBContractOne.CreateObject<ContractOne.DI.Budget.Budget>();
                budget.StateRecord = eState.Insert;
                var budgetLine = new BudgetStepForm(budget, _budget);
                // Show is non-modal, so this method returns at once. The FormClosed handler
                // attached below still runs later, when the user closes the popup.
                budgetLine.Show();
                budgetLine.FormClosed += (s, e1) =>
                {
                    // The tree is reloaded only when the popup closes with OK. Cancelling or
                    // closing any other way leaves grdSteps unchanged.
                    if (budgetLine.DialogResult != DialogResult.OK) return;
                    FillSteps();
                };
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Opens the step popup for a new child of _parent. It follows the same Insert-state and
        /// reload-on-OK pattern as cmdInsertStep_Click, with ParentId set so the step is saved
        /// under the given node.
        /// </summary>
        private void ShowStepFormAddMode(DI.Budget.Budget _parent)
        {
            var budget = Factory.DBContractOne.CreateObject<ContractOne.DI.Budget.Budget>();
            budget.StateRecord = eState.Insert;
            budget.ParentId = _parent.Id;
            var budgetStepFormm = new BudgetStepForm(budget, _budget);
            budgetStepFormm.Show();
            budgetStepFormm.FormClosed += (sender, e) =>
            {
                if (budgetStepFormm.DialogResult != DialogResult.OK) return;
                FillSteps();
            };
        }
        /// <summary>
        /// Reuses the caller's record and flips it to Update, so the popup saves changes to the
        /// existing row instead of inserting one.
        /// </summary>
        private void ShowStepFormEditMode(DI.Budget.Budget _step)
        {
            _step.StateRecord = eState.Update;
            var budgetStep = new BudgetStepForm(_step, _budget);
            budgetStep.Show();
            budgetStep.FormClosed += (sender, e) =>
            {
                if (budgetStep.DialogResult != DialogResult.OK) return;
                FillSteps();
            };
        }
        private void menuitemNewStep_Click(object sender, EventArgs e)
        {
            try
            {
                // With no focused node, the lookup throws and the catch below shows the error.
                var _parent = GetStepSelected();
                // Lines of the Analitycal type may not have sub-levels added under them.
                if (_parent.BudgetTypeEnum == BudgetTypeEnum.Analitycal)
                {
                    throw new Exception("Não é possível criar um Subnível em uma Tarefa Analítica!");
                }
                this.ShowStepFormAddMode(_parent);

            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Reads the focused node's Id and reloads the whole record from the database. The caller
        /// therefore gets stored values, not the grid row's copy.
        /// </summary>
        public DI.Budget.Budget GetStepSelected()
        {
            var id = grdSteps.FocusedNode.GetValue("Id").To<int>();
            var budgetStep = Factory.DBContractOne.GetByKey<DI.Budget.Budget>(id, "Budget");
            return budgetStep;
        }
        /// <summary>
        /// Builds the payload for the manual drag started in grdItems_MouseMove: the focused node's
        /// Id as text.
        /// </summary>
        public string GetDragData(DevExpress.XtraTreeList.TreeList view)
        {
            var nodeId = view.FocusedNode.GetValue("Id").ToString();
            return nodeId;
        }
        private void grdItems_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                var tree = (TreeList)sender;
                // A drag is considered only while the left button is held and MouseDown stored a
                // start point.
                if (e.Button == System.Windows.Forms.MouseButtons.Left && _dragStartHitInfo != null)
                {
                    Size dragSize = SystemInformation.DragSize;
                    // Builds a rectangle of the system drag size centred on the press point. For
                    // example, with a 4x4 drag size and a press at (100,50), the rectangle starts
                    // at (98,48) and covers x 98–101 and y 48–51. Moving to (102,50) leaves it and
                    // starts the drag.
                    Rectangle dragRect = new Rectangle(new Point(_dragStartHitInfo.MousePoint.X - dragSize.Width / 2,
                        _dragStartHitInfo.MousePoint.Y - dragSize.Height / 2), dragSize);
                    if (!dragRect.Contains(new Point(e.X, e.Y)))
                    {
                        (sender as TreeList).DoDragDrop(this.GetDragData(tree), DragDropEffects.Copy | DragDropEffects.Move |
                            DragDropEffects.Scroll);
                        // DoDragDrop returns only after the drag ends. Clearing the start point
                        // afterwards makes one press start at most one drag.
                        _dragStartHitInfo = null;
                    }
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Wires the manual drag handlers and turns on node dragging and dropping for grdItems.
        /// Each call adds the handlers again, so a second call would run each handler twice per
        /// mouse event.
        /// </summary>
        public void SetEventDragAndDrop()
        {
            this.grdItems.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdItems_MouseMove);
            this.grdItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdItems_MouseDown);
            this.grdItems.AllowDrop = true;

            this.grdItems.OptionsBehavior.DragNodes = true;
            // Cells cannot be edited in this tree.
            this.grdItems.OptionsBehavior.Editable = false;
        }
        private void grdItems_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a plain left click, with no Ctrl/Shift/Alt held, arms a drag. Any other
                // press clears the stored start point, so MouseMove ignores it.
                if (e.Button == System.Windows.Forms.MouseButtons.Left && ModifierKeys == Keys.None)
                    _dragStartHitInfo = (sender as TreeList).CalcHitInfo(new Point(e.X, e.Y));
                else
                    _dragStartHitInfo = null;
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Allows Move only when the dragged node and the node under the cursor are different nodes
        /// with the same ParentNode, that is, siblings. Two root nodes both have a null parent and
        /// so also qualify. In every other case, including no node under the cursor, it returns
        /// None.
        /// </summary>
        private DragDropEffects GetDragDropEffect(DevExpress.XtraTreeList.TreeList tl, TreeListNode dragNode)
        {
            // Uses the live cursor position, converted to tree coordinates, rather than
            // coordinates passed by an event.
            Point mousePosition = tl.PointToClient(Control.MousePosition);
            var node = tl.CalcHitInfo(mousePosition).Node;

            if (dragNode != null && node != null && dragNode != node && dragNode.ParentNode == node.ParentNode)
                return DragDropEffects.Move;

            return DragDropEffects.None;
        }
        private void grdSteps_DragEnter(object sender, DragEventArgs e)
        {
            var tl = (DevExpress.XtraTreeList.TreeList)sender;
            var dragNode = this.GetDragNode(e.Data);
            // Copy is offered on entry only for nodes dragged from another tree. Otherwise the
            // effect set by the drag source stays as it is.
            if (dragNode != null && dragNode.TreeList != tl) e.Effect = DragDropEffects.Copy;
        }
        private void grdSteps_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                TreeListNode dragNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;

                e.Effect = GetDragDropEffect(sender as TreeList, dragNode);

                // DragEventArgs coordinates are in screen space, so they are converted before the
                // hit test.
                var hitInfo = grdSteps.CalcHitInfo(grdSteps.PointToClient(new Point(e.X, e.Y)));
                // Records the hovered node on every move. The drop's validation and AddNewItem
                // read this shared field, so it holds the last node the cursor passed over.
                _nodeFocus = hitInfo.Node;

                string[] arrayStringGridView = (string[])e.Data.GetData(typeof(string[]));
                var nodeCustomTree = e.Data.GetData(typeof(TreeListNode));

                // Neither payload format present: the effect computed above, which is None because
                // dragNode is null, is kept.
                if (arrayStringGridView == null && nodeCustomTree == null) return;

                if (arrayStringGridView != null) e.Effect = DragDropEffects.Copy;
                // Either format present overrides the sibling rule with Copy. The net result is
                // Copy whenever the data carries a string array or a TreeListNode, and None
                // otherwise.
                if (nodeCustomTree != null) e.Effect = DragDropEffects.Copy;
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }
        private TreeListNode GetDragNode(IDataObject data)
        {
            // GetData returns null when the data lacks this format, so callers get null for drags
            // that carry no node.
            var node = (TreeListNode)data.GetData(typeof(TreeListNode));
            return node;
        }
        private void grdSteps_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                TreeListNode dragNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
                var hitInfo = grdSteps.CalcHitInfo(grdSteps.PointToClient(new Point(e.X, e.Y)));

                string[] _dataArray = (string[])e.Data.GetData(typeof(string[]));
                var _dataNode = e.Data.GetData(typeof(TreeListNode));
                var hitType = hitInfo.HitInfoType;
                // Moves keyboard focus to the step tree before the insert runs.
                grdSteps.Select();
                // A drop on empty space, with no node hit, is accepted only in budget mode, where
                // the source branch is copied under the budget root. Other modes throw.
                if (hitInfo.Node == null)
                {
                    if (optBudget.Checked)
                        this.AddNewBudgetRoot(_dataNode);
                    else
                        throw new Exception("Selecione uma Etapa analítica!");
                }
                else
                {
                    if (this.optTask.Checked)
                    {
                        // The checks read _nodeFocus, the node last hovered in DragOver. Budget
                        // and task sources must land on an Analitycal line. Any other mode
                        // requires a Task line and adds a single item.
                        this.CheckIfBudgetSelectedAnalytical();
                        this.AddNewTask(_dataNode);
                    }
                    else if (optBudget.Checked)
                    {
                        this.CheckIfBudgetSelectedAnalytical();
                        this.AddNewBudget(_dataNode);
                    }
                    else
                    {
                        this.CheckIfTaskSelectedAnalytical();
                        this.AddNewItem(_dataNode);
                    }
                }
                // These steps run only after a successful insert. An exception from a check or an
                // inserter jumps to the catch and leaves the tree, cmbCalculate and _recalculate
                // untouched.
                FillSteps();
                cmbCalculate.Enabled = true;
                _recalculate = true;
                grdSteps.ExpandAll();
                // Restores focus to the node that was dropped on, so the user stays where the drop
                // happened after the reload.
                grdSteps.FocusedNode = _nodeFocus;
            }

            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Adds one item under the hovered Task line: it loads the item from the company database,
        /// rejects duplicates, then builds and saves one line.
        /// </summary>
        private void AddNewItem(object dataNode)
        {
            string nodeId = _nodeFocus.GetValue("Id").ToString();
            TreeListNode dataTreelist = (TreeListNode)dataNode;
            var itemCode = dataTreelist.GetValue("ItemCode").To<string>();

            var items = new Obberel.DI.B1.Itens.Item(Program.GetCompanyDb());
            items.ItemCode = itemCode;
            items.GetByKey();

            // The parameter of ValidaItem named nodeId receives the item code here, and stepId
            // receives the target line's Id.
            ValidaItem(itemCode, nodeId.To<int>());

            var budgetLine = Factory.DBContractOne.CreateObject<ContractOne.DI.Budget.Budget>();
            budgetLine.Description = items.ItemName;
            budgetLine.ParentId = nodeId.To<int>();
            budgetLine.PatternId = _budget.PatternId;
            budgetLine.RegistrationDate = DateTime.Now.Date;

            // The unit price comes from the budget's price entry for this item code, looked up or
            // created for _budget.Id.
            var budgetLinePrice = GetOrCreatePriceIfNoExists(_budget.Id, items.ItemCode);
            budgetLine.UnitPrice = budgetLinePrice.Price;
            budgetLine.BudgetCode = items.ItemCode;

            // Items with type "I" and Resource class become Material, and type "I" with Service
            // class become Service. Every other combination, for example type "I" with a third
            // class, falls to Manpower.
            if (items.ItemType == "I" && items.ItemClass == ItemClassType.Resource) budgetLine.BudgetTypeEnum = BudgetTypeEnum.Material;
            else if (items.ItemType == "I" && items.ItemClass == ItemClassType.Service) budgetLine.BudgetTypeEnum = BudgetTypeEnum.Service; 
            else budgetLine.BudgetTypeEnum = BudgetTypeEnum.Manpower;

            this.SaveItemBudgetLine(budgetLine);
        }
        /// <summary>
        /// Copies an Analitycal source line from the dragged node as a new child of the tree's
        /// focused node, then copies the source's descendants under the new line. The parent here
        /// is read from grdSteps.FocusedNode, while the drop check reads _nodeFocus.
        /// </summary>
        private void AddNewBudget(object dataNode)
        {
            var node = grdSteps.FocusedNode;
            string nodeId = node.GetValue("Id").ToString();
            TreeListNode dataTreelist = (TreeListNode)dataNode;
            var taskId = dataTreelist.GetValue("Id").To<int>();
            int newParentOfIdReturn = 0;

            var originBudget = Factory.DBContractOne.CreateObject<ContractOne.DI.Budget.Budget>();
            originBudget.Id = taskId;
            originBudget.GetByKey();

            // Only Analitycal sources can be dropped this way. The check runs before anything is
            // saved, so a rejected drop writes nothing.
            if (originBudget.BudgetTypeEnum != BudgetTypeEnum.Analitycal)
            {
                throw new Exception("A Etapa que está tentando inserir não é Analítica!");
            }

            var budgetLine = Factory.DBContractOne.CreateObject<ContractOne.DI.Budget.Budget>();
            budgetLine.Description = originBudget.Description;
            budgetLine.ParentId = nodeId.To<int>();
            budgetLine.PatternId = _budget.PatternId;
            budgetLine.RegistrationDate = DateTime.Now.Date;
            // A code and price are taken only when the source has a nonzero unit price. Otherwise
            // the new line keeps no code or price set here.
            if (originBudget.UnitPrice != 0)
            {
                var budgetLinePrice = GetOrCreatePriceIfNoExists(_budget.Id, originBudget.BudgetCode);
                budgetLine.UnitPrice = budgetLinePrice.Price;
                budgetLine.BudgetCode = originBudget.BudgetCode;
            }
            // The Id returned by the save becomes the parent for the recursive copy, so the header
            // must be saved first.
            newParentOfIdReturn = this.SaveItemBudgetLine(budgetLine);
            this.SaveRecursiveBudgetLine(newParentOfIdReturn, originBudget.Id);
        }
        /// <summary>
        /// Throws when a line for this item code already exists under the given step, so one item
        /// appears at most once per step.
        /// </summary>
        private void ValidaItem(string nodeId, int stepId)
        {
            BudgetLineConfig budgetLine = GetItemIfNoExists(stepId, nodeId);

            if (budgetLine != null)
                throw new Exception("Insumo já existente na Etapa selecionada!");

        }
        /// <summary>
        /// For a drop on empty space: loads the dragged line, checks that its parent's mask matches
        /// the current one, and copies the rows that GetAllByBudgetRecursive returns for that
        /// parent under the current budget's Id.
        /// </summary>
        private void AddNewBudgetRoot(object dataNode)
        {

            TreeListNode dataTreelist = (TreeListNode)dataNode;
            var taskId = dataTreelist.GetValue("Id").To<int>();

            var origin_Budget = Factory.DBContractOne.CreateObject<ContractOne.DI.Budget.Budget>();
            origin_Budget.Id = taskId;
            origin_Budget.GetByKey();
            this.ValidateMaskBudget(origin_Budget.ParentId);
            this.SaveRecursiveBudgetLine(_budget.Id, origin_Budget.ParentId);
        }
        /// <summary>
        /// Copies source rows in ascending Id order, keeping two cursors: originBudget is the
        /// source parent being followed and idParent is its copy. When a row's ParentId changes,
        /// the target parent switches to the Id of the row saved just before it. Trace with rows 11
        /// (parent 10), 12 (parent 11) and 13 (parent 11), starting at originBudget 10 and target
        /// T: 11 is saved under T as N11, 12 switches to parent N11 and is saved as N12, and 13
        /// keeps parent N11.
        /// </summary>
        private void SaveRecursiveBudgetLine(int idParent, int originBudget)
        {
            var originBudgetDataTable = BudgetQuery.GetAllByBudgetRecursive(originBudget);
            var view = originBudgetDataTable.DefaultView;
            // The parent-switch rule depends on this ascending Id order.
            view.Sort = "Id Asc";
            originBudgetDataTable = view.ToTable();
            int newParentOfIdReturn = 0;

            foreach (DataRow budgetLine in originBudgetDataTable.Rows)
            {
                if (budgetLine.Field<int>(ContractOne.DI.Budget.Budget.FieldsName.ParentId) != originBudget)
                {
                    idParent = newParentOfIdReturn;
                    originBudget = budgetLine.Field<int>(ContractOne.DI.Budget.Budget.FieldsName.ParentId);
                }

                var budgetLinePay = Factory.DBContractOne.CreateObject<DI.Budget.Budget>();
                budgetLinePay.Description = budgetLine.Field<string>(ContractOne.DI.Budget.Budget.FieldsName.Description);
                budgetLinePay.ParentId = idParent;
                budgetLinePay.PatternId = _budget.PatternId;
                budgetLinePay.OriginBudgetId = budgetLine.Field<int>(DI.Budget.Budget.FieldsName.Id);

                // Step and Analitycal rows get a fresh code under the new parent instead of the
                // source code, and a level derived from that code. Because each earlier sibling
                // has already been saved, GetMaskCode sees it and produces the next code.
                if (budgetLine.Field<int>(DI.Budget.Budget.FieldsName.BudgetTypeId) == (int)DI.Budget.BudgetTypeEnum.Step)
                {
                    budgetLinePay.BudgetCode = this.GetMaskCode(idParent);
                    budgetLinePay.BudgetTypeEnum = DI.Budget.BudgetTypeEnum.Step;
                    budgetLinePay.Level = CodeMask.GetLevel(budgetLinePay.BudgetCode);
                }
                else if (budgetLine.Field<int>(DI.Budget.Budget.FieldsName.BudgetTypeId) == (int)DI.Budget.BudgetTypeEnum.Analitycal)
                {
                    budgetLinePay.BudgetCode = GetMaskCode(idParent);
                    budgetLinePay.BudgetTypeEnum = BudgetTypeEnum.Analitycal;
                    budgetLinePay.Level = CodeMask.GetLevel(budgetLinePay.BudgetCode);
                }
                else if (budgetLine.Field<int>(DI.Budget.Budget.FieldsName.BudgetTypeId) == (int)DI.Budget.BudgetTypeEnum.Material
                    || budgetLine.Field<int>(DI.Budget.Budget.FieldsName.BudgetTypeId) == (int)DI.Budget.BudgetTypeEnum.Manpower)
                {
                    // Material and Manpower rows keep their source code and type. Their
                    // coefficient, BDI, social laws, totals and value fields are copied from the
                    // row, and the line's final UnitPrice is the row's UnitPrice.
                    var budgetLineBudget = GetOrCreatePriceIfNoExists(_budget.Id, budgetLine.Field<string>(DI.Budget.Budget.FieldsName.BudgetCode));

                    budgetLinePay.UnitPrice = budgetLineBudget.Price;
                    budgetLinePay.BudgetCode = budgetLine.Field<string>(DI.Budget.Budget.FieldsName.BudgetCode);
                    budgetLinePay.BudgetTypeEnum = (BudgetTypeEnum)budgetLine.Field<int>(DI.Budget.Budget.FieldsName.BudgetTypeId);
                    budgetLinePay.Coefficient = budgetLine[DI.Budget.Budget.FieldsName.Coefficient].To<decimal>();
                    budgetLinePay.BDI = budgetLine[DI.Budget.Budget.FieldsName.BDI].To<decimal>();
                    budgetLinePay.SocialLaws = budgetLine.Field<decimal>(DI.Budget.Budget.FieldsName.SocialLaws).To<decimal>();
                    budgetLinePay.TotalPrice = budgetLine[DI.Budget.Budget.FieldsName.TotalPrice].To<decimal>();
                    budgetLinePay.UnitPrice = budgetLine[DI.Budget.Budget.FieldsName.UnitPrice].To<decimal>();
                    budgetLinePay.ValueBDI = budgetLine[DI.Budget.Budget.FieldsName.ValueBDI].To<decimal>();
                    budgetLinePay.ValueSocialLaws = budgetLine[DI.Budget.Budget.FieldsName.ValueSocialLaws].To<decimal>();
                }
                else if(budgetLine.Field<int>(DI.Budget.Budget.FieldsName.BudgetTypeId) == (int)DI.Budget.BudgetTypeEnum.Task)
                {
                    // Task rows get a new code and level like steps, and carry over quantity,
                    // document totals and value fields. Rows of any other type are saved with only
                    // description, parent, pattern and origin Id.
                    budgetLinePay.BudgetTypeEnum = BudgetTypeEnum.Task;
                    budgetLinePay.BudgetCode = GetMaskCode(idParent);
                    budgetLinePay.Level = CodeMask.GetLevel(budgetLinePay.BudgetCode);
                    budgetLinePay.Quantity = budgetLine[DI.Budget.Budget.FieldsName.Quantity].To<decimal>();
                    budgetLinePay.DocTotal = budgetLine[DI.Budget.Budget.FieldsName.DoctTotal].To<decimal>();
                    budgetLinePay.DocTotalTax = budgetLine[DI.Budget.Budget.FieldsName.DoctTotalTax].To<decimal>();
                    budgetLinePay.ValueBDI = budgetLine[DI.Budget.Budget.FieldsName.ValueBDI].To<decimal>();
                    budgetLinePay.ValueSocialLaws = budgetLine[DI.Budget.Budget.FieldsName.ValueSocialLaws].To<decimal>();
                }
                   
                // Remembered so the next row whose ParentId differs can be attached under this
                // one.
                newParentOfIdReturn = this.SaveItemBudgetLine(budgetLinePay);
            }
        }

        /// <summary>
        /// Produces the next top-level code for the whole budget: it seeds the mask with "0" when
        /// the budget has no lines yet, otherwise with the last code found, and passes no parent
        /// prefix.
        /// </summary>
        private string GetMaskCode()
        {

            var dt = BudgetQuery.GetLastByBudget(_budget.Id);
            string returnmaskCode = string.Empty;
            if (dt.Rows.Count == 0)
            {
                returnmaskCode = CodeMask.GenerateCode(_budget.Mask, "0", string.Empty);

            }
            else
            {
                returnmaskCode = CodeMask.GenerateCode(_budget.Mask, dt.Rows[0][ContractOne.DI.Budget.Budget.FieldsName.BudgetCode].ToString(), string.Empty);
            }

            return returnmaskCode;
        }
        /// <summary>
        /// Produces the next code under parentId. It sorts the rows read for that parent by code,
        /// descending, and takes the first as the latest sibling code, or "0" when there are none.
        /// It then loads the parent so its own code can be passed to GenerateCode as the prefix.
        /// </summary>
        private string GetMaskCode(int parentId)
        {
            var dt = BudgetQuery.GetLastByBudget(parentId);
            var view = dt.DefaultView;
            view.Sort = ContractOne.DI.Budget.Budget.FieldsName.BudgetCode + " Desc";
            dt = view.ToTable();

            var budget = Factory.DBContractOne.CreateObject<ContractOne.DI.Budget.Budget>();
            budget.Id = parentId;
            // Loading the parent is needed only for its BudgetCode, which GenerateCode receives as
            // the prefix.
            budget.GetByKey();
            var currentBudgetCode = budget.BudgetCode;

            string returnmaskCode = string.Empty;
            if (dt.Rows.Count == 0)
            {
                returnmaskCode = CodeMask.GenerateCode(_budget.Mask, "0", budget.BudgetCode);

            }
            else
            {
                returnmaskCode = CodeMask.GenerateCode(_budget.Mask, dt.Rows[0][ContractOne.DI.Budget.Budget.FieldsName.BudgetCode].ToString(), budget.BudgetCode);
            }

            return returnmaskCode;
        }

        /// <summary>
        /// Copies a pattern's task tree depth-first. Each child task of originTaskID, in ascending
        /// Id order, becomes a line under idParent and is saved, and its own children are then
        /// copied under the new line. A task's whole subtree is therefore saved before its next
        /// sibling, and the recursion ends at tasks with no children.
        /// </summary>
        private void SaveRecursiveTaskLine(int idParent, int originTaskID)
        {
            var originTaskDataTable = TaskQuery.GetAllByParent(originTaskID, Program.GetCompanyDb());
            var view = originTaskDataTable.DefaultView;
            view.Sort = "Id Asc";
            originTaskDataTable = view.ToTable();
            int newParentOfIdReturn = 0;

            foreach (DataRow task in originTaskDataTable.Rows)
            {
                var budgetLine = Factory.DBContractOne.CreateObject<DI.Budget.Budget>();
                budgetLine.Description = task.Field<string>(Task.FieldsName.Name);
                budgetLine.ParentId = idParent;
                budgetLine.PatternId = _budget.PatternId;
                budgetLine.OriginTaskId = task.Field<int>(Task.FieldsName.Id);
                // A code is generated for every task line, whatever its type, from the codes
                // already saved under idParent.
                budgetLine.BudgetCode = this.GetMaskCode(idParent);

                // Only Material tasks get a price and coefficient. Their BDI and social laws come
                // from the task row when the budget's UseDBI and UseLS flags are set, and from the
                // budget's own defaults when they are not.
                if (task.Field<int>(DI.Budget.Task.FieldsName.TaskTypeId) == (int)TaskTypeEnum.Material)
                {

                    var budgetLinePrice = GetOrCreatePriceIfNoExists(_budget.Id, task.Field<string>(Task.FieldsName.TaskCode));
                    budgetLine.UnitPrice = budgetLinePrice.Price;
                    budgetLine.Coefficient = task.Field<int>(Task.FieldsName.Coefficient).To<decimal>();
                    if (_budget.UseDBI)
                        budgetLine.BDI = task.Field<string>(DI.Budget.Budget.FieldsName.BDI).To<decimal>();
                    else
                        budgetLine.BDI = _budget.BDI;

                    if (_budget.UseLS)
                        budgetLine.SocialLaws = task.Field<string>(DI.Budget.Budget.FieldsName.SocialLaws).To<decimal>();
                    else
                        budgetLine.SocialLaws = _budget.SocialLaws;
                }
                newParentOfIdReturn = this.SaveItemBudgetLine(budgetLine);
                // The saved line's Id becomes the parent for this task's children.
                this.SaveRecursiveTaskLine(newParentOfIdReturn, task.Field<int>(DI.Budget.Task.FieldsName.Id));
            }
        }
        /// <summary>
        /// Loads the line under _nodeFocus and throws unless it is of the Analitycal type.
        /// </summary>
        private void CheckIfBudgetSelectedAnalytical()
        {
            string nodeId = _nodeFocus.GetValue("Id").ToString();

            var budgetLine = Factory.DBContractOne.CreateObject<ContractOne.DI.Budget.Budget>();
            budgetLine.Id = nodeId.To<int>();
            budgetLine.GetByKey();

            if (budgetLine.BudgetTypeEnum != BudgetTypeEnum.Analitycal)
                throw new Exception("Selecione uma etapa analítica!");
        }
        /// <summary>
        /// Despite its name, this requires the hovered line to be of the Task type, the only valid
        /// target for dropping a single item.
        /// </summary>
        private void CheckIfTaskSelectedAnalytical()
        {
            string nodeId = _nodeFocus.GetValue("Id").ToString();

            var budgetLine = Factory.DBContractOne.CreateObject<ContractOne.DI.Budget.Budget>();
            budgetLine.Id = nodeId.To<int>();
            budgetLine.GetByKey();

            if (budgetLine.BudgetTypeEnum != BudgetTypeEnum.Task)
                throw new Exception("Selecione uma Tarefa!");
        }

        /// <summary>
        /// Throws when BudgetQuery.GetByOriginTask reports an existing line copied from this task.
        /// </summary>
        private void ValidateTask(int taskId)
        {
            var exists = BudgetQuery.GetByOriginTask(taskId);
            if (exists)
                throw new Exception("Tarefa existente na etapa!");
        }

        /// <summary>
        /// Loads the record idParent and compares its Mask with txtMask.Text. Codes generated from
        /// one mask would not fit a tree built with another, so a mismatch throws before anything
        /// is copied.
        /// </summary>
        private void ValidateMaskBudget(int idParent)
        {
            var origin_Budget = Factory.DBContractOne.CreateObject<DI.Budget.Budget>();
            origin_Budget.Id = idParent;
            origin_Budget.GetByKey();
            if (origin_Budget.Mask != txtMask.Text)
                throw new Exception("O formato da máscara do Orçamento no qual deseja inserir difere do Orçamento atual!");
        }


    }
}
