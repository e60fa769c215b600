/*
 * Turns analytical tasks into budget lines, removes lines, and keeps line, stage and budget totals
 * current after grid edits on the BudgetLineForm. A dropped task and its descendant tasks are
 * copied into new Budget rows, and their item prices are kept in BudgetLineConfig rows keyed by
 * budget id and item code. The form-level _budget supplies the mask, pattern, price list and the
 * BDI and SocialLaws defaults. Most writes go through SaveItemBudgetLine or
 * SaveItemBudgetLineConfig, which act on the object's StateRecord, so callers set StateRecord
 * first. Price and quantity edits change both the grid's DataTable rows and the stored objects,
 * then set _recalculate and enable cmbCalculate so that CalculateBudget can refresh the header
 * totals.
 */
using ContractOne.DI;
using ContractOne.DI.Budget;
using DevExpress.XtraTreeList.Menu;
using Obberel.DI;
using Obberel.DI.B1.Helpers;
using Obberel.Framework;
using Obberel.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraTreeList;
using Factory = ContractOne.DI.Factory;

namespace ContractOne.UI.Budget
{
    public partial class BudgetLineForm : Obberel.UI.Form
    {        
        /// <summary>
        /// Copies the task in dataNode, which must be a TreeListNode or the cast throws, into a new
        /// line under the focused node _nodeFocus. Every task that
        /// TaskQuery.GetAllByParentRecursive returns for it is then added too. All of these
        /// descendants get the top line's new id as ParentId, so they sit in one flat level under
        /// it rather than under their own task parents.
        /// </summary>
        private void AddNewTask(object dataNode)
        {
            // The focused node's id becomes the new line's ParentId and the parent that
            // FillMaskCode numbers from.
            string FilhoId = _nodeFocus.GetValue("Id").ToString();
            TreeListNode node = (TreeListNode)dataNode;
            int NovoId = node.GetValue("Id").To<int>();
            int new_parentId = 0;

            ContractOne.DI.Budget.Task objTask = Factory.DBContractOne.CreateObject<ContractOne.DI.Budget.Task>();

            ValidateTask(NovoId);

            objTask.Id = NovoId;
            objTask.GetByKey();

            // Only analytical tasks can be inserted. Any other type throws here, before this
            // method has saved anything.
            if (objTask.TaskTypeEnum != TaskTypeEnum.Analytical)
                throw new Exception("A Tarefa na qual está tentando inserir não é analítica!");

            ContractOne.DI.Budget.Budget objBudget = Factory.DBContractOne.CreateObject<ContractOne.DI.Budget.Budget>();
            objBudget.Description = objTask.Name;
            objBudget.ParentId = FilhoId.To<int>();
            objBudget.PatternId = _budget.PatternId;
            objBudget.RegistrationDate = DateTime.Now.Date;
            objBudget.BudgetTypeEnum = BudgetTypeEnum.Step;
            // The code comes from the mask, the parent's code and the last sibling's code, and
            // Level is then derived from that code.
            objBudget.BudgetCode = FillMaskCode(FilhoId.To<int>());
            objBudget.Level = CodeMask.GetLevel(objBudget.BudgetCode);
            objBudget.OriginTaskId = objTask.Id;
            objBudget.UnitMeasures = objTask.UnitMeasures;

            // UseDBI picks between the task's own BDI and the budget-wide value. UseLS does the
            // same below for SocialLaws.
            if (_budget.UseDBI)
                objBudget.BDI = objTask.BDI;
            else
                objBudget.BDI = _budget.BDI;

            if (_budget.UseLS)
                objBudget.SocialLaws = objTask.SocialLaws;
            else
                objBudget.SocialLaws = _budget.SocialLaws;

            if (objTask.TaskTypeEnum == TaskTypeEnum.Material ||
                objTask.TaskTypeEnum == TaskTypeEnum.Service ||
                objTask.TaskTypeEnum == TaskTypeEnum.Manpower)

            {
                ContractOne.DI.Budget.BudgetLineConfig objBudgetLineConfig = GetOrCreatePriceIfNoExists(_budget.Id, objTask.TaskCode);
                
                objBudget.UnitPrice = objBudgetLineConfig.Price;
                objBudget.BudgetCode = objTask.TaskCode;
                objBudget.Coefficient = objTask.Coefficient;


                if (objTask.TaskTypeEnum == TaskTypeEnum.Material)
                    objBudget.BudgetTypeEnum = BudgetTypeEnum.Material;
                else
                    objBudget.BudgetTypeEnum = BudgetTypeEnum.Service;
            }


            // SaveItemBudgetLine returns a non-zero id only on its New branch. That id is the
            // ParentId for every descendant line created in the loop below.
            new_parentId = SaveItemBudgetLine(objBudget);


            DataTable dtTask = TaskQuery.GetAllByParentRecursive(NovoId, Program.GetCompanyDb());

            DataView objDtView = dtTask.DefaultView;
            // Setting Sort affects only the view, not dtTask.Rows. ToTable copies the rows in Id
            // order, so the descendants are inserted in ascending task id.
            objDtView.Sort = "Id Asc";

            dtTask = objDtView.ToTable();

            foreach (DataRow dr in dtTask.Rows)
            {
                int _saveId = 0;

                // Each row only supplies an id, so the full Task is loaded again by that key.
                objTask = Factory.DBContractOne.GetByKey<ContractOne.DI.Budget.Task>(dr.Field<int>(ContractOne.DI.Budget.Task.FieldsName.Id), "Task");

                objBudget = Factory.DBContractOne.CreateObject<ContractOne.DI.Budget.Budget>();

                objBudget.Description = objTask.Name;
                objBudget.ParentId = new_parentId;
                objBudget.PatternId = _budget.PatternId;
                objBudget.OriginTaskId = objTask.Id;
                objBudget.BudgetTypeEnum = BudgetTypeEnum.Step;
                objBudget.UnitMeasures = objTask.UnitMeasures;

                // Material, Service and Manpower tasks take their UnitPrice from the budget's
                // price config for their TaskCode, copy that code and the coefficient, and start
                // at Quantity 1. Tasks of any other type stay Step lines with no price or code
                // set. Of these, only Service and Manpower set SocialLaws.
                if (objTask.TaskTypeEnum == TaskTypeEnum.Material)
                {
                    ContractOne.DI.Budget.BudgetLineConfig objBudgetLineConfig = GetOrCreatePriceIfNoExists(_budget.Id, objTask.TaskCode);

                    objBudget.UnitPrice = objBudgetLineConfig.Price;
                    objBudget.BudgetCode = objTask.TaskCode;
                    objBudget.BudgetTypeEnum = BudgetTypeEnum.Material;
                    objBudget.Coefficient = objTask.Coefficient;
                    objBudget.Quantity = 1;
                }
                else if (objTask.TaskTypeEnum == TaskTypeEnum.Service)
                {
                    ContractOne.DI.Budget.BudgetLineConfig objBudgetLineConfig = GetOrCreatePriceIfNoExists(_budget.Id, objTask.TaskCode);

                    objBudget.UnitPrice = objBudgetLineConfig.Price;
                    objBudget.BudgetCode = objTask.TaskCode;
                    objBudget.BudgetTypeEnum = BudgetTypeEnum.Service;
                    objBudget.Coefficient = objTask.Coefficient;
                    objBudget.Quantity = 1;

                    if (_budget.UseLS)
                        objBudget.SocialLaws = objTask.SocialLaws;
                    else
                        objBudget.SocialLaws = _budget.SocialLaws;
                }
                else if (objTask.TaskTypeEnum == TaskTypeEnum.Manpower)
                {
                    ContractOne.DI.Budget.BudgetLineConfig objBudgetLineConfig = GetOrCreatePriceIfNoExists(_budget.Id, objTask.TaskCode);

                    objBudget.UnitPrice = objBudgetLineConfig.Price;
                    objBudget.BudgetCode = objTask.TaskCode;
                    objBudget.BudgetTypeEnum = BudgetTypeEnum.Manpower;
                    objBudget.Coefficient = objTask.Coefficient;
                    objBudget.Quantity = 1;

                    if (_budget.UseLS)
                        objBudget.SocialLaws = objTask.SocialLaws;
                    else
                        objBudget.SocialLaws = _budget.SocialLaws;
                }

                if (_budget.UseDBI)
                    objBudget.BDI = objTask.BDI;
                else
                    objBudget.BDI = _budget.BDI;

                _saveId = SaveItemBudgetLine(objBudget);
            }                        
        }
        
        /// <summary>
        /// Builds the next child code under parentId. Siblings at Level 0 are dropped, and of the
        /// rest the one with the highest Id, not the highest code, supplies the previous code. When
        /// no sibling is left, "0" is passed as the previous code.
        /// </summary>
        private string FillMaskCode(int parentId)
        {            
            List<ContractOne.DI.Budget.Budget> ListBudget = Factory.DBContractOne.GetAll<ContractOne.DI.Budget.Budget>(new KeyValuePair<string, object>(ContractOne.DI.Budget.Budget.FieldsName.ParentId, parentId));
            ListBudget = ListBudget.OrderByDescending(b => b.Id).ToList();
            ListBudget = ListBudget.Where(g => g.Level != 0).ToList();

            // The parent is loaded only for its BudgetCode, which GenerateCode receives together
            // with the mask and the previous code.
            ContractOne.DI.Budget.Budget objBudgetRoot = Factory.DBContractOne.CreateObject<ContractOne.DI.Budget.Budget>();
            objBudgetRoot.Id = parentId;
            objBudgetRoot.GetByKey();

            string rootCode = objBudgetRoot.BudgetCode;
            string newCode = string.Empty;

            if (ListBudget.Count == 0)
            {
                newCode = CodeMask.GenerateCode(_budget.Mask, "0", objBudgetRoot.BudgetCode);
            }
            else 
            {
                newCode = CodeMask.GenerateCode(_budget.Mask, ListBudget[0].BudgetCode, objBudgetRoot.BudgetCode);
            }

            return newCode;
        }

        /// <summary>
        /// Returns the price config for itemCode in the current budget. When none exists, it
        /// creates one priced by B1Helper.GetItemPrice from _budget.ListPriceId and stores it with
        /// Add at once, so the first call for a code writes a row. The lookup filters on
        /// _budget.Id, and the callers in this file pass _budget.Id as budjetId.
        /// </summary>
        private DI.Budget.BudgetLineConfig GetOrCreatePriceIfNoExists(int budjetId, string itemCode)
        {
            DI.Budget.BudgetLineConfig objBudgetLineConfig =   Factory.DBContractOne.GetAll<DI.Budget.BudgetLineConfig>(new KeyValuePair<string, object>(DI.Budget.BudgetLineConfig.FieldsName.BudgetId, _budget.Id),new KeyValuePair<string, object>(DI.Budget.BudgetLineConfig.FieldsName.ItemCode, itemCode)).FirstOrDefault();

            if(objBudgetLineConfig==null)
            {
                objBudgetLineConfig = Factory.DBContractOne.CreateObject<DI.Budget.BudgetLineConfig>();

                // The company database here comes from Connection.Instance. Other queries in this
                // file use Program.GetCompanyDb().
                String companyDB = Connection.Instance.ConnectionParameter.CompanyDb;
                objBudgetLineConfig.BudgetId = budjetId;
                objBudgetLineConfig.ItemCode = itemCode;
                objBudgetLineConfig.Price = B1Helper.GetItemPrice(itemCode, _budget.ListPriceId, companyDB).Price;

                objBudgetLineConfig.Add();
            }

            return objBudgetLineConfig;
        }

        /// <summary>
        /// A lookup only: it returns null when the budget has no config for the code and never
        /// creates one.
        /// </summary>
        private DI.Budget.BudgetLineConfig GetItemIfNoExists(int budjetId, string itemCode)
        {
            DI.Budget.BudgetLineConfig objBudgetLineConfig = Factory.DBContractOne.GetAll<DI.Budget.BudgetLineConfig>(new KeyValuePair<string, object>(DI.Budget.BudgetLineConfig.FieldsName.BudgetId, _budget.Id), new KeyValuePair<string, object>(DI.Budget.BudgetLineConfig.FieldsName.ItemCode, itemCode)).FirstOrDefault();

            return objBudgetLineConfig;
        }

        /// <summary>
        /// Hands the insert to BudgetQuery and returns the id it reports.
        /// </summary>
        private int InsertBudgetLine(ContractOne.DI.Budget.Budget _itemBudget)
        {
            return BudgetQuery.InsertBudgetLine(_itemBudget);
        }

        /// <summary>
        /// Acts on StateRecord. New inserts, Removed calls Remove, Modified calls Update, and
        /// Consultation does nothing. Only New yields a non-zero id; every other state returns 0.
        /// </summary>
        private int SaveItemBudgetLine(ContractOne.DI.Budget.Budget _itemBudget)
        {
            int id = 0;

            switch (_itemBudget.StateRecord)
            {
                case eState.New:
                    id = InsertBudgetLine(_itemBudget);
                    break;

                case eState.Consultation:
                    break;

                case eState.Removed:
                    _itemBudget.Remove();
                    break;

                case eState.Modified:
                    _itemBudget.Update();
                    break;
            }

            return id;
        }

        /// <summary>
        /// The same StateRecord dispatch for price configs, without a return value.
        /// </summary>
        private void SaveItemBudgetLineConfig(ContractOne.DI.Budget.BudgetLineConfig _lineConfig)
        {
            switch (_lineConfig.StateRecord)
            {
                case eState.New:
                    _lineConfig.Add();
                    break;

                case eState.Consultation:
                    break;

                case eState.Removed:
                    _lineConfig.Remove();
                    break;

                case eState.Modified:
                    _lineConfig.Update();
                    break;
            }
        }
        
        /// <summary>
        /// Runs on every CheckedChanged, for checking and unchecking alike. It unbinds the grid and
        /// hides the budget and pattern filter fields.
        /// </summary>
        private void optInsumo_CheckedChanged(object sender, EventArgs e)
        {
            grdItems.DataSource = null;            
            lblFilter.Visible = false;
            txtBudgetId.Visible = false;
            txtBudgetName.Visible = false;
            txtPatternId.Visible = false;
            txtPatternName.Visible = false;
        }

        /// <summary>
        /// The controls are formatted first. Clearing DataSource before rebinding makes the grid
        /// drop the old result before the ItemQuery rows for txtFind are bound.
        /// </summary>
        private void FillItens() 
        {
            FormatControlItems();
            
            grdItems.DataSource = null;
            grdItems.DataSource = ItemQuery.GetItens(Program.GetCompanyDb(), txtFind.Text);
        }

        private void grdSteps_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Errors from removal, including those from the confirmation and the saves, are shown to
        /// the user and not rethrown.
        /// </summary>
        private void MenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveBudgetLine();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Answering No returns with nothing changed. Otherwise every row under the selected line
        /// is removed first, then the selected line, and FillSteps reloads the grid.
        /// </summary>
        private void RemoveBudgetLine()
        {
            if (MessageBox("Deseja remover permanentemente o item selecionado?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            ContractOne.DI.Budget.Budget _lineBudget = GetStepSelected();
           
            DataTable dt = BudgetQuery.GetAllByBudgetRecursive(_lineBudget.Id);

            foreach (DataRow dr in dt.Rows)
            {
                // The object is never loaded. Only its Id and the Removed state are set before it
                // is saved.
                ContractOne.DI.Budget.Budget objBudget = Factory.DBContractOne.CreateObject<ContractOne.DI.Budget.Budget>();

                objBudget.Id = dr.Field<int>(ContractOne.DI.Budget.Budget.FieldsName.Id);
                objBudget.StateRecord = eState.Removed;

                SaveItemBudgetLine(objBudget);
                // The config check runs after the row is removed, so that row no longer counts as
                // a user of its code.
                RemoveBudgetLineConfig(dr.Field<string>(ContractOne.DI.Budget.Budget.FieldsName.BudgetCode));
            }

            _lineBudget.StateRecord = eState.Removed;
            SaveItemBudgetLine(_lineBudget);
            RemoveBudgetLineConfig(_lineBudget.BudgetCode);

            FillSteps();
        }

        /// <summary>
        /// The price setting is removed only when no line under budget _budget.Id still carries
        /// this code. A code still found there keeps its setting.
        /// </summary>
        private void RemoveBudgetLineConfig(string _itemCode) 
        {
            DataRow objBudget = BudgetQuery.GetAllByBudgetRecursive(_budget.Id).AsEnumerable().FirstOrDefault(c => !c.IsNull(DI.Budget.Budget.FieldsName.BudgetCode) && c.Field<string>(DI.Budget.Budget.FieldsName.BudgetCode) == _itemCode);
            DI.Budget.BudgetLineConfig objBudgetLineConfig = Factory.DBContractOne.GetAll<DI.Budget.BudgetLineConfig>(new KeyValuePair<string, object>(DI.Budget.BudgetLineConfig.FieldsName.BudgetId, _budget.Id), new KeyValuePair<string, object>(DI.Budget.BudgetLineConfig.FieldsName.ItemCode, _itemCode)).FirstOrDefault();            

            // Both conditions must hold: no line left with the code, and an existing config. In
            // every other case nothing is changed.
            if (objBudget == null)
            {
                if (objBudgetLineConfig != null)
                {
                    objBudgetLineConfig.StateRecord = eState.Removed;
                    SaveItemBudgetLineConfig(objBudgetLineConfig);
                }                
            }
        }

        /// <summary>
        /// Material lines are refused with an exception, which the catch below shows. Other types
        /// open the step form in edit mode.
        /// </summary>
        private void menuitemEditStep_Click(object sender, EventArgs e)
        {
            try
            {
                ContractOne.DI.Budget.Budget _lineBudget = GetStepSelected();

                if (_lineBudget.BudgetTypeEnum == BudgetTypeEnum.Material)
                {
                    throw new Exception("Não é possível editar um insumo!");
                }

                ShowStepFormEditMode(_lineBudget);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void cmbCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                CalculateBudget();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Loads the budget total and the BDI and LS sums from BudgetQuery; row 0 of the tax table
        /// must exist or the indexer throws. DocTotalTax is DocTotal + ValueBDI + ValueSocialLaws;
        /// for example 1000 + 250 + 80 = 1330.
        /// </summary>
        private void CalculateBudget() 
        {
            decimal totalEtapa = BudgetQuery.GetBudgetTotal(_budget.Id);
            // A fresh copy of the budget is loaded and saved as Modified. The _budget field itself
            // is not updated here.
            ContractOne.DI.Budget.Budget objBudget = Factory.DBContractOne.GetByKey<ContractOne.DI.Budget.Budget>(_budget.Id, "Budget");

            DataTable dtBdiLS = BudgetQuery.GetBudgetTotalTax(_budget.Id);

            objBudget.DocTotal = totalEtapa;
            objBudget.ValueBDI = dtBdiLS.Rows[0]["BDI"].To<decimal>();
            objBudget.ValueSocialLaws = dtBdiLS.Rows[0]["LS"].To<decimal>();
            objBudget.DocTotalTax = objBudget.DocTotal + objBudget.ValueBDI + objBudget.ValueSocialLaws;

            objBudget.StateRecord = eState.Modified;
            SaveItemBudgetLine(objBudget);

            // The text boxes show the raw ToString of each value, so the current culture's number
            // format applies.
            this.txtValueBudget.Text = totalEtapa.ToString();
            this.txtTotalBdi.Text = dtBdiLS.Rows[0]["BDI"].ToString();
            this.txtTotalLS.Text = dtBdiLS.Rows[0]["LS"].ToString();
            this.txtTotal.Text = objBudget.DocTotalTax.ToString();

            // Clears the pending-recalculation flag. The button stays disabled until the next
            // price or quantity edit.
            _recalculate = false;

            cmbCalculate.Enabled = false;
        }

        /// <summary>
        /// Spreads the edited unit price to every grid row with the same BudgetCode, the edited row
        /// included, and recomputes each: TotalPrice = price × quantity, ValueBDI = TotalPrice ×
        /// BDI / 100, and for Service rows ValueSocialLaws = TotalPrice × SocialLaws / 100. For
        /// example, price 12.50, quantity 4 and BDI 20 give 50 and 10. Each parent stage is then
        /// re-totalled.
        /// </summary>
        private void UpdatePriceBudgetLine(DataRowView row)
        {
            // Drawing is suspended while many rows change, until the EndUpdate at the end.
            grdSteps.BeginUpdate();

            DataTable dt = grdSteps.DataSource as DataTable;

            object itemCode = row[ContractOne.DI.Budget.Budget.FieldsName.BudgetCode];

            // Rows with a null code are skipped.
            List<DataRow> _rows = dt.AsEnumerable().Where(c=> !c.IsNull(ContractOne.DI.Budget.Budget.FieldsName.BudgetCode) && c.Field<string>(ContractOne.DI.Budget.Budget.FieldsName.BudgetCode) == itemCode.ToString()).ToList();
            List<int> parentIds = new List<int>();

            foreach (DataRow r in _rows)
            {
                r[ContractOne.DI.Budget.Budget.FieldsName.UnitPrice] = row[ContractOne.DI.Budget.Budget.FieldsName.UnitPrice];
                r[ContractOne.DI.Budget.Budget.FieldsName.TotalPrice] = r[ContractOne.DI.Budget.Budget.FieldsName.UnitPrice].To<decimal>() * r[ContractOne.DI.Budget.Budget.FieldsName.Quantity].To<decimal>();

                // Each matching row is reloaded by Id and given the grid's new values, so the
                // stored line matches the grid.
                DI.Budget.Budget _currentObjBudget = Factory.DBContractOne.GetByKey<DI.Budget.Budget>(r[ContractOne.DI.Budget.Budget.FieldsName.Id].To<int>());

                _currentObjBudget.UnitPrice = r[ContractOne.DI.Budget.Budget.FieldsName.UnitPrice].To<decimal>();
                _currentObjBudget.TotalPrice = r[ContractOne.DI.Budget.Budget.FieldsName.TotalPrice].To<decimal>();

                decimal _rat = r[ContractOne.DI.Budget.Budget.FieldsName.BDI].To<decimal>() / 100M;
                decimal _ratValue = _currentObjBudget.TotalPrice * _rat;

                _currentObjBudget.ValueBDI = _ratValue;
                r[ContractOne.DI.Budget.Budget.FieldsName.ValueBDI] = _ratValue;

                // The direct cast unboxes the cell, so the column must hold the enum's underlying
                // type.
                if ((BudgetTypeEnum)r[ContractOne.DI.Budget.Budget.FieldsName.BudgetTypeId] == BudgetTypeEnum.Service)
                {
                    decimal _ls = (r[ContractOne.DI.Budget.Budget.FieldsName.SocialLaws].To<decimal>() / 100M);
                    decimal _resultLs = r[ContractOne.DI.Budget.Budget.FieldsName.TotalPrice].To<decimal>() * _ls;

                    _currentObjBudget.ValueSocialLaws = _resultLs;

                    r[ContractOne.DI.Budget.Budget.FieldsName.ValueSocialLaws] = _currentObjBudget.ValueSocialLaws;
                }

                _currentObjBudget.StateRecord = eState.Modified;
                SaveItemBudgetLine(_currentObjBudget);

                // A stage shared by several matched rows is added more than once; Distinct below
                // handles it once.
                parentIds.Add(r[ContractOne.DI.Budget.Budget.FieldsName.ParentId].To<int>());

                // Runs once per matched row, always with the edited row's code and price.
                UpdatePricesBudget(_budget.Id, row[ContractOne.DI.Budget.Budget.FieldsName.BudgetCode].ToString(), row[ContractOne.DI.Budget.Budget.FieldsName.UnitPrice].To<decimal>());
            }

            ////Update etapa
            foreach (int idParent in parentIds.Distinct())
            {
                DI.Budget.Budget _parentBudget = Factory.DBContractOne.GetByKey<DI.Budget.Budget>(idParent);

                // Each distinct stage of the matched rows is re-totalled. The stage row must be in
                // the grid's table, because the code reads [0] directly.
                List<DataRow> _parentRow = dt.AsEnumerable().Where(c => c.Field<int>(ContractOne.DI.Budget.Budget.FieldsName.Id) == idParent).ToList();

                // The stage quantity is read as a decimal before it multiplies the totals.
                decimal qtd = _parentRow[0][ContractOne.DI.Budget.Budget.FieldsName.Quantity].To<decimal>();

                // The stage total is the sum of TotalPrice over every row GetAllByBudgetRecursive
                // returns, times the stage quantity. For example, children of 50 and 30 with
                // quantity 2 give 160; a BDI of 10 then gives ValueBDI 16.
                DataTable dtTotal = BudgetQuery.GetAllByBudgetRecursive(idParent);

                decimal totalEtapa = 0;

                foreach (DataRow dr in dtTotal.Rows)
                {
                    totalEtapa += dr[ContractOne.DI.Budget.Budget.FieldsName.TotalPrice].To<decimal>();
                }

                _parentRow[0][ContractOne.DI.Budget.Budget.FieldsName.TotalPrice] = (totalEtapa * qtd);

                decimal rat = _parentRow[0][ContractOne.DI.Budget.Budget.FieldsName.BDI].To<decimal>() / 100M;
                _parentRow[0][ContractOne.DI.Budget.Budget.FieldsName.ValueBDI] = _parentRow[0][ContractOne.DI.Budget.Budget.FieldsName.TotalPrice].To<decimal>() * rat;

                DI.Budget.Budget _pusObjBudget = Factory.DBContractOne.GetByKey<DI.Budget.Budget>(_parentRow[0][ContractOne.DI.Budget.Budget.FieldsName.Id].To<int>());
                _pusObjBudget.TotalPrice = _parentRow[0][ContractOne.DI.Budget.Budget.FieldsName.TotalPrice].To<decimal>();
                _pusObjBudget.ValueBDI = _parentRow[0][ContractOne.DI.Budget.Budget.FieldsName.ValueBDI].To<decimal>();

                // Element 1 of TotalTaskLine's result, scaled by qtd, becomes the stage's
                // ValueSocialLaws.
                decimal[] arrTasks = TotalTaskLine(_parentRow[0][ContractOne.DI.Budget.Budget.FieldsName.Id].To<int>(), qtd);
                decimal _taskTotal = arrTasks[0];
                _parentRow[0][ContractOne.DI.Budget.Budget.FieldsName.ValueSocialLaws] = arrTasks[1] * qtd;

                _pusObjBudget.ValueSocialLaws = _parentRow[0][ContractOne.DI.Budget.Budget.FieldsName.ValueSocialLaws].To<decimal>();

                _pusObjBudget.StateRecord = eState.Modified;
                SaveItemBudgetLine(_pusObjBudget);
            }

            // The grid redraws after the batch, and RefreshDataSource makes it show the changed
            // table values.
            grdSteps.EndUpdate();
            grdSteps.RefreshDataSource();
        }

        /// <summary>
        /// Stores the new quantity on both the stored line and the grid row, with TotalPrice =
        /// quantity × unit price. Step lines are then re-totalled from TotalTaskLine. Other lines
        /// get BDI, and for Service also social laws, then their coefficient, and finally their
        /// parent stage is re-totalled.
        /// </summary>
        private void UpdateQuantityBudgetLine(int nodeId, decimal quantity, DataRowView row) 
        {
            DI.Budget.Budget objBudget = Factory.DBContractOne.GetByKey<DI.Budget.Budget>(nodeId, "Budget");

            objBudget.Quantity = quantity;
            row[ContractOne.DI.Budget.Budget.FieldsName.Quantity] = quantity;

            objBudget.TotalPrice = row[ContractOne.DI.Budget.Budget.FieldsName.Quantity].To<decimal>() * row[ContractOne.DI.Budget.Budget.FieldsName.UnitPrice].To<decimal>();
            row[ContractOne.DI.Budget.Budget.FieldsName.TotalPrice] = objBudget.TotalPrice;
            // For a Step, a zero element 0 from TotalTaskLine keeps quantity × unit price and
            // leaves ValueBDI unchanged. Otherwise TotalPrice is element 0 × quantity; for example
            // 80 × 3 = 240, and a BDI of 25 gives 60. Social laws are always element 1 × quantity.
            if (objBudget.BudgetTypeEnum == BudgetTypeEnum.Step)
            {
                decimal[] arrTasks = TotalTaskLine(nodeId, quantity);
                decimal _taskTotal = arrTasks[0];

                if (_taskTotal == 0)
                {
                    objBudget.TotalPrice = row[ContractOne.DI.Budget.Budget.FieldsName.TotalPrice].To<decimal>();
                }
                else
                {
                    objBudget.TotalPrice = _taskTotal * row[ContractOne.DI.Budget.Budget.FieldsName.Quantity].To<decimal>();
                    row[ContractOne.DI.Budget.Budget.FieldsName.TotalPrice] = objBudget.TotalPrice;
                    decimal rat = (objBudget.BDI / 100M);
                    decimal ratVal = (objBudget.TotalPrice * rat);

                    objBudget.ValueBDI = ratVal;
                    row[ContractOne.DI.Budget.Budget.FieldsName.ValueBDI] = ratVal;
                }

                objBudget.ValueSocialLaws = arrTasks[1] * row[ContractOne.DI.Budget.Budget.FieldsName.Quantity].To<decimal>();
                row[ContractOne.DI.Budget.Budget.FieldsName.ValueSocialLaws] = objBudget.ValueSocialLaws;

                objBudget.StateRecord = eState.Modified;
                SaveItemBudgetLine(objBudget);

            }
            else
            {
                // Only Service lines recompute ValueSocialLaws; Material and Manpower lines keep
                // their stored value.
                decimal rat = (objBudget.BDI / 100M);
                decimal ratVal = (objBudget.TotalPrice * rat);

                objBudget.ValueBDI = ratVal;
                row[ContractOne.DI.Budget.Budget.FieldsName.ValueBDI] = ratVal;

                if (objBudget.BudgetTypeEnum == BudgetTypeEnum.Service)
                {
                    decimal ls = (objBudget.SocialLaws / 100M);
                    decimal lsVal = (objBudget.TotalPrice * ls);

                    objBudget.ValueSocialLaws = lsVal;
                    row[ContractOne.DI.Budget.Budget.FieldsName.ValueSocialLaws] = objBudget.ValueSocialLaws;
                }

                DataTable dt = grdSteps.DataSource as DataTable;
                // The parent's row must be in the grid's table, because [0] is read directly.
                List<DataRow> _parentRow = dt.AsEnumerable().Where(c => c.Field<int>(ContractOne.DI.Budget.Budget.FieldsName.Id) == objBudget.ParentId).ToList();

                DI.Budget.Budget objBudgetParent = Factory.DBContractOne.GetByKey<DI.Budget.Budget>(_parentRow[0][ContractOne.DI.Budget.Budget.FieldsName.Id].To<int>());

                // The coefficient is the line's quantity over the parent's stored quantity; for
                // example 6 / 2 = 3. When the parent quantity is 0, the old coefficient is kept.
                if(objBudgetParent.Quantity!=0)
                    objBudget.Coefficient = objBudget.Quantity / objBudgetParent.Quantity;

                row[ContractOne.DI.Budget.Budget.FieldsName.Coefficient] = objBudget.Coefficient;
                // The line is saved before the parent's rows are summed, so its new TotalPrice is
                // part of that sum.
                objBudget.StateRecord = eState.Modified;
                SaveItemBudgetLine(objBudget);

                // The stage quantity is read as a decimal.
                decimal qtdParent = _parentRow[0][ContractOne.DI.Budget.Budget.FieldsName.Quantity].To<decimal>();

                DataTable dtParentTotal = BudgetQuery.GetAllByBudgetRecursive(objBudget.ParentId);

                decimal totalParent = 0;
                foreach (DataRow dr in dtParentTotal.Rows)
                {
                    totalParent += dr[ContractOne.DI.Budget.Budget.FieldsName.TotalPrice].To<decimal>();
                }

                // The parent's total is the sum over its rows times its grid quantity. Only
                // TotalPrice is updated on the parent; its ValueBDI is left as it was.
                decimal _totalEtapa = totalParent * qtdParent;

                _parentRow[0][ContractOne.DI.Budget.Budget.FieldsName.TotalPrice] = _totalEtapa;
                
                objBudgetParent.TotalPrice = _totalEtapa;
                objBudgetParent.StateRecord = eState.Modified;
                SaveItemBudgetLine(objBudgetParent);
            }
        }

        /// <summary>
        /// Price edits go to UpdatePriceBudgetLine, and quantity edits go to
        /// UpdateQuantityBudgetLine with the node's Id and new Quantity. Any other column only
        /// flags a recalculation. An exception skips setting the flag, and its message is shown.
        /// </summary>
        private void grdSteps_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                DataRowView row = grdSteps.GetDataRecordByNode(e.Node) as DataRowView;

                // A price edit returns early after setting _recalculate and enabling the calculate
                // button, as quantity and other column edits do.
                if (e.Column.FieldName == ContractOne.DI.Budget.Budget.FieldsName.UnitPrice)
                {                    
                    UpdatePriceBudgetLine(row);
                    _recalculate = true;
                    cmbCalculate.Enabled = true;
                    return;
                }

                if (e.Column.FieldName == ContractOne.DI.Budget.Budget.FieldsName.Quantity)
                {
                    // The node already holds the edited value when this event fires, so Quantity
                    // is the new value.
                    int nodeId = e.Node.GetValue("Id").To<int>();
                    decimal _quantity = e.Node.GetValue("Quantity").To<decimal>();

                    UpdateQuantityBudgetLine(nodeId, _quantity, row);
                }

                _recalculate = true;
                cmbCalculate.Enabled = true;
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }
    }
}
