/*
 * Edits one budget record. The constructor maps budget fields to controls, sets up the lookups for
 * price list, pattern, company and project, and copies the budget into the controls. It then picks
 * the form mode from the record's state. On OK the controls are copied back into the budget, which
 * is forced to top level and saved by Add or Update. An update also re-derives type and level for
 * every descendant budget. Any colours chosen in the colour dialog are then saved against the
 * budget's id. `_budget`, `_binds` and `_budgetColors` are the state shared across these steps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ContractOne.DI.Budget;
using ContractOne.DI.Settings;
using ContractOne.UI.Helpers;
using Obberel.Framework;
using Obberel.UI.Helpers;
using ContractOne.DI.Sbo;
using Obberel.DI;
using Obberel.UI.Helpers.Extentions;
using ContractOne.DI.Factory;

using ContractOne.Common.Localizations;
using System.Data;
using Obberel.UI;
using Obberel.DI.B1.BusinessPartners;
using PriceList = Obberel.DI.B1.Itens.PriceList;

namespace ContractOne.UI.Budget
{
    public partial class BudgetForm : Obberel.UI.Form
    {


        /// <summary>
        /// The caller's budget object. It is filled from the controls and saved in place on OK, so
        /// the caller sees the changes.
        /// </summary>
        private DI.Budget.Budget _budget;
        /// <summary>
        /// Field name to control map. Both FillControls and FillClassBudget go through it, so a
        /// field added here is both loaded and saved. It must be built before FillControls runs,
        /// which the constructor ensures.
        /// </summary>
        Dictionary<string, Control> _binds;
        /// <summary>
        /// Refreshed after a company or a project is picked, because both choices feed it.
        /// </summary>
        private readonly DimensionHelper _dimensionHelper = new DimensionHelper(new DimensionService());
        private readonly LinkedButtonHelper _linkedButtonHelper = new LinkedButtonHelper();
        private readonly ProjectCodeHelper _projectCodeHelper = new ProjectCodeHelper();
        /// <summary>
        /// Pending colours. The list is empty until the colour dialog returns OK, is replaced whole
        /// each time, and is written only when OK is pressed on this form.
        /// </summary>
        private List<BudgetColor> _budgetColors = new List<BudgetColor>();

        /// <summary>
        /// The order matters: controls must exist before binding, lookups are wired before values
        /// are loaded, and the mode is set last.
        /// </summary>
        public BudgetForm(DI.Budget.Budget objBudget)
        {
            InitializeComponent();
            _budget = objBudget;
            SetBind();
            InitializeForm();
            FillControls();
            this.UpdateFormMode(this.cmdOk, GetByObjt(objBudget));
        }

        /// <summary>
        /// Maps record state to form mode: Add gives AddMode, Update gives UpdateMode, and any
        /// other state gives NormalMode. In the Add case it also writes "1" into the version box,
        /// which overrides whatever FillControls loaded because this runs afterwards.
        /// </summary>
        private BoFormMode GetByObjt(DI.Budget.Budget objBudget)
        {
            switch (objBudget.StateRecord)
            {
                case eState.Add:
                    this.txtVersion.Text = "1";
                    return BoFormMode.AddMode;

                case eState.Update:
                    return BoFormMode.UpdateMode;

            }

            return BoFormMode.NormalMode;
        }

        private void SetBind()
        {
            _binds = new Dictionary<string, Control>();

            _binds.Add(ContractOne.DI.Budget.Budget.FieldsName.CompanyId, this.txtCompanyId);
            _binds.Add(ContractOne.DI.Budget.Budget.FieldsName.PrjCode, this.txtPrjCode);
            _binds.Add(ContractOne.DI.Budget.Budget.FieldsName.Description, this.txtDescription);
            _binds.Add(ContractOne.DI.Budget.Budget.FieldsName.Mask, this.txtMask);
            _binds.Add(ContractOne.DI.Budget.Budget.FieldsName.ListPriceId, this.txtListPriceNum);
            _binds.Add(ContractOne.DI.Budget.Budget.FieldsName.PatternId, this.txtPatternId);
            _binds.Add(ContractOne.DI.Budget.Budget.FieldsName.SocialLaws, this.txtSocialLaws);
            _binds.Add(ContractOne.DI.Budget.Budget.FieldsName.BDI, this.txtBdi);
            _binds.Add(ContractOne.DI.Budget.Budget.FieldsName.IndexCorrection, this.txtIndex);
            _binds.Add(ContractOne.DI.Budget.Budget.FieldsName.AdittionalRate, this.txtRate);
            _binds.Add(ContractOne.DI.Budget.Budget.FieldsName.Status, this.cboStatus);
            _binds.Add(ContractOne.DI.Budget.Budget.FieldsName.ReferenceDate, this.cboDate);
            _binds.Add(ContractOne.DI.Budget.Budget.FieldsName.Version, this.txtVersion);
            _binds.Add(DI.Budget.Budget.FieldsName.UseBDI, this.chkBdiTask);
            _binds.Add(DI.Budget.Budget.FieldsName.UseLS, this.chkLSTask); 
        }

        private void InitializeForm()
        {
            var dbBudget = new DBContractOne();
            // Fills the status combo from the status domain table, using its ID as the value and
            // its Description as the shown text.
            this.cboStatus.FillValues<StatusType>(dbBudget, TableAdapterDomain<StatusTypeEnum>.FieldsName.ID,
                TableAdapterDomain<StatusTypeEnum>.FieldsName.Description);
            // Links the price-list number box to its name box over the price-list table. The
            // helper is not stored in a field after construction.
            var chooseFrmA91 = new ChooseFromListHelper(this.txtListPriceNum, this.txtListPriceName, new TableQuery(new PriceList(Program.GetCompanyDb()),false),
                PriceList.FieldsName.ListNum, PriceList.FieldsName.ListName, "Lista de Preços");
            // Same pairing for the task pattern id and name, over the Pattern table.
            var chooseFrmPattern = new ChooseFromListHelper(this.txtPatternId, this.txtPatternName, new TableQuery(DBContractOne.CreateObject<ContractOne.DI.Budget.Pattern>(),false),
                ContractOne.DI.Budget.Pattern.FieldsName.Id, ContractOne.DI.Budget.Pattern.FieldsName.Name, "Padrão de tarefa"); 

            FormatCompany();
            FormatUndertaking();         
        }

        private void FormatCompany()
        {
            var company = DBContractOne.CreateObject<CompanySource>();
            var queryBuilder = new TableQuery(company);
            var formatChoose = new ChooseFromListHelper(txtCompanyId, txtCompanyName, queryBuilder, CompanySource.FieldsName.Id,
                CompanySource.FieldsName.CompanyName, "Empresas".i18n());
            // The company picker shows id, name and company database columns.
            formatChoose.VisbleColumns.Add(CompanySource.FieldsName.Id);
            formatChoose.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            formatChoose.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);
            formatChoose.AfterTryGetRecord += ChooseCompanyAfterTryGetRecord;
        }

        /// <summary>
        /// Runs after a company record is found. It reloads the company by the picked id and writes
        /// that id back to the id box, then refreshes the dimension helper. Any failure goes to the
        /// status bar rather than a message box.
        /// </summary>
        private void ChooseCompanyAfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var company = GetCompany(e.Record[CompanySource.FieldsName.Id].To<int>());
                this.txtCompanyId.EditValue = company.Id;
                _dimensionHelper.UpdateCenterConst();
            }
            catch (Exception ex)
            {
                this.SetTextBarError(ex.Message);
            }
        }

        private CompanySource GetCompany(int companyId)
        {
            return DBContractOne.GetByKey<CompanySource>(companyId, "Empresa");
        }


        private void FormatUndertaking()
        {

            // Builds the project-code lookup over the code and name boxes through the project
            // helper.
            var chooseProject = _projectCodeHelper.CreateChooseForProjectCode(txtPrjCode, txtPrjName);
            // The check throws when no company is set, so a project lookup cannot proceed before a
            // company is picked.
            chooseProject.BeforeTryGetRecord += (s, e) => CheckIfCompanySelected();
            chooseProject.AfterTryGetRecord += ChooseProject_AfterTryGetRecord;
            _linkedButtonHelper.SetPattern(patternLinkedButton, txtPatternId);
        }

        private void ChooseProject_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                // Unlike the company handler, a failure here is shown as an error message box.
                _dimensionHelper.UpdateCenterConst();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void CheckIfCompanySelected()
        {
            // A company id that converts to 0 counts as no company selected.
            if (this.txtCompanyId.EditValue.To<int>() == 0) throw new Exception("Empresa não selecionada");
        }

        /// <summary>
        /// Throws through CheckIfCompanySelected when no company is set. Otherwise it loads the
        /// selected company by key.
        /// </summary>
        private CompanySource GetCompanySelected()
        {
            this.CheckIfCompanySelected();
            return GetCompany(this.txtCompanyId.EditValue.To<int>());
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The budget is saved first, so each colour below gets `_budget.Id` as it stands
                // after Add or Update.
                SavePattern();

                foreach (var budgetColor in _budgetColors)
                {
                    budgetColor.BudgetId = this._budget.Id;

                    // An Id of 0 marks a colour not yet stored, so it is added; any other Id is
                    // updated.
                    if (budgetColor.Id == 0) budgetColor.StateRecord = eState.Add;
                    else budgetColor.StateRecord = eState.Update;
                    
                    SaveColor(budgetColor);
                }

                // Reached only if every save succeeded. On an exception the dialog stays open with
                // an error, and saves done before the failure are kept.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
        }

        private void UpdateBudgetChildrens()
        {
            // Returns the whole tree of budgets under this one. Rows with level 0 are skipped
            // below.
            var tblBudget = BudgetQuery.GetAllByBudgetRecursive(_budget.Id);
            foreach (DataRow row in tblBudget.Rows)
            {
                if(row[DI.Budget.Budget.FieldsName.Level].To<int>() != 0)
                {
                    var objBudget = DBContractOne.GetByKey<ContractOne.DI.Budget.Budget>(row[DI.Budget.Budget.FieldsName.Id].To<int>());
                    // A child whose code fits the parent's mask becomes analytical; otherwise it
                    // becomes a step. A mask change can therefore reclassify every child.
                    if(CodeMask.ValidateAnalyticalBudget(_budget.Mask, row[DI.Budget.Budget.FieldsName.BudgetCode].To<string>()))
                    {
                        objBudget.BudgetTypeEnum = BudgetTypeEnum.Analitycal;
                    }
                    else
                    {
                        objBudget.BudgetTypeEnum = BudgetTypeEnum.Step;
                    }
                    // The level is recomputed from the code alone, and the child is then saved as
                    // an update.
                    objBudget.Level = CodeMask.GetLevel(row[DI.Budget.Budget.FieldsName.BudgetCode].To<string>());
                    objBudget.StateRecord = eState.Update;
                    SaveBudgetsChildren(objBudget);
                }
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private bool ValidateMask(string numero)
        {
            // Matches only strings of one or more X, x or dot characters. For example, "XX.XXX"
            // passes, while "XX-X" and "" fail. A null argument makes IsMatch throw.
            string patron = @"^[Xx\.]+$"; // Expressão regular para aceitar X, x e pontos (.)
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(patron);

            return regex.IsMatch(numero);
        }

        /// <summary>
        /// This dialog always saves a top-level budget: the parent is forced to 0 and the type to
        /// Budget, whatever the fields hold.
        /// </summary>
        private void FillClassBudget()
        {
            // Copies every bound control into the budget. The two lines after it then override
            // ParentId and the type whatever was bound.
            _binds.FillClass(this._budget);
            _budget.ParentId = 0;
            _budget.BudgetTypeEnum = BudgetTypeEnum.Budget;
        }

        private void FillControls()
        {
            _binds.FillControls(_budget);
        }

        private void SavePattern()
        {
            FillClassBudget();
            // Only Update cascades to the children. None and Remove write nothing, yet OK still
            // saves colours and closes with OK.
            switch (_budget.StateRecord)
            {
                case eState.Add:
                    this._budget.Add();
                    break;
                case eState.None:
                    break;
                case eState.Remove:
                    break;
                case eState.Update:
                    this._budget.Update();
                    UpdateBudgetChildrens();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Applies the same state switch to a child budget. UpdateBudgetChildrens always passes
        /// Update.
        /// </summary>
        private void SaveBudgetsChildren(DI.Budget.Budget objBudget)
        {
            switch (objBudget.StateRecord)
            {
                case eState.Add:
                    objBudget.Add();
                    break;
                case eState.None:
                    break;
                case eState.Remove:
                    break;
                case eState.Update:
                    objBudget.Update();
                    break;
                default:
                    break;
            }
        }

        private void chkLSTask_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box locks the social laws field and sets it to 0. Unchecking unlocks it
            // but does not restore the earlier value.
            if (this.chkLSTask.Checked == true)
            {
                this.txtSocialLaws.Properties.ReadOnly = true;
                this.txtSocialLaws.Text = "0";
            }
            else
            {
                this.txtSocialLaws.Properties.ReadOnly = false;
            }
        }

        private void chkBdiTask_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule for BDI: it is locked at 0 while checked and editable again when
            // unchecked, with the value left at 0.
            if (this.chkBdiTask.Checked == true)
            {
                this.txtBdi.Properties.ReadOnly = true;
                this.txtBdi.Text = "0";

            }
            else
            {
                this.txtBdi.Properties.ReadOnly = false;
            }

        }

        private void cmdConfigColor_Click(object sender, EventArgs e)
        {
            try
            {
                // The colour dialog is opened for the current budget id. Nothing is written here;
                // the returned list is kept until OK is pressed on this form.
                using (var objForm = new BudgetColorForm(_budget.Id))
                {
                    if (objForm.ShowDialog() != DialogResult.OK) return;

                    this._budgetColors = objForm.Colors;
                }
            }
            catch (Exception ex)
            {
            this.ShowMessageError(ex); }
                
        }

        /// <summary>
        /// Adds or updates a colour by its state. None and Remove leave it unsaved.
        /// </summary>
        private void SaveColor(BudgetColor _color)
        {
            switch (_color.StateRecord)
            {
                case eState.Add:
                    _color.Add();
                    break;
                case eState.None:
                    break;
                case eState.Remove:
                    break;
                case eState.Update:
                    _color.Update();
                    break;
                default:
                    break;
            }
        }
    }
}
