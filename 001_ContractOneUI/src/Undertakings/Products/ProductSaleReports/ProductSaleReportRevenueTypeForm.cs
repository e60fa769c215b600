/*
 * Lets the user maintain product revenue types in an editable grid, where each row's description
 * is typed in and its financial report template and category are picked through choose-from-list
 * lookups. The constructor builds the services, then FormatGrid loads every row, restricts which
 * columns show and which can be edited, and wires grid and lookup events. Any cell edit, list
 * change or lookup pick switches the form to edit mode. The category lookup depends on the row's
 * template: it is rebuilt each time from the row's template AbsId, and picking a different
 * template clears the category. OK saves all grid lines while in edit mode and returns to OK mode,
 * and a later OK in OK mode closes the dialog with an OK result.
 */
using System;
using System.Collections.Generic;
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges;
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.FinancialReportCategoriesSbo;
using ContractOne.DI.Sbo.FinancialReportTemplates;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Repositories;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using ContractOne.Infra.Undertakings.Products.ProductSaleReports;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.FinancialReportCategories;
using Obberel.DI.B1.FinancialTemplates;
using Obberel.DI.SqlDialects;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Undertakings.Products.ProductSaleReports
{
    public class ProductSaleReportRevenueTypeForm : Form, IFormLanguage
    {
        private IProductRevenueTypeRepository _productRevenueTypeRepository;
        private IFinancialReportTemplateService _finReportTempServ;
        private IFinancialReportCategoriesService _financialReportCategoriesServ;
        private IProductSaleReportService _saleReportServ;
        private IContractLineSaleRepRangeService _cntLineSaleRepRangeServ;
        private IAdditiveLineSaleRepRangeService _additiveLineSaleRepRangeServ;
        
        /// <summary>
        /// Built in the constructor from the repository and the three services before it; in this
        /// form it is used only to validate row removals.
        /// </summary>
        private IProductRevenueTypeService _prodRevenueTypeServ;
        
        /// <summary>
        /// Wraps viewRevenueType over the rows loaded from the database; its Lines collection is
        /// what Save writes back.
        /// </summary>
        private GridViewEditable<ProductRevenueType> gridEdit;
        private Button cmdCancel;
        private DataGrid gridRevenueType;
        private GridView viewRevenueType;
        private Button cmdOk;
        private System.ComponentModel.IContainer components = null;

        public ProductSaleReportRevenueTypeForm()
        {
            InitializeComponent();
            
            // Read once here for the initial lookup queries; the lookup handlers read it again
            // each time a lookup opens.
            var companyDb = Program.GetCompanyDb();
            _productRevenueTypeRepository = new ProductRevenueTypeRepository();
            _finReportTempServ = new FinancialReportTemplateService();
            _financialReportCategoriesServ = new FinancialReportCategoriesService();
            _saleReportServ = new ProductSaleReportService();
            _cntLineSaleRepRangeServ = AppContractOneKernel.Resolve<IContractLineSaleRepRangeService>(this);
            _additiveLineSaleRepRangeServ = AppContractOneKernel.Resolve<IAdditiveLineSaleRepRangeService>(this);
            // Must come after the four dependencies above are assigned, because they are passed
            // into this service.
            _prodRevenueTypeServ = new ProductRevenueTypeService(_productRevenueTypeRepository, _saleReportServ, _cntLineSaleRepRangeServ, _additiveLineSaleRepRangeServ);

            // Needs InitializeComponent to have run first, since it uses viewRevenueType and
            // cmdOk.
            FormatGrid(companyDb);

            SetAllText();
        }
        
        private void FormatGrid(string companyDb)
        {
            var rows = DBContractOne.GetAll<ProductRevenueType>();
            gridEdit = new GridViewEditable<ProductRevenueType>(viewRevenueType, rows);
            SetFieldsVisible();
            SetFieldsEditable();
            viewRevenueType.CellValueChanged += (s, e) =>
            {
                UpdateFormMode(cmdOk, BoFormMode.fm_EDIT_MODE);
            };
            // Adding or changing rows through the wrapper also marks the form as having unsaved
            // changes.
            gridEdit.OnChangeList += (s, e) => { UpdateFormMode(cmdOk, BoFormMode.fm_EDIT_MODE); };
            gridEdit.OnRemoveList += GridEdit_OnRemoveList;

            FormatChooseReportFinancial(companyDb);
            FormatChooseAcctCode(companyDb);
            
            // Set last so that loading and wiring leave the form in OK mode, with nothing pending
            // to save.
            UpdateFormMode(cmdOk, BoFormMode.fm_OK_MODE);
        }

        private void SetFieldsVisible()
        {
            var fields = new List<string>
            {
                ProductRevenueType.FieldsName.Id,
                ProductRevenueType.FieldsName.Description,
                ProductRevenueType.FieldsName.FinancialReportName,
                ProductRevenueType.FieldsName.FinancialReportCatId,
                ProductRevenueType.FieldsName.FinancialReportCatName
            };
            // FinancialReportAbsId is not in this list, so it stays hidden even though the
            // template lookup writes its value there.
            viewRevenueType.SetVisbleOnly(fields);
        }
        
        private void SetFieldsEditable()
        {
            var fields = new List<string>
            {
                ProductRevenueType.FieldsName.Description,
            };
            // Only Description is typed directly; the template and category columns are filled by
            // the choose-from-list handlers below.
            viewRevenueType.SetEditableOnly(fields);
        }

        private void FormatChooseReportFinancial(string companyDb)
        {
            // Starts with an empty second argument; ChooseFinancialReport_BeforeTryGetRecord swaps
            // in a query built with "P" every time the lookup opens.
            var query = _finReportTempServ.GetFinancialReportTemplateTableQuery(companyDb, "");
            var sql = SqlDialectFactory.Generator.GetSelectStatment(query).Item1;
            // The AbsId column receives the template's AbsId as the value and the Name column
            // shows its name.
            var clfRepName = new ChooseFromListHelper(viewRevenueType.Columns[ProductRevenueType.FieldsName.FinancialReportAbsId], viewRevenueType.Columns[ProductRevenueType.FieldsName.FinancialReportName],
                            query,
                            FinancialReportTemplate.FieldsName.AbsId,
                            FinancialReportTemplate.FieldsName.Name, LanguageExtension.i18n("Procurando Relatório Financeiro"));
            clfRepName.VisbleColumns.Add(FinancialReportTemplate.FieldsName.AbsId);
            clfRepName.VisbleColumns.Add(FinancialReportTemplate.FieldsName.Name);
            clfRepName.BeforeTryGetRecord += ChooseFinancialReport_BeforeTryGetRecord;
            clfRepName.AfterTryGetRecord += ChooseFinancialReport_AfterTryGetRecord;
        }

        private void ChooseFinancialReport_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                // If building the query throws, the lookup is cancelled and the error is shown
                // instead of opening the list.
                var companyDb = Program.GetCompanyDb();
                (sender as ChooseFromListHelper).Query = _finReportTempServ.GetFinancialReportTemplateTableQuery(companyDb, "P");
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        private void ChooseFinancialReport_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var line = viewRevenueType.GetSelected<ProductRevenueType>();
                if (line == null) return;
            
                // Worked example: a row with template 3 and category 12 that gets template 5 ends
                // with category 0 and a null name, while picking template 3 again keeps category
                // 12.
                var newAbsId = e.Record[FinancialReportTemplate.FieldsName.AbsId].To<int>();
                // A category belongs to one template, so choosing a different template clears it.
                if (line.FinancialReportAbsId != newAbsId)
                {
                    line.FinancialReportCatId = 0;
                    line.FinancialReportCatName = null;
                }
                line.FinancialReportAbsId = newAbsId;
                line.FinancialReportName = e.Record[FinancialReportTemplate.FieldsName.Name].ToString();
                // Adds the row to the collection Save writes when it is not already there, so the
                // pick is persisted.
                if (!gridEdit.Lines.Contains(line))
                    gridEdit.Lines.Add(line);
                // Marks the row as modified after its fields are set.
                line.SetModifyState();
                UpdateFormMode(cmdOk, BoFormMode.fm_EDIT_MODE);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }
        
        private void FormatChooseAcctCode(string companyDb)
        {
            // Starting query over all categories of the company database; it is replaced per row
            // before the lookup opens.
            var finRepCat = new FinancialReportCategories(companyDb);
            var query = new TableQuery(finRepCat, false);
            var clfRepName = new ChooseFromListHelper(viewRevenueType.Columns[ProductRevenueType.FieldsName.FinancialReportCatId], viewRevenueType.Columns[ProductRevenueType.FieldsName.FinancialReportCatName],
                            query, FinancialReportCategories.FieldsName.CatId, FinancialReportCategories.FieldsName.Name, LanguageExtension.i18n("Procurando Contas do Relatório Financeiro"));
            clfRepName.VisbleColumns.Add(FinancialReportCategories.FieldsName.CatId);
            clfRepName.VisbleColumns.Add(FinancialReportCategories.FieldsName.Name);
            clfRepName.BeforeTryGetRecord += ChooseFinRepCat_BeforeTryGetRecord;
            clfRepName.AfterTryGetRecord += ChooseFinRepCat_AfterTryGetRecord;
        }
        
        private void ChooseFinRepCat_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var companyDb = Program.GetCompanyDb();
                var line = viewRevenueType.GetSelected<ProductRevenueType>();
                // With no selected row the handler returns without cancelling, so the lookup keeps
                // whatever query it already had.
                if (line == null) return;
                
                if (decimal.Zero.Equals(line.FinancialReportAbsId))
                {
                    e.Cancel = true;
                    SetTextOnStatusBar(LanguageExtension.i18n("Relatório financeiro não informado."), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
                    return;
                }
                
                (sender as ChooseFromListHelper).Query = _financialReportCategoriesServ.GetFinancialReportCategoriesTableQuery(companyDb, line.FinancialReportAbsId);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }
        
        private void ChooseFinRepCat_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var line = viewRevenueType.GetSelected<ProductRevenueType>();
                if (line == null) return;
                
                // Unlike the template handler, this one never clears other fields; it only sets
                // the category id and name.
                line.FinancialReportCatId = e.Record[FinancialReportCategories.FieldsName.CatId].To<int>();
                line.FinancialReportCatName = e.Record[FinancialReportCategories.FieldsName.Name].ToString();
                if (!gridEdit.Lines.Contains(line))
                    gridEdit.Lines.Add(line);
                line.SetModifyState();
                UpdateFormMode(cmdOk, BoFormMode.fm_EDIT_MODE);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }

        private void GridEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                Remove();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Only validates; if ValidRemove throws, GridEdit_OnRemoveList cancels the removal and
        /// shows the error.
        /// </summary>
        private void Remove()
        {
            var line = viewRevenueType.GetSelected<ProductRevenueType>();
            if (line == null) return;
            
            _prodRevenueTypeServ.ValidRemove(line.Id);
        }

        private void Save()
        {
            // OK mode means there are no pending edits, so the button acts as a close with an OK
            // result.
            if (BoFormMode.fm_OK_MODE.Equals(FormMode))
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            else
            {
                // Writes every line held in gridEdit.Lines, including those added by the lookup
                // handlers.
                DBContractOne.SaveLines(gridEdit.Lines);

                ShowSucessfullMessage("Operação realizada com sucesso.");
                // Switching back to OK mode makes the next OK click close the dialog.
                UpdateFormMode(cmdOk, BoFormMode.fm_OK_MODE);
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
               // Because the mode change in Save comes after SaveLines, a failed save leaves the
               // form in edit mode so the user can retry.
               ShowMessageError(ex);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        public void SetAllText()
        {
            // Applies translated text to the form and the cancel button.
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(cmdCancel);
        }

        /// <summary>
        /// Disposes designer components when disposing explicitly, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Layout code: the grid is anchored on all sides so it resizes with the form, while both
        /// buttons stay anchored to the bottom left.
        /// </summary>
        private void InitializeComponent()
        {
            cmdCancel = new Obberel.UI.Button();
            gridRevenueType = new Obberel.UI.DataGrid();
            viewRevenueType = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)gridRevenueType).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewRevenueType).BeginInit();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdCancel.Location = new System.Drawing.Point(85, 251);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 21);
            cmdCancel.TabIndex = 9;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // gridRevenueType
            // 
            gridRevenueType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gridRevenueType.DontSavePosition = false;
            gridRevenueType.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridRevenueType.Location = new System.Drawing.Point(4, 1);
            gridRevenueType.MainView = viewRevenueType;
            gridRevenueType.Name = "gridRevenueType";
            gridRevenueType.Size = new System.Drawing.Size(556, 242);
            gridRevenueType.TabIndex = 7;
            gridRevenueType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewRevenueType });
            // 
            // viewRevenueType
            // 
            viewRevenueType.GridControl = gridRevenueType;
            viewRevenueType.Name = "viewRevenueType";
            viewRevenueType.OptionsView.ShowDetailButtons = false;
            viewRevenueType.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(4, 251);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 21);
            cmdOk.TabIndex = 8;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // ProductSaleReportRevenueTypeForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(564, 278);
            Controls.Add(cmdCancel);
            Controls.Add(gridRevenueType);
            Controls.Add(cmdOk);
            Name = "ProductSaleReportRevenueTypeForm";
            Text = "Tipo de Receita";
            ((System.ComponentModel.ISupportInitialize)gridRevenueType).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewRevenueType).EndInit();
            ResumeLayout(false);
        }
    }
}
