/*
 * Sets up DevExpress grid views for the contract, contract line, additive, guarantee, measurement,
 * disagreement, modification and approval screens, and supplies the link-button handlers and small
 * column utilities those screens use. Each screen formatter builds lookup pairs that map a field
 * name to a value-to-caption dictionary. It passes them to GridViewExtension.FormatGrid together
 * with either the row type or an explicit field collection, then adjusts single columns: links,
 * date formats, hidden, removed and read-only columns, and status colors. Most screen formatters
 * wrap this work in BeginUpdate and EndUpdate inside try/finally, so the view is not left locked
 * when a step throws. The color methods read every status row, plus one ColorConf per scenario,
 * from the database and append one StyleFormatCondition for each colored status.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.ContractModifications.ViewModels;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DI.Settings;
using ContractOne.DI.UnitMeasures;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.Infra;
using ContractOne.Infra.Contracts;
using ContractOne.UI.Extensions;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.PaymentMethods;
using Obberel.DI.B1.PaymentTerms;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.Usages;
using Obberel.DI.B1.Users;
using Obberel.DI.B1.Warehouses;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using static Obberel.Framework.ConvertExtentions;

namespace ContractOne.UI.Helpers
{
    /// <summary>
    /// Declares no fields. Every member works on the view, event sender or arguments passed in,
    /// plus database and service objects created fresh for each call, so nothing is cached between
    /// calls.
    /// </summary>
    internal static class GridViewFormatHelper
    {
        /// <summary>
        /// Builds a new ClassificationService on new repository instances on each call.
        /// FormatMeasurement passes the result to MeasurementQueryBusiness.GetAllColumns when it
        /// builds its field list.
        /// </summary>
        public static IClassificationService GetClassificationService()
        {
            IClassificationRepository classificationRepository = new ClassificationRepository();
            IClassificationUserRepository classificationUserRepository = new ClassificationUserRepository();
            IClassificationService classificationService = new ClassificationService(classificationRepository, classificationUserRepository);
            return classificationService;
        }

        /// <summary>
        /// Formats the contract header grid. It builds the lookups, runs FormatGrid for Contract,
        /// then sets link buttons, the date format, status colors, hidden columns and read-only
        /// columns, in that order. The visibleOcrCode flag picks how the dimension columns are
        /// handled, as described at the branch below.
        /// </summary>
        public static void FormatContract(DevExpress.XtraGrid.Views.Grid.GridView gridViewToFormat, DBContractOne db, CenterConstHelper centerConstHelper, bool visibleOcrCode = false)
        {
            try
            {
                // BeginUpdate pairs with the EndUpdate in the finally block. The many column
                // changes below are applied in one batch, and the view is unlocked even when a
                // step throws, for example when a named column is missing, the column indexer
                // returns null and the property access fails.
                gridViewToFormat.BeginUpdate();

                // The company database name feeds the payment method, sales person, project and
                // product-sale-report lookups. The db object feeds the status, type,
                // classification and company-source lookups.
                string companyDb = Program.GetCompanyDb();
                GridViewExtensionsHelper gridViewExtensionsHelper = new GridViewExtensionsHelper(companyDb);

                // Pairs ContractStatusId with a lookup keyed on the status domain table's ID and
                // captioned by its Description, so the column shows the description instead of the
                // stored id.
                var contractStatusExtension = GridViewExtensionAdapter.CreateFormatGridParam<ContractStatus>(db, Contract.FieldsName.ContractStatusId, TableAdapterDomain<ContractStatusEnum>.FieldsName.ID, TableAdapterDomain<ContractStatusEnum>.FieldsName.Description);

                var contractTypeExtension = GridViewExtensionAdapter.CreateFormatGridParam<ContractType>(db, Contract.FieldsName.ContractTypeId, TableAdapterDomain<ContractTypeEnum>.FieldsName.ID, TableAdapterDomain<ContractTypeEnum>.FieldsName.Description);

                var classificationExtension = GridViewExtension.CreateFormatGridParam<Classification>(db, Contract.FieldsName.ClassificationId, Classification.FieldsName.Id, Classification.FieldsName.Name);

                var companySourceExtension = GridViewExtension.CreateFormatGridParam<CompanySource>(db, Contract.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);

                // The payment term lookup comes ready-made from GridViewExtensionsHelper, built
                // for the same company database.
                var paymentTermExtension = gridViewExtensionsHelper.PaymentTermExtensionByGroupNumInt();

                var paymentMethodExtension = GridViewExtension.CreateFormatGridParam<PaymentMethod>(companyDb, Contract.FieldsName.PaymentMethod, PaymentMethod.FieldsName.PayMethCod, PaymentMethod.FieldsName.Descript);

                // Two columns share the SalesPerson table: SlpCode here and EngineerId on the next
                // line both resolve a sales person code to SlpName.
                var salesPersonSalesManExtension = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.SalesPersons.SalesPerson>(companyDb, Contract.FieldsName.SlpCode, Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpCode, Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpName);

                var salesPersonEngineerExtension = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.SalesPersons.SalesPerson>(companyDb, Contract.FieldsName.EngineerId, Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpCode, Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpName);

                var projectCodeExtension = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Projects.ProjectCode>(companyDb, Contract.FieldsName.ProjectId, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);

                var productSaleReportType = GridViewExtensionAdapter.CreateFormatGridParam<ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReportType>(companyDb, Contract.FieldsName.ProductSaleReportType, TableAdapterDomain<ProductSaleReportTypeEnum>.FieldsName.ID, TableAdapterDomain<ProductSaleReportTypeEnum>.FieldsName.Description);

                // Both source-application lookups come from the helper, keyed on the CreatedBy and
                // ApprovalBy field names.
                var sourceAppCreatedByExtension = gridViewExtensionsHelper.GetSourceAppExtension(ContractAdditive.FieldsName.CreatedBy);
                var sourceAppApprovalByExtension = gridViewExtensionsHelper.GetSourceAppExtension(ContractAdditive.FieldsName.ApprovalBy);
                // When visibleOcrCode is true, the five ocrCode lookups are left out of
                // FormatGrid, and CenterConstHelper.FormatDimensions(view, false) configures the
                // dimension columns instead.
                if (visibleOcrCode)
                {
                    GridViewExtension.FormatGrid<Contract>(gridViewToFormat, db, contractStatusExtension, contractTypeExtension, classificationExtension, projectCodeExtension, companySourceExtension, paymentTermExtension, paymentMethodExtension, salesPersonEngineerExtension, salesPersonSalesManExtension, productSaleReportType, sourceAppCreatedByExtension, sourceAppApprovalByExtension);

                    centerConstHelper.FormatDimensions(gridViewToFormat, false);
                }
                else
                {
                    // When visibleOcrCode is false, the five ocrCode lookups from
                    // CenterConstHelper go straight into FormatGrid next to the other lookups. The
                    // dimension labels and visibility are then adjusted by the two calls below.
                    GridViewExtension.FormatGrid<Contract>(gridViewToFormat, db, contractStatusExtension, contractTypeExtension, classificationExtension, projectCodeExtension, companySourceExtension, paymentTermExtension, paymentMethodExtension, salesPersonEngineerExtension, centerConstHelper.ocrCode, centerConstHelper.ocrCode2, centerConstHelper.ocrCode3, centerConstHelper.ocrCode4, centerConstHelper.ocrCode5, salesPersonSalesManExtension, productSaleReportType, sourceAppCreatedByExtension, sourceAppApprovalByExtension);


                    // The label and visibility changes run only in this branch, after FormatGrid
                    // has received the ocrCode lookups.
                    centerConstHelper.ChageLabelsDimensionsCode(gridViewToFormat);
                    centerConstHelper.ChangeVisibilityDimensionsCode(gridViewToFormat);
                }

                var linkedButtonHelper = new LinkedButtonHelper();
                // Makes the Id column a link that opens the contract it identifies.
                linkedButtonHelper.SetContract(gridViewToFormat, Contract.FieldsName.Id);
                gridViewToFormat.Columns[Contract.FieldsName.CardName].OptionsFilter.AllowFilter = true;
                // The List popup mode shows the column's distinct values for picking, instead of
                // the default filter popup.
                gridViewToFormat.Columns[Contract.FieldsName.CardName].OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.List;
                var repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                // The editor attached to CardName accepts at most 200 typed characters.
                repositoryItemTextEdit.MaxLength = 200;

                gridViewToFormat.Columns[Contract.FieldsName.CardName].ColumnEdit = repositoryItemTextEdit;
                // CardCode links to the business partner record. The next three columns use this
                // class's own handlers, which read the target document from the focused row.
                gridViewToFormat.Columns[Contract.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.BoCardCode);
                gridViewToFormat.Columns[Contract.FieldsName.DateAdd].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                // The quotation and order handlers look at the contract type to choose between the
                // sales document and the purchase document.
                gridViewToFormat.Columns[Contract.FieldsName.QuotationId].SetLinkedButton(ShowQuotation, false);
                gridViewToFormat.Columns[Contract.FieldsName.OrderId].SetLinkedButton(ShowOrder, false);
                gridViewToFormat.Columns[Contract.FieldsName.DocEntrySbo].SetLinkedButton(ShowDocumentSbo, false);

                // Shows DateAdd as day/month/year followed by 24-hour hours and minutes.
                gridViewToFormat.Columns[Contract.FieldsName.DateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
                var linkedBtnHelper = new LinkedButtonHelper();
                linkedBtnHelper.SetBlockHist(gridViewToFormat);
                // FormatContractColors matches rows on ContractStatusId. SetColors is called after
                // the color conditions are added, the same order that every colored view in this
                // class uses.
                FormatContractColors(gridViewToFormat);
                gridViewToFormat.SetColors();
                // Hides the document type, SAP object type, quotation, order, purpose and creator
                // columns once their links and lookups are configured.
                gridViewToFormat.SetVisible(new List<string> { Contract.FieldsName.TypeDocumentId, Contract.FieldsName.ObjTypeSbo, Contract.FieldsName.QuotationId, Contract.FieldsName.OrderId, Contract.FieldsName.PurposeContract, Contract.FieldsName.CreatedBy }, false);


                // These columns keep their values but cannot be changed by the user. ReadOnly
                // leaves AllowEdit as it was, so cell editors such as the link buttons can still
                // be activated.
                List<string> columnsReadOnly = new List<string>()
            {
                Contract.FieldsName.Id,
                Contract.FieldsName.QuotationId,
                Contract.FieldsName.CardCode,
                Contract.FieldsName.OrderId,
                Contract.FieldsName.BlockingReason,
                Contract.FieldsName.DocEntrySbo
            };

                FormatColumnsForReadOnly(gridViewToFormat, columnsReadOnly);

            }
            finally
            {
                gridViewToFormat.EndUpdate();
            }
        }

        /// <summary>
        /// Applies the company's decimal-places setting to the down payment DocTotal column. For
        /// example, SumDec 3 gives the format string "n3", so 1234.5 shows as 1,234.500 under an
        /// en-US culture. A zero or null SumDec leaves the column's existing format in place.
        /// </summary>
        public static void FormatDownPaymentDocTotalColumn(DevExpress.XtraGrid.Views.Grid.GridView gridViewToFormat, AdministrationSbo administration)
        {
            if (!ContractOne.Domain.Extensions.ConvertionsExtensions.IsZeroOrNull(administration.SumDec))
                gridViewToFormat.Columns[ContractDownPayment.FieldsName.DocTotal].DisplayFormat.FormatString = "n" + administration.SumDec;
        }

        /// <summary>
        /// Adiciona a coluna 'State' no gridview, com a descrição do estado.
        /// </summary>
        /// <param name="view"></param>
        public static void AddStateColumn(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            DevExpress.XtraGrid.Columns.GridColumn gridColumn = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                FieldName = Contract.FieldsName.State1,
                Caption = Contract.FieldsDescription.State1,
                OptionsColumn = { AllowEdit = false },
                Visible = true
            };

            // Appended as a read-only column bound to the State1 field. Nothing checks whether the
            // view already holds such a column, so a second call adds another one.
            view.Columns.Add(gridColumn);
        }

        /// <summary>
        /// Adiciona duas colunas com duas casas decimais no gridview:
        /// [Aberto] e [Baixado].
        /// </summary>
        /// <param name="view"></param>
        public static void AddContractFinancialColumns(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            // AddGridColumn makes both columns visible and non-editable. FormatDecimalPlaces then
            // attaches a numeric text editor to each one.
            AddGridColumn(view, Contract.FieldsName.FinancialOpen, Contract.FieldsDescription.FinancialOpen);
            AddGridColumn(view, Contract.FieldsName.FinancialPaid, Contract.FieldsDescription.FinancialPaid);

            FormatDecimalPlaces(view, 2, Contract.FieldsName.FinancialOpen, Contract.FieldsName.FinancialPaid);
        }

        /// <summary>
        /// Sets only ReadOnly and leaves AllowEdit as FormatGrid left it, so cells can still be
        /// focused and their editors opened while values stay fixed. Every name must exist in the
        /// view, because a missing name yields a null column and the assignment throws.
        /// </summary>
        public static void FormatColumnsForReadOnly(DevExpress.XtraGrid.Views.Grid.GridView gridView, List<string> columnsReadOnly)
        {
            columnsReadOnly.ForEach(c => gridView.Columns[c].OptionsColumn.ReadOnly = true);
        }

        /// <summary>
        /// Link handler for the DocEntrySbo columns of the contract and additive grids. It reads
        /// the SAP document entry and object type from the focused row and opens that document
        /// through LinkedButtonHelper.ShowDocument. The row may be a bound Contract object or a
        /// DataRowView from a DataTable source, so both shapes are handled.
        /// </summary>
        public static void ShowDocumentSbo(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            Obberel.UI.Application application = Obberel.UI.Application.GetInstance();
            DevExpress.XtraEditors.ButtonEdit buttonEdit = (sender as DevExpress.XtraEditors.ButtonEdit);
            // The sender is the in-place button editor, whose parent control is the grid. That
            // chain only resolves when the grid is a Obberel.UI.DataGrid.
            DevExpress.XtraGrid.Views.Grid.GridView gridView = ((sender as Control).Parent as Obberel.UI.DataGrid).MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            // Every line up to here runs outside the try block. A failure while resolving the grid
            // or the focused row therefore reaches the caller instead of the status bar.
            object focusedRow = gridView.GetFocusedRow();
            try
            {
                // With no focused row, the localized "Selecione uma linha" text is thrown. Like
                // every exception raised inside the try, it ends up as status-bar text instead of
                // a dialog.
                if (Verify.IsNull(focusedRow))
                    throw new Exception(LanguageExtension.i18n("Selecione uma linha"));

                int docEntry;
                int objType;
                if (focusedRow is Contract)
                {
                    // A bound Contract row already carries typed DocEntrySbo and ObjTypeSbo
                    // properties, so no conversion is needed.
                    Contract contract = (focusedRow as Contract);
                    docEntry = contract.DocEntrySbo;
                    objType = contract.ObjTypeSbo;

                }
                else
                {
                    // Any row that is not a Contract is treated as a DataRowView. It is read by
                    // column name straight from the underlying row, so hiding ObjTypeSbo in the
                    // grid does not affect it. If the cast yields null, the indexer throws and the
                    // message goes to the status bar.
                    DataRowView record = (focusedRow as DataRowView);
                    docEntry = record[Contract.FieldsName.DocEntrySbo].To<int>();
                    objType = record[Contract.FieldsName.ObjTypeSbo].To<int>();
                }

                LinkedButtonHelper linkedButtonHelper = new LinkedButtonHelper();
                // The sender is handed on as well, so ShowDocument receives the clicked editor
                // together with the resolved entry and object type.
                linkedButtonHelper.ShowDocument(sender, docEntry, objType);
            }
            catch (Exception ex)
            {
                application.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Link handler for QuotationId. It opens the quotation with object type oQuotations when
        /// the contract type is Customer, and oPurchaseQuotations for any other type. For example,
        /// a row whose ContractTypeId equals the integer value of ContractTypeEnum.Customer opens a
        /// sales quotation, and every other value opens a purchase quotation.
        /// </summary>
        private static void ShowQuotation(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            Obberel.UI.Application application = Obberel.UI.Application.GetInstance();
            DevExpress.XtraEditors.ButtonEdit buttonEdit = (sender as DevExpress.XtraEditors.ButtonEdit);
            DevExpress.XtraGrid.Views.Grid.GridView gridView = ((sender as Control).Parent as Obberel.UI.DataGrid).MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            object focusedRow = gridView.GetFocusedRow();
            try
            {
                if (Verify.IsNull(focusedRow))
                    throw new Exception(LanguageExtension.i18n("Selecione uma linha"));

                int quotationId;
                int objType;
                if (focusedRow is Contract)
                {
                    Contract contract = (focusedRow as Contract);
                    quotationId = contract.QuotationId;
                    // The contract type is converted to int so it can be compared with the enum's
                    // integer value in CheckContracTypeCustomer.
                    int contractTypeId = contract.ContractTypeId.To<int>();
                    objType = CheckContracTypeCustomer(contractTypeId) ? (int)SAPbobsCOM.BoObjectTypes.oQuotations : (int)SAPbobsCOM.BoObjectTypes.oPurchaseQuotations;

                }
                else
                {
                    // The DataRowView branch repeats the same decision using the row's QuotationId
                    // and ContractTypeId cells.
                    DataRowView record = (focusedRow as DataRowView);
                    quotationId = record[Contract.FieldsName.QuotationId].To<int>();
                    int contractTypeId = record[Contract.FieldsName.ContractTypeId].To<int>();
                    objType = CheckContracTypeCustomer(contractTypeId) ? (int)SAPbobsCOM.BoObjectTypes.oQuotations : (int)SAPbobsCOM.BoObjectTypes.oPurchaseQuotations;
                }

                LinkedButtonHelper linkedButtonHelper = new LinkedButtonHelper();
                linkedButtonHelper.ShowDocument(sender, quotationId, objType);
            }
            catch (Exception ex)
            {
                application.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as ShowQuotation, but for OrderId: oOrders for customer contracts and
        /// oPurchaseOrders for any other contract type.
        /// </summary>
        private static void ShowOrder(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            Obberel.UI.Application application = Obberel.UI.Application.GetInstance();
            DevExpress.XtraEditors.ButtonEdit buttonEdit = (sender as DevExpress.XtraEditors.ButtonEdit);
            DevExpress.XtraGrid.Views.Grid.GridView gridView = ((sender as Control).Parent as Obberel.UI.DataGrid).MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            object focusedRow = gridView.GetFocusedRow();
            try
            {
                if (Verify.IsNull(focusedRow))
                    throw new Exception(LanguageExtension.i18n("Selecione uma linha"));

                int orderId;
                int objType;
                if (focusedRow is Contract)
                {
                    Contract contract = (focusedRow as Contract);
                    orderId = contract.OrderId;
                    int contractTypeId = contract.ContractTypeId.To<int>();
                    // The object type depends only on the contract type. The order id itself is
                    // passed through unchanged.
                    objType = CheckContracTypeCustomer(contractTypeId) ? (int)SAPbobsCOM.BoObjectTypes.oOrders : (int)SAPbobsCOM.BoObjectTypes.oPurchaseOrders;

                }
                else
                {
                    DataRowView record = (focusedRow as DataRowView);
                    orderId = record[Contract.FieldsName.OrderId].To<int>();
                    int contractTypeId = record[Contract.FieldsName.ContractTypeId].To<int>();
                    objType = CheckContracTypeCustomer(contractTypeId) ? (int)SAPbobsCOM.BoObjectTypes.oOrders : (int)SAPbobsCOM.BoObjectTypes.oPurchaseOrders;
                }

                LinkedButtonHelper linkedButtonHelper = new LinkedButtonHelper();
                linkedButtonHelper.ShowDocument(sender, orderId, objType);
            }
            catch (Exception ex)
            {
                application.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when the id equals the integer value of ContractTypeEnum.Customer.
        /// Every other id counts as non-customer, and so leads to a purchase document in the
        /// handlers above.
        /// </summary>
        private static bool CheckContracTypeCustomer(int contractTypeId)
        {
            return contractTypeId == (ContractTypeEnum.Customer).To<int>();
        }

        /// <summary>
        /// Formats the contract line grid. The visibleOcrCode switch works as in FormatContract.
        /// The method then hides helper columns, adds three read-only display columns, fixes
        /// ItemCode and ApportionmentEffectiveId as read-only, and removes the Readjusted and
        /// DisagreedStatusId columns from the view.
        /// </summary>
        internal static void FormatContractLines(DevExpress.XtraGrid.Views.Grid.GridView gridViewContractLines, DBContractOne db, CenterConstHelper centerConstHelper, bool visibleOcrCode = false)
        {
            try
            {
                gridViewContractLines.BeginUpdate();

                string companyDb = Program.GetCompanyDb();
                GridViewExtensionsHelper gridViewExtensionsHelper = new GridViewExtensionsHelper(companyDb);

                var lineSourceExtension = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(db, ContractLineAbstract.FieldsName.SourceId, TableAdapterDomain<LineSourceNum>.FieldsName.ID, TableAdapterDomain<LineSourceNum>.FieldsName.Description);

                var billingTypeExtension = GridViewExtensionAdapter.CreateFormatGridParam<BillingType>(db, ContractLineAbstract.FieldsName.BillingType, TableAdapterDomain<BillingTypeEnum>.FieldsName.ID, TableAdapterDomain<BillingTypeEnum>.FieldsName.Description);

                var recurrenceTypeExtension = GridViewExtensionAdapter.CreateFormatGridParam<RecurrenceType>(db, ContractLineAbstract.FieldsName.RecurrenceType, TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID, TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description);

                var measurementByExtension = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementBy>(db, ContractLineAbstract.FieldsName.MeasurementById, TableAdapterDomain<MeasurementByEnum>.FieldsName.ID, TableAdapterDomain<MeasurementByEnum>.FieldsName.Description);

                // A hand-built pair: the key is the MeasureUnitId field name and the value is the
                // unit id-to-caption dictionary from UnitMeasurementService.GetUnits. It goes into
                // FormatGrid in the same argument list as the other lookups.
                var measurementUnitIdExtension = new KeyValuePair<string, Dictionary<object, string>>(ContractLineAbstract.FieldsName.MeasureUnitId, new UnitMeasurementService().GetUnits());

                var usageExtension = GridViewExtension.CreateFormatGridParam<Usage>(Program.GetCompanyDb(), ContractLineAbstract.FieldsName.UsageId, Usage.FieldsName.ID, Usage.FieldsName.Usage);

                var salesPersonExtension = gridViewExtensionsHelper.SalesPersonExtension();

                var financialIndexExtension = GridViewExtension.CreateFormatGridParam<FinancialIndex>(db, ContractLineAbstract.FieldsName.FinancialIndexId, FinancialIndex.FieldsName.ID, FinancialIndex.FieldsName.Symbol);

                var projectCodeExtension = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Projects.ProjectCode>(Program.GetCompanyDb(), ContractLineAbstract.FieldsName.PrjCode, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);

                var warehouseExtension = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Warehouses.Warehouse>(Program.GetCompanyDb(), ContractLineAbstract.FieldsName.WhsCode, Obberel.DI.B1.Warehouses.Warehouse.FieldsName.WhsCode, Obberel.DI.B1.Warehouses.Warehouse.FieldsName.WhsName);

                // The next several lookups come ready-made from GridViewExtensionsHelper:
                // readjustment value type, calculation type, guaranteed minimum type, item-list
                // use, process type, and the sale-report range type and value source.
                var readjustmentValueTypeExtension = gridViewExtensionsHelper.ReadjustmentValueTypeExtension();

                var calcTypeExtension = gridViewExtensionsHelper.CalculationTypeExprension();

                var guarantedMinimumTypeExtension = gridViewExtensionsHelper.GuaranteedMinimumTypeExtension();

                var useItemListExtension = gridViewExtensionsHelper.UseItemListExtension();

                var processTypeExtension = gridViewExtensionsHelper.ProcessTypeExtension();

                var saleRepRangeTypeExtension = gridViewExtensionsHelper.GetSaleRepRangeType();

                var saleRepValueSourceExtension = gridViewExtensionsHelper.GetSaleRepValueSource();

                // As in FormatContract, true hands the dimension columns to FormatDimensions(view,
                // false), and false passes the ocrCode lookups to FormatGrid and then relabels and
                // shows or hides them.
                if (visibleOcrCode)
                {
                    // Only this branch passes the guaranteed-minimum-type lookup to FormatGrid.
                    GridViewExtension.FormatGrid<ContractLine>(gridViewContractLines, db, lineSourceExtension, measurementByExtension, measurementUnitIdExtension, usageExtension, salesPersonExtension, recurrenceTypeExtension, billingTypeExtension, financialIndexExtension, projectCodeExtension, warehouseExtension, processTypeExtension, readjustmentValueTypeExtension, useItemListExtension, calcTypeExtension, guarantedMinimumTypeExtension, saleRepRangeTypeExtension, saleRepValueSourceExtension);

                    centerConstHelper.FormatDimensions(gridViewContractLines, false);
                }
                else
                {
                    GridViewExtension.FormatGrid<ContractLine>(gridViewContractLines, db, lineSourceExtension, measurementByExtension, measurementUnitIdExtension, usageExtension, centerConstHelper.ocrCode, centerConstHelper.ocrCode2, centerConstHelper.ocrCode3, centerConstHelper.ocrCode4, centerConstHelper.ocrCode5, salesPersonExtension, recurrenceTypeExtension, billingTypeExtension, financialIndexExtension, projectCodeExtension, warehouseExtension, processTypeExtension, readjustmentValueTypeExtension, useItemListExtension, calcTypeExtension, saleRepRangeTypeExtension, saleRepValueSourceExtension);

                    centerConstHelper.ChageLabelsDimensionsCode(gridViewContractLines);
                    centerConstHelper.ChangeVisibilityDimensionsCode(gridViewContractLines);
                }

                // Hides the document sheet, base-day and additive-line link columns. They stay in
                // the view, unlike the columns removed at the end.
                gridViewContractLines.SetVisible(new List<string> { ContractLineAbstract.FieldsName.DocumentLineSheetId, ContractLineAbstract.FieldsName.DueDateBaseDay, ContractLineAbstract.FieldsName.DateBillingBaseDay, ContractLineAbstract.FieldsName.ContractAdditiveLineId }, false);

                // ItemCode links to the item master record.
                gridViewContractLines.Columns[ContractLineAbstract.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.BoItem);

                // Adds a read-only column bound to the additive table's DateAdd field name. It
                // shows values only when the lines' data source provides a field with that name.
                DevExpress.XtraGrid.Columns.GridColumn dateAddColumn = new DevExpress.XtraGrid.Columns.GridColumn
                {
                    FieldName = ContractAdditive.FieldsName.DateAdd,
                    Caption = LanguageExtension.i18n("Dt. Adição do Aditivo"),
                    OptionsColumn = { AllowEdit = false }
                };
                gridViewContractLines.Columns.Add(dateAddColumn);

                // The field names here are the literal strings "Reajustado" and "Distratado", so
                // the data source must expose fields with exactly these names for the columns to
                // show values.
                AddGridColumn(gridViewContractLines, "Reajustado", LanguageExtension.i18n("Reajustado"));

                AddGridColumn(gridViewContractLines, "Distratado", LanguageExtension.i18n("Distratado"));

                List<string> columnsReadOnly = new List<string>
                {
                    ContractLineAbstract.FieldsName.ItemCode,
                    ContractLineAbstract.FieldsName.ApportionmentEffectiveId
                };

                FormatColumnsForReadOnly(gridViewContractLines, columnsReadOnly);

                // These columns are removed outright rather than hidden, so users cannot bring
                // them back through column customization.
                List<string> columnNames = new List<string>
                {
                    ContractLineAbstract.FieldsName.Readjusted,
                    ContractLineAbstract.FieldsName.DisagreedStatusId
                };

                RemoveColumns(gridViewContractLines, columnNames);
            }
            finally
            {
                gridViewContractLines.EndUpdate();
            }
        }

        /// <summary>
        /// Formats an approval flow grid. The status id is shown through the ApprovalFlowStatus
        /// lookup, only five flow columns are kept visible, and contract status colors are applied.
        /// </summary>
        internal static void FormatApprovalFlowStatus(DevExpress.XtraGrid.Views.Grid.GridView gridViewApprovalFlow, DBContractOne dbContract)
        {
            try
            {
                gridViewApprovalFlow.BeginUpdate();
                var approvalFlowStatusExtension = GridViewExtensionAdapter.CreateFormatGridParam<ApprovalFlowStatus>(dbContract, ApprovalFlow.FieldsName.StatusId, TableAdapterDomain<ApprovalFlowStatusEnum>.FieldsName.ID, TableAdapterDomain<ApprovalFlowStatusEnum>.FieldsName.Description);
                GridViewExtension.FormatGrid<ApprovalFlow>(gridViewApprovalFlow, dbContract, approvalFlowStatusExtension);
                gridViewApprovalFlow.SetVisbleOnly(new List<string> { ApprovalFlow.FieldsName.SeqName, ApprovalFlow.FieldsName.UserApproval, ApprovalFlow.FieldsName.StatusId, ApprovalFlow.FieldsName.DateUpdate, ApprovalFlow.FieldsName.Reason });
                FormatContractColors(gridViewApprovalFlow);
                gridViewApprovalFlow.SetColors();
            }
            finally
            {
                gridViewApprovalFlow.EndUpdate();
            }
        }

        /// <summary>
        /// The UserName column stores a user code. The lookup keyed on USER_CODE with U_NAME as its
        /// caption makes it show the user's name. This is the only column kept visible, and its
        /// caption is set to "Aprovadores".
        /// </summary>
        internal static void FormatPatternSeqUser(DevExpress.XtraGrid.Views.Grid.GridView view, DBContractOne dbContract)
        {
            try
            {
                view.BeginUpdate();

                var userNameExtension = GridViewExtension.CreateFormatGridParam<User>(Program.GetCompanyDb(), ApprovalPatternSeqUser.FieldsName.UserName, User.FieldsName.USER_CODE, User.FieldsName.U_NAME);
                GridViewExtension.FormatGrid<ApprovalPatternSeqUser>(view, dbContract, userNameExtension);
                view.SetVisbleOnly(new List<string> { ApprovalPatternSeqUser.FieldsName.UserName });
                // The caption is assigned after SetVisbleOnly, so it applies to the one column
                // that remains visible.
                view.Columns[ApprovalPatternSeqUser.FieldsName.UserName].Caption = LanguageExtension.i18n("Aprovadores");
            }
            finally
            {
                view.EndUpdate();
            }
        }

        /// <summary>
        /// Same setup as FormatPatternSeqUser, applied to ApprovalSequenceUser rows.
        /// </summary>
        internal static void FormatApprovalSequenceUser(DevExpress.XtraGrid.Views.Grid.GridView view, DBContractOne dbContract)
        {
            try
            {
                view.BeginUpdate();

                var userNameExtension = GridViewExtension.CreateFormatGridParam<User>(Program.GetCompanyDb(), ApprovalSequenceUser.FieldsName.UserName, User.FieldsName.USER_CODE, User.FieldsName.U_NAME);
                GridViewExtension.FormatGrid<ApprovalSequenceUser>(view, dbContract, userNameExtension);
                view.SetVisbleOnly(new List<string> { ApprovalSequenceUser.FieldsName.UserName });
                view.Columns[ApprovalSequenceUser.FieldsName.UserName].Caption = LanguageExtension.i18n("Aprovadores");
            }
            finally
            {
                view.EndUpdate();
            }
        }

        /// <summary>
        /// Formats the additive grid from an explicit field collection: the additive table's own
        /// columns plus the extra fields returned by
        /// ContractAdditiveQueryService.GetAdditiveFields, so those values appear as columns too.
        /// The ocrCode lookups are always passed here, with no visibleOcrCode switch.
        /// </summary>
        internal static void FormatContractAdditive(DevExpress.XtraGrid.Views.Grid.GridView gridViewAdditive, DBContractOne db, CenterConstHelper centerConstHelper)
        {
            try
            {
                gridViewAdditive.BeginUpdate();
                LinkedButtonHelper linkedButton = new LinkedButtonHelper();
                var contractStatusExtension = GridViewExtensionAdapter.CreateFormatGridParam<ContractStatus>(db, ContractAdditive.FieldsName.StatusId, TableAdapterDomain<ContractStatusEnum>.FieldsName.ID, TableAdapterDomain<ContractStatusEnum>.FieldsName.Description);

                var companySourceExtension = GridViewExtension.CreateFormatGridParam<CompanySource>(db, Contract.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);

                var typeIdExtension = GridViewExtensionAdapter.CreateFormatGridParam<ContractAdditiveType>(db, ContractAdditive.FieldsName.TypeId, TableAdapterDomain<ContractAdditiveTypeEnum>.FieldsName.ID, TableAdapterDomain<ContractAdditiveTypeEnum>.FieldsName.Description);

                var sourceAppCreatedByExtension = GridViewExtensionAdapter.CreateFormatGridParam<SourceApplication>(db, ContractAdditive.FieldsName.CreatedBy, TableAdapterDomain<SourceApplicationEnum>.FieldsName.ID, TableAdapterDomain<SourceApplicationEnum>.FieldsName.Description);

                var sourceApprovalByExtension = GridViewExtensionAdapter.CreateFormatGridParam<SourceApplication>(db, ContractAdditive.FieldsName.ApprovalBy, TableAdapterDomain<SourceApplicationEnum>.FieldsName.ID, TableAdapterDomain<SourceApplicationEnum>.FieldsName.Description);

                ContractAdditive table = DBContractOne.CreateObject<ContractAdditive>();
                TableAdapterFieldCollection fields = table.Collumns;
                // The extra fields are appended before FormatGrid runs, so FormatGrid sees them
                // together with the table's own columns.
                fields.AddRange(ContractAdditiveQueryService.GetAdditiveFields());

                // This FormatGrid overload takes the field collection directly instead of a row
                // type.
                GridViewExtension.FormatGrid(gridViewAdditive, fields, contractStatusExtension, companySourceExtension, typeIdExtension, centerConstHelper.ocrCode, centerConstHelper.ocrCode2, centerConstHelper.ocrCode3, centerConstHelper.ocrCode4, centerConstHelper.ocrCode5, sourceAppCreatedByExtension, sourceApprovalByExtension);

                // The additive Id links to the additive itself, and ContractId links to its parent
                // contract.
                linkedButton.SetContractAdditive(gridViewAdditive, ContractAdditive.FieldsName.Id);
                linkedButton.SetContract(gridViewAdditive, ContractAdditive.FieldsName.ContractId);
                // Shares ShowDocumentSbo with the contract grid. An additive row is not a
                // Contract, so the handler reads it through the DataRowView branch, using
                // Contract.FieldsName.DocEntrySbo and ObjTypeSbo as column names.
                gridViewAdditive.Columns[ContractAdditive.FieldsName.DocEntrySbo].SetLinkedButton(ShowDocumentSbo, false);
                // CardCode links to the business partner, as on the contract grid.
                gridViewAdditive.Columns[ContractAdditive.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.BoCardCode);
                gridViewAdditive.Columns[ContractAdditive.FieldsName.DateAdd].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;

                gridViewAdditive.Columns[ContractAdditive.FieldsName.DateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";

                // Labels and visibility of the dimension columns are adjusted after FormatGrid has
                // received the ocrCode lookups above.
                centerConstHelper.ChageLabelsDimensionsCode(gridViewAdditive);
                centerConstHelper.ChangeVisibilityDimensionsCode(gridViewAdditive);

                // FormatAdditiveColors matches rows on the additive StatusId column.
                FormatAdditiveColors(gridViewAdditive);
                gridViewAdditive.SetColors();

                // Hides the type, quotation, order, object type, creator and additive option
                // columns. ObjTypeSbo is hidden here, but ShowDocumentSbo reads it from the
                // underlying row.
                gridViewAdditive.SetVisible(new List<string> { ContractAdditive.FieldsName.TypeDocumentId, ContractAdditive.FieldsName.QuotationId, ContractAdditive.FieldsName.OrderId, ContractAdditive.FieldsName.ObjTypeSbo, ContractAdditive.FieldsName.CreatedBy, ContractAdditive.FieldsName.AdditiveByParticipation, ContractAdditive.FieldsName.NotCopyUserFieldsToNewItem }, false);

                List<string> columnsReadOnly = new List<string>()
            {
                ContractAdditive.FieldsName.Id,
                ContractAdditive.FieldsName.CardCode,
                ContractAdditive.FieldsName.ContractId,
                ContractAdditive.FieldsName.DocEntrySbo
            };

                // Id, CardCode, ContractId and DocEntrySbo cannot be changed, while their link
                // buttons stay usable.
                FormatColumnsForReadOnly(gridViewAdditive, columnsReadOnly);
            }
            finally
            {
                gridViewAdditive.EndUpdate();
            }
        }

        /// <summary>
        /// Formats the additive line grid. The visibleOcrCode switch works as in the other line
        /// formatters. Rows are then tinted by SourceId through FormatServiceColor, ItemCode is
        /// made read-only, and the two base-day columns are removed.
        /// </summary>
        internal static void FormatContractAdditiveLine(DevExpress.XtraGrid.Views.Grid.GridView gridViewToFormat, DBContractOne db, CenterConstHelper centerConstHelper, bool visibleOcrCode = false)
        {
            try
            {
                gridViewToFormat.BeginUpdate();
                string companyDb = Program.GetCompanyDb();
                GridViewExtensionsHelper gridViewExtensionsHelper = new GridViewExtensionsHelper(companyDb);
                var fieldNameExtension = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementBy>(db, ContractLineAbstract.FieldsName.MeasurementById, TableAdapterDomain<MeasurementByEnum>.FieldsName.ID, TableAdapterDomain<MeasurementByEnum>.FieldsName.Description);

                // The unit lookup is keyed on the additive line's own MeasureUnitId field name.
                var fieldNameUnit = new KeyValuePair<string, Dictionary<object, string>>(ContractAdditiveLine.FieldsName.MeasureUnitId, new UnitMeasurementService().GetUnits());

                var billingTypeIdExtension = GridViewExtensionAdapter.CreateFormatGridParam<BillingType>(db, ContractLineAbstract.FieldsName.BillingType, TableAdapterDomain<BillingTypeEnum>.FieldsName.ID, TableAdapterDomain<BillingTypeEnum>.FieldsName.Description);

                var recurrenceTypeExtension = GridViewExtensionAdapter.CreateFormatGridParam<RecurrenceType>(db, ContractLineAbstract.FieldsName.RecurrenceType, TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID, TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description);

                var sourceLineExtension = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(db, ContractLineAbstract.FieldsName.SourceId, TableAdapterDomain<LineSourceNum>.FieldsName.ID, TableAdapterDomain<LineSourceNum>.FieldsName.Description);

                var usageExtension = GridViewExtension.CreateFormatGridParam<Usage>(Program.GetCompanyDb(), ContractLineAbstract.FieldsName.UsageId, Usage.FieldsName.ID, Usage.FieldsName.Usage);

                // A second LineSource lookup keyed on the additive line's SourceId field name; the
                // lookup two lines above uses the ContractLineAbstract name.
                var additiveLineSourceTypeExtension = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(db, ContractAdditiveLine.FieldsName.SourceId, TableAdapterDomain<LineSourceNum>.FieldsName.ID, TableAdapterDomain<LineSourceNum>.FieldsName.Description);

                var typeIdExtension = GridViewExtensionAdapter.CreateFormatGridParam<ContractAdditiveType>(db, ContractAdditiveLine.FieldsName.TypeId, TableAdapterDomain<ContractAdditiveTypeEnum>.FieldsName.ID, TableAdapterDomain<ContractAdditiveTypeEnum>.FieldsName.Description);

                var sourceCodeExtension = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.SalesPersons.SalesPerson>(db, ContractAdditiveLine.FieldsName.SlpCode, Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpCode, Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpName);

                var readjustmentValueTypeExtension = GridViewExtensionAdapter.CreateFormatGridParam<ReadjustmentValueType>(db, ContractAdditiveLine.FieldsName.ReadjustmentValueType, TableAdapterDomain<ReadjustmentValueTypeEnum>.FieldsName.ID, TableAdapterDomain<ReadjustmentValueTypeEnum>.FieldsName.Description);

                var calcTypeExtension = gridViewExtensionsHelper.CalculationTypeExprension();

                var saleRepRangeTypeExtension = GridViewExtensionAdapter.CreateFormatGridParam<SaleRepRangeType>(db, ContractAdditiveLine.FieldsName.SaleRepRangeType, TableAdapterDomain<SaleRepRangeTypeEnum>.FieldsName.ID, TableAdapterDomain<SaleRepRangeTypeEnum>.FieldsName.Description);

                var processTypeExtension = gridViewExtensionsHelper.ProcessTypeExtension();

                if (visibleOcrCode)
                {
                    gridViewToFormat.FormatGrid<ContractAdditiveLine>(db, fieldNameExtension, fieldNameUnit, sourceLineExtension, typeIdExtension, usageExtension, additiveLineSourceTypeExtension, sourceCodeExtension, recurrenceTypeExtension, billingTypeIdExtension, processTypeExtension, readjustmentValueTypeExtension, calcTypeExtension, saleRepRangeTypeExtension);

                    centerConstHelper.FormatDimensions(gridViewToFormat, false);
                }
                else
                {
                    gridViewToFormat.FormatGrid<ContractAdditiveLine>(db, fieldNameExtension, fieldNameUnit, sourceLineExtension, typeIdExtension, usageExtension, additiveLineSourceTypeExtension, centerConstHelper.ocrCode, centerConstHelper.ocrCode2, centerConstHelper.ocrCode3, centerConstHelper.ocrCode4, centerConstHelper.ocrCode5, sourceCodeExtension, recurrenceTypeExtension, billingTypeIdExtension, processTypeExtension, readjustmentValueTypeExtension, calcTypeExtension, saleRepRangeTypeExtension);

                    centerConstHelper.ChageLabelsDimensionsCode(gridViewToFormat);
                    centerConstHelper.ChangeVisibilityDimensionsCode(gridViewToFormat);

                }
                // ItemCode links to the item master. The next two lines let users reorder and
                // resize columns.
                gridViewToFormat.Columns[ContractAdditiveLine.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.BoItem);
                gridViewToFormat.OptionsCustomization.AllowColumnMoving = true;
                gridViewToFormat.OptionsCustomization.AllowColumnResizing = true;
                // FormatServiceColor styles rows by SourceId before SetColors runs, the same order
                // used for the status-color views.
                FormatServiceColor(gridViewToFormat);
                gridViewToFormat.SetColors();
                List<string> columnsReadOnly = new List<string>()
            {
                ContractAdditiveLine.FieldsName.ItemCode,
            };

                FormatColumnsForReadOnly(gridViewToFormat, columnsReadOnly);

                // The base-day columns are removed outright, so users cannot restore them from the
                // column chooser.
                List<string> columnNames = new List<string>
                {
                    ContractAdditiveLine.FieldsName.DueDateBaseDay,
                    ContractAdditiveLine.FieldsName.DateBillingBaseDay
                };

                RemoveColumns(gridViewToFormat, columnNames);
            }
            finally
            {
                gridViewToFormat.EndUpdate();
            }
        }

        /// <summary>
        /// Formats the additive approval sequence grid without the BeginUpdate/EndUpdate pair used
        /// by most screen formatters. The sequence id shows the sequence name, the status is shown
        /// through ContractStatus, the two id columns are hidden, and additive colors are applied.
        /// </summary>
        internal static void FormatContractAdditiveAppSeq(DevExpress.XtraGrid.Views.Grid.GridView gridViewAddiveSeq, DBContractOne db)
        {
            var approvalSequenceExtension = GridViewExtension.CreateFormatGridParam<ApprovalSequence>(db, ContractAdditiveApproval.FieldsName.ApprovalSequenceId, ApprovalSequence.FieldsName.Id, ApprovalSequence.FieldsName.Name);

            var contractStatusExtension = GridViewExtensionAdapter.CreateFormatGridParam<ContractStatus>(db, ContractAdditiveApproval.FieldsName.StatusId, TableAdapterDomain<ContractStatusEnum>.FieldsName.ID, TableAdapterDomain<ContractStatusEnum>.FieldsName.Description);

            gridViewAddiveSeq.FormatGrid<ContractAdditiveApproval>(db, approvalSequenceExtension, contractStatusExtension);
            gridViewAddiveSeq.SetVisible(new List<string> { ContractAdditiveApproval.FieldsName.Id, ContractAdditiveApproval.FieldsName.ContractAdditiveId }, false);
            FormatAdditiveColors(gridViewAddiveSeq);
            gridViewAddiveSeq.SetColors();
        }

        /// <summary>
        /// Formats the guarantee payment grid from the guarantee table's columns plus the joined
        /// fields from ContractGuaranteePaymentQueryService. The lookups cover status, payment-term
        /// group, document model, SeqCode, company and the five ocrCodes. Links go to the contract,
        /// the business partner and the document.
        /// </summary>
        internal static void FormatGuarantee(DevExpress.XtraGrid.Views.Grid.GridView gridViewGuarantee, DBContractOne db, CenterConstHelper centerConstHelper)
        {
            try
            {
                gridViewGuarantee.BeginUpdate();
                var contractStatusExtension = GridViewExtensionAdapter.CreateFormatGridParam<ContractStatus>(db, ContractGuaranteePayment.FieldsName.StatusId, TableAdapterDomain<ContractStatusEnum>.FieldsName.ID, TableAdapterDomain<ContractStatusEnum>.FieldsName.Description);

                var companySourceExtension = GridViewExtension.CreateFormatGridParam<CompanySource>(db, Contract.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);

                ContractGuaranteePayment table = DBContractOne.CreateObject<ContractGuaranteePayment>();
                TableAdapterFieldCollection fields = table.Collumns;

                // GroupCode values are shown as payment-term group names through GetGroups. The
                // interpolated string yields only the field name.
                KeyValuePair<string, Dictionary<object, string>> groupsExtentions = GetGroups($"{ContractGuaranteePayment.FieldsName.GroupCode}");

                // Model values are shown as document model names through GetDocumentModels.
                KeyValuePair<string, Dictionary<object, string>> documentModelExtension = GetDocumentModels($"{ContractGuaranteePayment.FieldsName.Model}");

                // The SeqCode lookup holds a single entry, so only the value -2 gets a caption.
                // Other values have no entry in this lookup.
                var seqCodeExtension = GetSeqCode();
                var sourceAppCreatedByExtension = GridViewExtensionAdapter.CreateFormatGridParam<SourceApplication>(db, ContractGuaranteePayment.FieldsName.CreatedBy, TableAdapterDomain<SourceApplicationEnum>.FieldsName.ID, TableAdapterDomain<SourceApplicationEnum>.FieldsName.Description);

                var sourceAppApprovalByExtension = GridViewExtensionAdapter.CreateFormatGridParam<SourceApplication>(db, ContractGuaranteePayment.FieldsName.ApprovalBy, TableAdapterDomain<SourceApplicationEnum>.FieldsName.ID, TableAdapterDomain<SourceApplicationEnum>.FieldsName.Description);
                // The joined fields are appended right before FormatGrid, so they are formatted
                // together with the table's own columns.
                fields.AddRange(ContractGuaranteePaymentQueryService.GetGuaranteeJoinFields());
                GridViewExtension.FormatGrid(gridViewGuarantee, fields, contractStatusExtension, groupsExtentions, companySourceExtension, documentModelExtension, seqCodeExtension, centerConstHelper.ocrCode, centerConstHelper.ocrCode2, centerConstHelper.ocrCode3, centerConstHelper.ocrCode4, centerConstHelper.ocrCode5);

                LinkedButtonHelper linkedButtonHelper = new LinkedButtonHelper();
                linkedButtonHelper.SetContract(gridViewGuarantee, ContractGuaranteePayment.FieldsName.ContractId);
                gridViewGuarantee.Columns[ContractGuaranteePayment.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.BoCardCode);
                // DocEntry opens as a generic document link, while the contract grid uses
                // ShowDocumentSbo for this purpose.
                gridViewGuarantee.Columns[ContractGuaranteePayment.FieldsName.DocEntry].SetLinkedButton(BoLinkedObject.BoDocument);
                gridViewGuarantee.Columns[ContractGuaranteePayment.FieldsName.DateAdd].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;

                gridViewGuarantee.Columns[ContractGuaranteePayment.FieldsName.DateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";

                // Only the dimension labels are changed here; no visibility call follows for this
                // view.
                centerConstHelper.ChageLabelsDimensionsCode(gridViewGuarantee);

                FormatGuaranteeColors(gridViewGuarantee);
                gridViewGuarantee.SetColors();

                // Hides the document type and creator columns after the colors are set.
                gridViewGuarantee.SetVisible(new List<string> { ContractGuaranteePayment.FieldsName.TypeDocumentId, ContractGuaranteePayment.FieldsName.CreatedBy }, false);

                // ContractId, CardCode and DocEntry are fixed as read-only but keep their link
                // buttons.
                List<string> columnsReadOnly = new List<string>()
            {
                ContractGuaranteePayment.FieldsName.ContractId,
                ContractGuaranteePayment.FieldsName.CardCode,
                ContractGuaranteePayment.FieldsName.DocEntry
            };

                FormatColumnsForReadOnly(gridViewGuarantee, columnsReadOnly);
            }
            finally
            {
                gridViewGuarantee.EndUpdate();
            }
        }

        /// <summary>
        /// Formats the guarantee approval sequence grid. The sequence id shows the sequence name,
        /// the status is shown through ContractStatus, and guarantee colors are applied.
        /// </summary>
        internal static void FormatGuaranteeApprovalFlow(DevExpress.XtraGrid.Views.Grid.GridView gridViewGuaranteeSeq, DBContractOne db)
        {
            try
            {
                gridViewGuaranteeSeq.BeginUpdate();
                var approvalSequenceExtension = GridViewExtension.CreateFormatGridParam<ApprovalSequence>(db, ContractGuaranteePaymentApprovalSequence.FieldsName.ApprovalSequenceId, ApprovalSequence.FieldsName.Id, ApprovalSequence.FieldsName.Name);

                var contractStatusExtension = GridViewExtensionAdapter.CreateFormatGridParam<ContractStatus>(db, ContractGuaranteePaymentApprovalSequence.FieldsName.StatusId, TableAdapterDomain<ContractStatusEnum>.FieldsName.ID, TableAdapterDomain<ContractStatusEnum>.FieldsName.Description);

                gridViewGuaranteeSeq.FormatGrid<ContractGuaranteePaymentApprovalSequence>(db, approvalSequenceExtension, contractStatusExtension);

                FormatGuaranteeColors(gridViewGuaranteeSeq);
                gridViewGuaranteeSeq.SetColors();
            }
            finally
            {
                gridViewGuaranteeSeq.EndUpdate();
            }
        }
        /// <summary>
        /// Formats the measurement grid. Its field list comes from
        /// MeasurementQueryBusiness.GetAllColumns with a fresh classification service, and it uses
        /// lookups for the measurement, invoice, purchase-order, guaranteed-negative and
        /// attachment-approval statuses. The cancel-reason lookup comes from the helper passed in.
        /// Dimensions go through FormatDimensions(view, true), and the links cover the contract,
        /// the measurement, the documents, the account and the journal entry.
        /// </summary>
        internal static void FormatMeasurement(DevExpress.XtraGrid.Views.Grid.GridView gridViewMsr, DBContractOne db, CenterConstHelper centerConstHelper, GridViewExtensionsHelper extensions)
        {
            try
            {
                gridViewMsr.BeginUpdate();
                var measurementStatusExtension = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementStatus>(db, Measurement.FieldsName.StatusId, TableAdapterDomain<MeasurementStatusEnum>.FieldsName.ID, TableAdapterDomain<MeasurementStatusEnum>.FieldsName.Description);

                var companySourceExtension = GridViewExtension.CreateFormatGridParam<CompanySource>(db, Contract.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);

                var measurementSourceExtension = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementSource>(db, Measurement.FieldsName.SourceId, TableAdapterDomain<MeasurementSourceEnum>.FieldsName.ID, TableAdapterDomain<MeasurementSourceEnum>.FieldsName.Description);

                var measurementStatusInvoiceExtension = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementStatusInvoice>(db, Measurement.FieldsName.StatusInvoiceId, TableAdapterDomain<MeasurementStatusInvoiceEnum>.FieldsName.ID, TableAdapterDomain<MeasurementStatusInvoiceEnum>.FieldsName.Description);

                // Both the invoice status and the purchase-order status columns are resolved
                // through the MeasurementStatusInvoice domain.
                var measurementStatusPurchaseOrderExtension = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementStatusInvoice>(db, Measurement.FieldsName.StatusPurchaseOrderId, TableAdapterDomain<MeasurementStatusInvoiceEnum>.FieldsName.ID, TableAdapterDomain<MeasurementStatusInvoiceEnum>.FieldsName.Description);

                var guaranteedNegativeExtension = GridViewExtensionAdapter.CreateFormatGridParam<GuaranteedNegativeStatus>(db, Measurement.FieldsName.GuaranteedNegativeStatus, TableAdapterDomain<GuaranteedNegativeStatusEnum>.FieldsName.ID, TableAdapterDomain<GuaranteedNegativeStatusEnum>.FieldsName.Description);

                TableAdapterFieldCollection fields = new MeasurementQueryBusiness().GetAllColumns(GetClassificationService());

                var msrDocumentAttachApprovalStatusExtension = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementDocumentAttachApprovalStatus>(db, MeasurementDocumentAttach.FieldsName.ApprovalStatus, TableAdapterDomain<MeasurementDocumentAttachApprovalStatusEnum>.FieldsName.ID, TableAdapterDomain<MeasurementDocumentAttachApprovalStatusEnum>.FieldsName.Description);
                var msrStatusCreatedByExtension = GridViewExtensionAdapter.CreateFormatGridParam<SourceApplication>(db, Measurement.FieldsName.CreatedBy, TableAdapterDomain<SourceApplicationEnum>.FieldsName.ID, TableAdapterDomain<SourceApplicationEnum>.FieldsName.Description);
                var msrStatusApprovalByExtension = GridViewExtensionAdapter.CreateFormatGridParam<SourceApplication>(db, Measurement.FieldsName.ApprovalBy, TableAdapterDomain<SourceApplicationEnum>.FieldsName.ID, TableAdapterDomain<SourceApplicationEnum>.FieldsName.Description);
                // The default cancel-reason lookup comes from the GridViewExtensionsHelper
                // supplied by the caller, instead of one built here.
                var defaultReasonExtension = extensions.GetDefaultReasonExtension(Measurement.FieldsName.DefaultReasonToCancel);

                GridViewExtension.FormatGrid(gridViewMsr, fields, measurementStatusExtension, companySourceExtension, measurementSourceExtension, measurementStatusInvoiceExtension, measurementStatusPurchaseOrderExtension, guaranteedNegativeExtension, msrDocumentAttachApprovalStatusExtension, msrStatusCreatedByExtension, msrStatusApprovalByExtension, defaultReasonExtension);

                // FormatDimensions receives true here and in FormatMeasurementLine, while the
                // contract, line and additive line formatters pass false.
                centerConstHelper.FormatDimensions(gridViewMsr, true);
                centerConstHelper.ChageLabelsDimensionsCode(gridViewMsr);

                LinkedButtonHelper linkedButton = new LinkedButtonHelper();
                linkedButton.SetContract(gridViewMsr, Measurement.FieldsName.ContractId);
                linkedButton.SetMeasurement(gridViewMsr, Measurement.FieldsName.Id);
                gridViewMsr.Columns[Measurement.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.BoCardCode);
                // The DocEntry and PurchaseOrderId links go to handlers in this class, which
                // reload the measurement and pick the target object from its approval status.
                gridViewMsr.Columns[Measurement.FieldsName.DocEntry].SetLinkedButton(ShowMeasurementDoc, false);
                gridViewMsr.Columns[Measurement.FieldsName.PurchaseOrderId].SetLinkedButton(ShowMeasurementPurchaseOrderOrDraft, false);
                gridViewMsr.Columns[Measurement.FieldsName.DateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
                // Account opens the chart-of-accounts record and TransId opens the journal entry.
                gridViewMsr.Columns[Measurement.FieldsName.Account].SetLinkedButton(BoLinkedObject.BoChartOfAccounts);
                gridViewMsr.Columns[Measurement.FieldsName.TransId].SetLinkedButton(BoLinkedObject.BoJournal);


                FormatMeasurementColors(gridViewMsr);
                gridViewMsr.SetColors();
                gridViewMsr.SetVisible(new List<string> { Measurement.FieldsName.TypeDocumentId, Measurement.FieldsName.CreatedBy }, false);
                // Sequence number, partner, document, contract and purchase order columns are
                // fixed as read-only; their links stay active.
                List<string> columnsReadOnly = new List<string>()
            {
                Measurement.FieldsName.SequenceNumber,
                Measurement.FieldsName.CardCode,
                Measurement.FieldsName.DocEntry,
                Measurement.FieldsName.ContractId,
                Measurement.FieldsName.PurchaseOrderId
            };

                FormatColumnsForReadOnly(gridViewMsr, columnsReadOnly);
            }
            finally
            {
                gridViewMsr.EndUpdate();
            }
        }

        /// <summary>
        /// Link handler for the measurement DocEntry column. It accepts only DataRowView rows: a
        /// bound object row gives null and the "Selecione uma linha" text. The measurement is
        /// reloaded by Id, so the decision uses the stored record rather than the grid cells.
        /// </summary>
        private static void ShowMeasurementDoc(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            Obberel.UI.Application application = Obberel.UI.Application.GetInstance();
            DevExpress.XtraEditors.ButtonEdit buttonEdit = (sender as DevExpress.XtraEditors.ButtonEdit);
            DevExpress.XtraGrid.Views.Grid.GridView gridView = ((sender as Control).Parent as Obberel.UI.DataGrid).MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            try
            {
                DataRowView record = gridView.GetFocusedRow() as DataRowView;
                if (record == null) throw new Exception(LanguageExtension.i18n("Selecione uma linha"));

                // Conversion and lookup both run inside the try, so an unknown id becomes the
                // localized "Documento não encontrado" status-bar text.
                Measurement measurement = new MeasurementQuerys().GetMeasurementById(record[Measurement.FieldsName.Id].To<int>());
                if (measurement == null) throw new Exception(LanguageExtension.i18n("Documento não encontrado"));

                // An invoice status of Approved opens BoDocument_Measurement with the DocEntry.
                // Any other status opens the client or supplier object chosen by
                // SetLinkedButtonMsrNf from the row's contract.
                if (CheckApproval(measurement))
                    application.PeformLinkedButton(sender, new LinkedButtonEventArgs
                    {
                        LinkedObjectType = BoLinkedObject.BoDocument_Measurement,
                        Values = new List<object> { measurement.DocEntry }
                    });
                else
                    application.PeformLinkedButton(sender, new LinkedButtonEventArgs
                    {
                        LinkedObjectType = SetLinkedButtonMsrNf(gridView),
                        Values = new List<object> { measurement.DocEntry }
                    });
            }
            catch (Exception ex)
            {
                application.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Link handler for the measurement PurchaseOrderId column. It follows the same reload
        /// steps as ShowMeasurementDoc, then uses the measurement's own CheckApprovalPurchaseOrder:
        /// true opens BoDocument_Measurement with PurchaseOrderId, and false opens BoPurchaseOrder
        /// with the same id.
        /// </summary>
        private static void ShowMeasurementPurchaseOrderOrDraft(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            Obberel.UI.Application application = Obberel.UI.Application.GetInstance();
            DevExpress.XtraEditors.ButtonEdit buttonEdit = (sender as DevExpress.XtraEditors.ButtonEdit);
            DevExpress.XtraGrid.Views.Grid.GridView gridView = ((sender as Control).Parent as Obberel.UI.DataGrid).MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            try
            {
                DataRowView record = gridView.GetFocusedRow() as DataRowView;
                if (record == null) throw new Exception(LanguageExtension.i18n("Selecione uma linha"));

                Measurement measurement = new MeasurementQuerys().GetMeasurementById(record[Measurement.FieldsName.Id].To<int>());
                if (measurement == null) throw new Exception(LanguageExtension.i18n("Documento não encontrado"));

                if (measurement.CheckApprovalPurchaseOrder())
                    application.PeformLinkedButton(sender, new LinkedButtonEventArgs
                    {
                        LinkedObjectType = BoLinkedObject.BoDocument_Measurement,
                        Values = new List<object> { measurement.PurchaseOrderId }
                    });
                else
                    application.PeformLinkedButton(sender, new LinkedButtonEventArgs
                    {
                        LinkedObjectType = BoLinkedObject.BoPurchaseOrder,
                        Values = new List<object> { measurement.PurchaseOrderId }
                    });
            }
            catch (Exception ex)
            {
                application.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Reads ContractId from the focused row, with a null cell becoming 0, and loads that
        /// contract. It returns BoDocument_N_F_Client when IsConstumerContract is true, otherwise
        /// BoDocument_N_F_Supplier. Because it reads the focused row, it must run while the row
        /// being opened is focused, as it does inside ShowMeasurementDoc.
        /// </summary>
        public static BoLinkedObject SetLinkedButtonMsrNf(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            object contractIdObj = view.GetFocusedRowCellValue(Measurement.FieldsName.ContractId) ?? 0;
            var contract = new ContractQuery().GetContractById(contractIdObj.To<int>());
            return contract.IsConstumerContract() ? BoLinkedObject.BoDocument_N_F_Client : BoLinkedObject.BoDocument_N_F_Supplier;
        }

        /// <summary>
        /// True only when the measurement's invoice status is Approved; every other status returns
        /// false.
        /// </summary>
        private static bool CheckApproval(Measurement msr)
        {
            return msr.StatusInvoiceEnum == MeasurementStatusInvoiceEnum.Approved;
        }

        private static bool CheckApprovalPurchaseOrder(Measurement msr)
        {
            return msr.StatusPurchaseOrderEnum == MeasurementStatusInvoiceEnum.Approved;
        }

        /// <summary>
        /// Formats the measurement line grid without BeginUpdate/EndUpdate. It sets the lookups for
        /// measure type, unit, line source, usage, billing type and process type, hides twelve
        /// calculation and source columns, and then handles dimensions with FormatDimensions(view,
        /// true).
        /// </summary>
        internal static void FormatMeasurementLine(DevExpress.XtraGrid.Views.Grid.GridView gridViewMsrLine, DBContractOne db, CenterConstHelper centerConstHelper)
        {
            // Builds its own GridViewExtensionsHelper for the company database, whereas
            // FormatMeasurement receives one from the caller.
            GridViewExtensionsHelper extensions = new GridViewExtensionsHelper(Program.GetCompanyDb());
            var fieldNameExtension = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementBy>(db, MeasurementLine.FieldsName.MeasurementById, TableAdapterDomain<MeasurementByEnum>.FieldsName.ID, TableAdapterDomain<MeasurementByEnum>.FieldsName.Description);

            // The unit lookup is keyed on the measurement line's UnitMeasureId field name.
            var fieldNameUnit = new KeyValuePair<string, Dictionary<object, string>>(MeasurementLine.FieldsName.UnitMeasureId, new UnitMeasurementService().GetUnits());

            var measurementLineSourceExtension = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(db, ContractLineAbstract.FieldsName.SourceId, TableAdapterDomain<LineSourceNum>.FieldsName.ID, TableAdapterDomain<LineSourceNum>.FieldsName.Description);

            var usageExtension = GridViewExtension.CreateFormatGridParam<Usage>(Program.GetCompanyDb(), ContractLineAbstract.FieldsName.UsageId, Usage.FieldsName.ID, Usage.FieldsName.Usage);

            var billingTypeIdExtension = extensions.BillingTypeExtension();

            var processTypeExtension = extensions.ProcessTypeExtension();

            gridViewMsrLine.FormatGrid<MeasurementLine>(db, fieldNameExtension, fieldNameUnit, measurementLineSourceExtension, usageExtension, billingTypeIdExtension, processTypeExtension);
            gridViewMsrLine.SetVisible(new List<string> { MeasurementLine.FieldsName.MeasurementLineSource, MeasurementLine.FieldsName.MsrValueBeforeGrossUp, MeasurementLine.FieldsName.DiscProratedMsr, MeasurementLine.FieldsName.TotalAfterDiscProratedMsr, MeasurementLine.FieldsName.LineNumSbo, MeasurementLine.FieldsName.MeasurementLineItemSource, MeasurementLine.FieldsName.ContractLineItemId, MeasurementLine.FieldsName.ProductExpression, MeasurementLine.FieldsName.ProductExpressionFinal, MeasurementLine.FieldsName.ProductPriceSource, MeasurementLine.FieldsName.GuaranteedMinimumType, MeasurementLine.FieldsName.GuaranteedMinimumStatus }, false);
            centerConstHelper.FormatDimensions(gridViewMsrLine, true);
            centerConstHelper.ChageLabelsDimensionsCode(gridViewMsrLine);
        }

        /// <summary>
        /// Formats the measurement approval sequence grid. The sequence id shows the name, the
        /// status is shown through the MeasurementStatus domain instead of ContractStatus, and
        /// measurement colors are applied.
        /// </summary>
        internal static void FormatMeasurementApprovalFlow(DevExpress.XtraGrid.Views.Grid.GridView gridViewMsrSeq, DBContractOne db)
        {
            var approvalSequenceExtension = GridViewExtension.CreateFormatGridParam<ApprovalSequence>(db, MeasurementApproval.FieldsName.ApprovalSequenceId, ApprovalSequence.FieldsName.Id, ApprovalSequence.FieldsName.Name);

            var contractStatusExtension = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementStatus>(db, MeasurementApproval.FieldsName.StatusId, TableAdapterDomain<MeasurementStatusEnum>.FieldsName.ID, TableAdapterDomain<MeasurementStatusEnum>.FieldsName.Description);

            gridViewMsrSeq.FormatGrid<MeasurementApproval>(db, approvalSequenceExtension, contractStatusExtension);
            FormatMeasurementColors(gridViewMsrSeq);
            gridViewMsrSeq.SetColors();
        }

        /// <summary>
        /// Applies the default ContractTax layout with no lookups or column changes.
        /// </summary>
        internal static void FormatContractTax(DevExpress.XtraGrid.Views.Grid.GridView gridView, DBContractOne db)
        {
            gridView.FormatGrid<ContractTax>(db);
        }

        /// <summary>
        /// Formats the down payment approval sequence grid. The sequence id shows the name, the
        /// status is shown through ContractStatus, and rows are colored by FormatDownPayColors.
        /// </summary>
        internal static void FormatDownApproval(DevExpress.XtraGrid.Views.Grid.GridView gridViewDownPaymentSeq, DBContractOne dbContractOne)
        {
            try
            {
                gridViewDownPaymentSeq.BeginUpdate();

                var approvalSequenceExtension = GridViewExtension.CreateFormatGridParam<ApprovalSequence>(dbContractOne, ContractDownPaymentApprovalSequence.FieldsName.ApprovalSequenceId, ApprovalSequence.FieldsName.Id, ApprovalSequence.FieldsName.Name);

                var contractStatusExtension = GridViewExtensionAdapter.CreateFormatGridParam<ContractStatus>(dbContractOne, ContractDownPaymentApprovalSequence.FieldsName.StatusId, TableAdapterDomain<ContractStatusEnum>.FieldsName.ID, TableAdapterDomain<ContractStatusEnum>.FieldsName.Description);

                gridViewDownPaymentSeq.FormatGrid<ContractDownPaymentApprovalSequence>(dbContractOne, approvalSequenceExtension, contractStatusExtension);

                FormatDownPayColors(gridViewDownPaymentSeq);
                gridViewDownPaymentSeq.SetColors();
            }
            finally
            {
                gridViewDownPaymentSeq.EndUpdate();
            }
        }

        /// <summary>
        /// Formats the disagreement grid from the fields returned by
        /// DisagreementQueryService.GetDisagreementFields, with status, type, company,
        /// source-application, ocrCode and create-reason lookups. It then adds contract, partner
        /// and disagreement links, localized context and export menus, and status colors.
        /// </summary>
        internal static void FormatDisagrement(DevExpress.XtraGrid.Views.Grid.GridView gridViewDisagr, DBContractOne dbContractOne, CenterConstHelper centerConstHelper, GridViewExtensionsHelper extensions)
        {
            try
            {
                gridViewDisagr.BeginUpdate();

                LinkedButtonHelper linkedButton = new LinkedButtonHelper();
                var contractStatusExtension = GridViewExtensionAdapter.CreateFormatGridParam<ContractStatus>(dbContractOne, DisagreementContract.FieldsName.StatusId, TableAdapterDomain<ContractStatusEnum>.FieldsName.ID, TableAdapterDomain<ContractStatusEnum>.FieldsName.Description);

                var disagreementContractTypeExtension = GridViewExtensionAdapter.CreateFormatGridParam<DisagreementContractType>(dbContractOne, DisagreementContract.FieldsName.TypeId, TableAdapterDomain<DisagreementContractTypeEnum>.FieldsName.ID, TableAdapterDomain<DisagreementContractTypeEnum>.FieldsName.Description);

                var companySourceExtension = GridViewExtension.CreateFormatGridParam<CompanySource>(dbContractOne, Contract.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);

                var sourceAppCreatedByExtension = GridViewExtensionAdapter.CreateFormatGridParam<SourceApplication>(dbContractOne, DisagreementContract.FieldsName.CreatedBy, TableAdapterDomain<SourceApplicationEnum>.FieldsName.ID, TableAdapterDomain<SourceApplicationEnum>.FieldsName.Description);

                var sourceAppApprovalByExtension = GridViewExtensionAdapter.CreateFormatGridParam<SourceApplication>(dbContractOne, DisagreementContract.FieldsName.ApprovalBy, TableAdapterDomain<SourceApplicationEnum>.FieldsName.ID, TableAdapterDomain<SourceApplicationEnum>.FieldsName.Description);

                var defaultReasonExtension = extensions.GetDefaultReasonExtension(DisagreementContract.FieldsName.DefaultReasonToCreate);
                // This overload receives the field collection directly. No table object is created
                // here, unlike the additive and guarantee formatters.
                gridViewDisagr.FormatGrid(DisagreementQueryService.GetDisagreementFields(), contractStatusExtension, disagreementContractTypeExtension, companySourceExtension, sourceAppCreatedByExtension, sourceAppApprovalByExtension, centerConstHelper.ocrCode, centerConstHelper.ocrCode2, centerConstHelper.ocrCode3, centerConstHelper.ocrCode4, centerConstHelper.ocrCode5, defaultReasonExtension);

                centerConstHelper.ChageLabelsDimensionsCode(gridViewDisagr);
                new LinkedButtonHelper().SetContract(gridViewDisagr, DisagreementContract.FieldsName.ContractId);
                gridViewDisagr.Columns[DisagreementContract.FieldsName.DateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
                // CardCode is addressed by the Contract field name on this disagreement grid.
                gridViewDisagr.Columns[Contract.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.BoCardCode);

                // Both the column context menu and the export menu are replaced by their localized
                // versions.
                GridViewExtensionLanguage.CreateMenuLocalized(gridViewDisagr);

                linkedButton.SetDisagreement(gridViewDisagr, DisagreementContract.FieldsName.Id);
                GridViewExtensionLanguage.CreateMenuExportLocalized(gridViewDisagr);
                FormatDisagreementColors(gridViewDisagr);

                gridViewDisagr.SetColors();

                // ContractId and CardCode cannot be changed but keep their links.
                List<string> columnsReadOnly = new List<string>
                {
                    DisagreementContract.FieldsName.ContractId,
                    Contract.FieldsName.CardCode
                };
                FormatColumnsForReadOnly(gridViewDisagr, columnsReadOnly);
            }
            finally
            {
                gridViewDisagr.EndUpdate();
            }
        }

        /// <summary>
        /// Formats the disagreement line grid with ten chosen fields: id, item code and name,
        /// quantity, the initial balance and initial quantity, the line total balance and the three
        /// disagreement balances. No lookups are passed, and ItemCode becomes a read-only item
        /// link.
        /// </summary>
        internal static void FormatDisagreementLine(DevExpress.XtraGrid.Views.Grid.GridView disagreementLine)
        {
            try
            {
                disagreementLine.BeginUpdate();
                DisagreementContractLine tableDisagreementLine = new DisagreementContractLine();
                // Each field is taken from a new DisagreementContractLine by name, so a name
                // missing from that table's columns would add an empty entry to the collection.
                TableAdapterFieldCollection fields = new TableAdapterFieldCollection
                {
                    tableDisagreementLine.Collumns[ContractLineAbstract.FieldsName.Id],
                    tableDisagreementLine.Collumns[ContractLineAbstract.FieldsName.ItemCode],
                    tableDisagreementLine.Collumns[ContractLineAbstract.FieldsName.ItemName],
                    tableDisagreementLine.Collumns[ContractLineAbstract.FieldsName.Quantity],
                    tableDisagreementLine.Collumns[ContractLineAbstract.FieldsName.InicialBalanceQuantity],
                    tableDisagreementLine.Collumns[ContractLineAbstract.FieldsName.InicialBalance],
                    tableDisagreementLine.Collumns[ContractLineAbstract.FieldsName.LineTotalBalance],
                    tableDisagreementLine.Collumns[DisagreementContractLine.FieldsName.BalanceDisCont],
                    tableDisagreementLine.Collumns[DisagreementContractLine.FieldsName.BalanceDisContQuantity],
                    tableDisagreementLine.Collumns[DisagreementContractLine.FieldsName.BalanceDisContTotal]
                };

                disagreementLine.FormatGrid(fields);
                disagreementLine.Columns[ContractLineAbstract.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.BoItem);

                List<string> columnsReadOnly = new List<string>
                {
                    ContractLineAbstract.FieldsName.ItemCode
                };
                FormatColumnsForReadOnly(disagreementLine, columnsReadOnly);
            }
            finally
            {
                disagreementLine.EndUpdate();
            }
        }


        /// <summary>
        /// Formats the disagreement approval grid. The sequence and status lookups are applied,
        /// only reason, status, user and date stay visible, and disagreement colors are added.
        /// </summary>
        internal static void FormatDisagreementApprovalFlow(DevExpress.XtraGrid.Views.Grid.GridView gridViewDisagrSeq, DBContractOne db)
        {
            try
            {
                gridViewDisagrSeq.BeginUpdate();

                var approvalSequenceExtension = GridViewExtension.CreateFormatGridParam<ApprovalSequence>(db, DisagreementContractApproval.FieldsName.ApprovalSequenceId, ApprovalSequence.FieldsName.Id, ApprovalSequence.FieldsName.Name);

                var contractStatusIdExtension = GridViewExtensionAdapter.CreateFormatGridParam<ContractStatus>(db, DisagreementContractApproval.FieldsName.StatusId, TableAdapterDomain<ContractStatusEnum>.FieldsName.ID, TableAdapterDomain<ContractStatusEnum>.FieldsName.Description);

                gridViewDisagrSeq.FormatGrid<DisagreementContractApproval>(db, approvalSequenceExtension, contractStatusIdExtension);

                gridViewDisagrSeq.SetVisbleOnly(new List<string> { DisagreementContractApproval.FieldsName.Reason, DisagreementContractApproval.FieldsName.StatusId, DisagreementContractApproval.FieldsName.UserName, DisagreementContractApproval.FieldsName.DateAdd });

                FormatDisagreementColors(gridViewDisagrSeq);
                gridViewDisagrSeq.SetColors();
            }
            finally
            {
                gridViewDisagrSeq.EndUpdate();
            }
        }
        /// <summary>
        /// Shows the disagreement approval flow with the same five visible columns as
        /// FormatApprovalFlowStatus, but colored by FormatDisagreementColors instead of contract
        /// colors.
        /// </summary>
        internal static void FormatDisagreementApprovalFlowModel(DevExpress.XtraGrid.Views.Grid.GridView gridViewDisagrSeq, DBContractOne db)
        {
            try
            {
                gridViewDisagrSeq.BeginUpdate();

                var approvalFlowExtension = GridViewExtensionAdapter.CreateFormatGridParam<ApprovalFlowStatus>(db, ApprovalFlow.FieldsName.StatusId, TableAdapterDomain<ApprovalFlowStatusEnum>.FieldsName.ID, TableAdapterDomain<ApprovalFlowStatusEnum>.FieldsName.Description);

                gridViewDisagrSeq.FormatGrid<ApprovalFlow>(db, approvalFlowExtension);

                gridViewDisagrSeq.SetVisbleOnly(new List<string> { ApprovalFlow.FieldsName.SeqName, ApprovalFlow.FieldsName.UserApproval, ApprovalFlow.FieldsName.StatusId, ApprovalFlow.FieldsName.DateUpdate, ApprovalFlow.FieldsName.Reason });

                FormatDisagreementColors(gridViewDisagrSeq);
                gridViewDisagrSeq.SetColors();
            }
            finally
            {
                gridViewDisagrSeq.EndUpdate();
            }
        }
        /// <summary>
        /// Formats the contract modification grid. Status, contract type and source-application
        /// lookups come from the helper passed in. CardCode, ContractId and Id get links, those
        /// three are made read-only, CompanyId is hidden, and CreateDate shows date and time.
        /// </summary>
        internal static void FormatContractModificationViewModel(DevExpress.XtraGrid.Views.Grid.GridView view, DBContractOne dbContractOne, GridViewExtensionsHelper extensions, LinkedButtonHelper lkButtonHelper)
        {
            try
            {
                view.BeginUpdate();

                var contractModificationStatusExtension = extensions.ModificationStatus(ContractModificationViewModel.FieldsName.StatusId);

                var contractModificationContractType = extensions.ModificationContractType(ContractModificationViewModel.FieldsName.ContractTypeId);

                var sourceAppCreatedByExtension = extensions.GetSourceAppExtension(ContractModificationViewModel.FieldsName.CreatedBy);

                var sourceApprovalByExtension = extensions.GetSourceAppExtension(ContractModificationViewModel.FieldsName.ApprovalBy);

                view.FormatGrid<ContractModificationViewModel>(dbContractOne, contractModificationStatusExtension, contractModificationContractType, sourceAppCreatedByExtension, sourceApprovalByExtension);

                view.Columns[ContractModificationViewModel.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.BoCardCode);

                lkButtonHelper.SetContract(view, ContractModificationViewModel.FieldsName.ContractId);
                lkButtonHelper.SetContractModification(view, ContractModificationViewModel.FieldsName.Id);

                List<string> jsonViewNameVisibles = new List<string>()
                {
                    ContractModificationViewModel.FieldsName.Id,
                    ContractModificationViewModel.FieldsName.ContractId,
                    ContractModificationViewModel.FieldsName.CardCode
                };

                List<string> jsonViewNameCurrentShow = new List<string>
                {
                    ContractModificationViewModel.FieldsName.CompanyId,
                };

                view.SetVisible(jsonViewNameCurrentShow, false);
                // SetReadOnlyColumns with true sets ReadOnly on Id, ContractId and CardCode, so
                // their link buttons remain usable while the values stay fixed.
                SetReadOnlyColumns(view, jsonViewNameVisibles, true);
                // CreateDate shows as day/month/year followed by 24-hour hours and minutes.
                view.Columns[ContractModificationViewModel.FieldsName.CreateDate].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";

            }
            finally
            {
                view.EndUpdate();
            }

        }
        /// <summary>
        /// Same setup as FormatContractModificationViewModel for the flow view model. Besides
        /// CompanyId, it also hides the reason, effective date, flow id, flow status and pending
        /// sequence columns.
        /// </summary>
        internal static void FormatContractModificationFlowViewModel(DevExpress.XtraGrid.Views.Grid.GridView view, DBContractOne dbContractOne, GridViewExtensionsHelper extensions, LinkedButtonHelper lkButtonHelper)
        {
            try
            {
                view.BeginUpdate();

                var contractModificationStatusExtension = extensions.ModificationStatus(ContractModificationFlowViewModel.FieldsName.StatusId);

                var contractModificationContractType = extensions.ModificationContractType(ContractModificationFlowViewModel.FieldsName.ContractTypeId);

                var sourceAppCreatedByExtension = extensions.GetSourceAppExtension(ContractModificationFlowViewModel.FieldsName.CreatedBy);

                var sourceApprovalByExtension = extensions.GetSourceAppExtension(ContractModificationFlowViewModel.FieldsName.ApprovalBy);

                view.FormatGrid<ContractModificationFlowViewModel>(dbContractOne, contractModificationStatusExtension, contractModificationContractType, sourceAppCreatedByExtension, sourceApprovalByExtension);

                view.Columns[ContractModificationFlowViewModel.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.BoCardCode);

                lkButtonHelper.SetContract(view, ContractModificationFlowViewModel.FieldsName.ContractId);
                lkButtonHelper.SetContractModification(view, ContractModificationFlowViewModel.FieldsName.Id);

                var jsonViewNameVisibles = new List<string>()
                {
                    ContractModificationFlowViewModel.FieldsName.Id,
                    ContractModificationFlowViewModel.FieldsName.ContractId,
                    ContractModificationFlowViewModel.FieldsName.CardCode
                };

                var jsonViewNameCurrentShow = new List<string>
                {
                    ContractModificationFlowViewModel.FieldsName.CompanyId,
                    ContractModificationFlowViewModel.FieldsName.Reason,
                    ContractModificationFlowViewModel.FieldsName.EffectiveDate,
                    ContractModificationFlowViewModel.FieldsName.FlowId,
                    ContractModificationFlowViewModel.FieldsName.FlowStatusId,
                    ContractModificationFlowViewModel.FieldsName.PendingSeq
                };

                view.SetVisible(jsonViewNameCurrentShow, false);

                SetReadOnlyColumns(view, jsonViewNameVisibles, true);
                view.Columns[ContractModificationFlowViewModel.FieldsName.CreateDate].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            }
            finally
            {
                view.EndUpdate();
            }
        }

        /// <summary>
        /// Formats the modification line grid. PlaceId is shown through the modification-place
        /// lookup, DocTotal gets a six-decimal numeric mask, and the two id columns are hidden.
        /// </summary>
        internal static void FormatContractModificationLineViewModel(DevExpress.XtraGrid.Views.Grid.GridView view, DBContractOne dbContractOne, GridViewExtensionsHelper extensions, LinkedButtonHelper lkButtonHelper)
        {
            try
            {
                view.BeginUpdate();

                var contractModificationPlaceExtension = extensions.ModificationPlace(ContractModificationLineViewModel.FieldsName.PlaceId);

                view.FormatGrid<ContractModificationLineViewModel>(dbContractOne, contractModificationPlaceExtension);

                var jsonViewNameVisibles = new List<string>()
                {
                    ContractModificationLineViewModel.FieldsName.Id,
                    ContractModificationLineViewModel.FieldsName.ContractModificationId
                };

                // With the "n6" mask used as the display format, 12.5 shows as 12.500000; group
                // and decimal separators follow the current culture.
                FormatNumericColumn(view, "n6", ContractModificationLineViewModel.FieldsName.DocTotal);

                view.SetVisible(jsonViewNameVisibles, false);
            }
            finally
            {
                view.EndUpdate();
            }
        }

        /// <summary>
        /// Builds the registry key for a view's layout from the entry assembly name, the form name
        /// and the view name. For example, assembly "MyApp", form "frmMain" and view "gridView1"
        /// give HKEY_LOCAL_MACHINE\SOFTWARE\MyApp\frmMain\gridView1, so two views that share a Name
        /// on one form share one key.
        /// </summary>
        private static string GetPath(DevExpress.XtraGrid.Views.Grid.GridView pView, Obberel.UI.Form form)
        {
            string path = string.Format(@"HKEY_LOCAL_MACHINE\SOFTWARE\{0}\{1}\{2}", Assembly.GetEntryAssembly().GetName().Name, form.Name, pView.Name);
            return path;
        }

        /// <summary>
        /// Builds a lookup that maps each PaymentTerm GroupNum to its PymntGroup name, wrapped by
        /// GridViewExtension.CreateGridParam for the given field. An empty table gives an empty
        /// lookup, and two rows with the same GroupNum make Dictionary.Add throw ArgumentException.
        /// </summary>
        public static KeyValuePair<string, Dictionary<object, string>> GetGroups(string fieldName)
        {
            var resultList = DBContractOne.GetAll<PaymentTerm>();
            var payMethodDictionary = new Dictionary<object, string>();
            resultList.ForEach(x => payMethodDictionary.Add(x.GroupNum, x.PymntGroup));
            return GridViewExtension.CreateGridParam(payMethodDictionary, fieldName);
        }

        /// <summary>
        /// Builds the field/dictionary pair by hand instead of through CreateGridParam. As in
        /// GetGroups, a repeated AbsEntry makes Dictionary.Add throw.
        /// </summary>
        public static KeyValuePair<string, Dictionary<object, string>> GetDocumentModels(string fieldName)
        {
            Dictionary<object, string> paymentModelsDictionary = new Dictionary<object, string>();
            // Each document model of the company (ONFM) gives its name as the caption and its
            // entry as the key.
            foreach (var model in DBContractOne.GetAll<DocumentModel>())
                paymentModelsDictionary.Add(model.AbsEntry, model.NfmName);
            var d1 = new KeyValuePair<string, Dictionary<object, string>>(fieldName, paymentModelsDictionary);
            return d1;
        }

        /// <summary>
        /// A fixed lookup with one entry: SeqCode -2 is captioned with the localized "Externo"
        /// text. No other value is listed.
        /// </summary>
        private static KeyValuePair<string, Dictionary<object, string>> GetSeqCode()
        {
            var seqCodeSourcesExtension = new Dictionary<object, string>();
            seqCodeSourcesExtension.Add(-2, LanguageExtension.i18n("Externo"));
            var seqCodeSources = new KeyValuePair<string, Dictionary<object, string>>(ContractGuaranteePayment.FieldsName.SeqCode, seqCodeSourcesExtension);
            return seqCodeSources;
        }

        /// <summary>
        /// Extension method that colors additive rows by status. Canceled reuses the
        /// guarantee-payment canceled scenario, so that one color setting also covers canceled down
        /// payments and disagreements.
        /// </summary>
        internal static void FormatAdditiveColors(this DevExpress.XtraGrid.Views.Grid.GridView gridViewAdditive)
        {
            Dictionary<ContractStatusEnum, Scenario> listStatusColorConfig = new Dictionary<ContractStatusEnum, Scenario>();
            listStatusColorConfig.Add(ContractStatusEnum.PendingApproval, Scenario.AdditivePendingApproval);
            listStatusColorConfig.Add(ContractStatusEnum.Approved, Scenario.AdditiveApproved);
            listStatusColorConfig.Add(ContractStatusEnum.Disapproved, Scenario.AdditiveDisapproved);
            listStatusColorConfig.Add(ContractStatusEnum.Canceled, Scenario.ContractGuaranteePaymentCanceled);

            // All status rows are read from the database, so only statuses present in the table
            // and mapped above get a condition.
            var allStates = DBContractOne.GetAll<ContractStatus>();
            foreach (ContractStatus contractStatus in allStates)
            {
                // Statuses with no mapped scenario are skipped.
                if (!listStatusColorConfig.Any(c => c.Key == contractStatus.ID))
                    continue;

                var configApp = listStatusColorConfig[contractStatus.ID];
                // Each mapped status triggers one ColorConf lookup. A null result means no color
                // is configured for that scenario, and the status stays unstyled.
                var colorFormConfig = DBContractOne.CreateObject<ColorConf>().GetBy(configApp);

                if (colorFormConfig == null)
                    continue;


                // An Equal condition on StatusId compares the cell with the status id as an int;
                // both value arguments carry the same id.
                var styleFormatCondition = new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, gridViewAdditive.Columns[ContractAdditive.FieldsName.StatusId], null, contractStatus.ID.To<int>(), contractStatus.ID.To<int>());
                // Color.FromArgb(int) unpacks the stored ARGB value with alpha in the top byte, so
                // 0xFFFF0000 is opaque red and a value whose top byte is 0 is fully transparent.
                styleFormatCondition.Appearance.BackColor = Color.FromArgb(colorFormConfig.Color);
                // Conditions are appended, not replaced, so calling this twice on one view adds a
                // second set of identical conditions.
                gridViewAdditive.FormatConditions.Add(styleFormatCondition);
            }
        }

        /// <summary>
        /// Colors down payment rows for five statuses, including PaymentProvisioned, using the same
        /// loop as the other color methods. Canceled again uses the guarantee-payment canceled
        /// scenario.
        /// </summary>
        internal static void FormatDownPayColors(DevExpress.XtraGrid.Views.Grid.GridView gridViewDownPayment)
        {
            Dictionary<ContractStatusEnum, Scenario> listStatusColorConfig = new Dictionary<ContractStatusEnum, Scenario>();
            listStatusColorConfig.Add(ContractStatusEnum.PendingApproval, Scenario.ContractDownPendingApproval);
            listStatusColorConfig.Add(ContractStatusEnum.PaymentProvisioned, Scenario.ContractDownPaymentProvisioned);
            listStatusColorConfig.Add(ContractStatusEnum.Approved, Scenario.ContractDownApproved);
            listStatusColorConfig.Add(ContractStatusEnum.Disapproved, Scenario.ContractDownDisapproved);
            listStatusColorConfig.Add(ContractStatusEnum.Canceled, Scenario.ContractGuaranteePaymentCanceled);

            var allStates = DBContractOne.GetAll<ContractStatus>();
            foreach (ContractStatus contractStatus in allStates)
            {
                if (!listStatusColorConfig.Any(c => c.Key == contractStatus.ID))
                    continue;

                var configApp = listStatusColorConfig[contractStatus.ID];
                var colorFormConfig = DBContractOne.CreateObject<ColorConf>().GetBy(configApp);

                if (colorFormConfig == null)
                    continue;


                var styleFormatCondition = new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, gridViewDownPayment.Columns[ContractGuaranteePayment.FieldsName.StatusId], null, contractStatus.ID.To<int>(), contractStatus.ID.To<int>());
                styleFormatCondition.Appearance.BackColor = Color.FromArgb(colorFormConfig.Color);
                gridViewDownPayment.FormatConditions.Add(styleFormatCondition);
            }
        }

        /// <summary>
        /// Colors contract rows for six statuses, including Disagreement and Closed, matching on
        /// ContractStatusId. It reads every ContractStatus row and one ColorConf per mapped
        /// scenario, and skips statuses with no mapping or no stored color.
        /// </summary>
        internal static void FormatContractColors(DevExpress.XtraGrid.Views.Grid.GridView gridViewContract)
        {
            Dictionary<ContractStatusEnum, Scenario> listStatusColorConfig = new Dictionary<ContractStatusEnum, Scenario>();
            listStatusColorConfig.Add(ContractStatusEnum.PendingApproval, Scenario.ContractPendingApproval);
            listStatusColorConfig.Add(ContractStatusEnum.Approved, Scenario.ContractApproved);
            listStatusColorConfig.Add(ContractStatusEnum.Disapproved, Scenario.ContractDisapproved);
            listStatusColorConfig.Add(ContractStatusEnum.Disagreement, Scenario.ContractDisagreement);
            listStatusColorConfig.Add(ContractStatusEnum.Canceled, Scenario.ContractCanceled);
            listStatusColorConfig.Add(ContractStatusEnum.Closed, Scenario.ContractClosed);

            var allStates = DBContractOne.GetAll<ContractStatus>();
            foreach (ContractStatus contractStatus in allStates)
            {
                if (!listStatusColorConfig.Any(c => c.Key == contractStatus.ID))
                    continue;

                var configApp = listStatusColorConfig[contractStatus.ID];
                var colorFormConfig = DBContractOne.CreateObject<ColorConf>().GetBy(configApp);

                if (colorFormConfig == null)
                    continue;


                // No whole-row flag is passed, unlike FormatServiceColor, so the configured back
                // color is tied to the ContractStatusId column.
                var styleFormatCondition = new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, gridViewContract.Columns[Contract.FieldsName.ContractStatusId], null, contractStatus.ID.To<int>(), contractStatus.ID.To<int>());
                styleFormatCondition.Appearance.BackColor = Color.FromArgb(colorFormConfig.Color);
                gridViewContract.FormatConditions.Add(styleFormatCondition);
            }
        }

        /// <summary>
        /// Colors measurement rows from the MeasurementStatus table, not ContractStatus, for
        /// pending, approved, disapproved and canceled, matching on the measurement StatusId
        /// column.
        /// </summary>
        internal static void FormatMeasurementColors(DevExpress.XtraGrid.Views.Grid.GridView gridViewMeasurement)
        {
            Dictionary<MeasurementStatusEnum, Scenario> listStatusColorConfig = new Dictionary<MeasurementStatusEnum, Scenario>();
            listStatusColorConfig.Add(MeasurementStatusEnum.PendingApproved, Scenario.MeasurementPendingApproved);
            listStatusColorConfig.Add(MeasurementStatusEnum.Approved, Scenario.MeasurementApproved);
            listStatusColorConfig.Add(MeasurementStatusEnum.Disapproved, Scenario.MeasurementDisapproved);
            listStatusColorConfig.Add(MeasurementStatusEnum.Canceled, Scenario.MeasurementCanceled);

            var allStates = DBContractOne.GetAll<MeasurementStatus>();
            foreach (MeasurementStatus measurementStatus in allStates)
            {
                if (!listStatusColorConfig.Any(c => c.Key == measurementStatus.ID))
                    continue;

                var configApp = listStatusColorConfig[measurementStatus.ID];
                var colorFormConfig = DBContractOne.CreateObject<ColorConf>().GetBy(configApp);

                if (colorFormConfig == null)
                    continue;


                var styleFormatCondition = new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, gridViewMeasurement.Columns[Measurement.FieldsName.StatusId], null, measurementStatus.ID.To<int>(), measurementStatus.ID.To<int>());
                styleFormatCondition.Appearance.BackColor = Color.FromArgb(colorFormConfig.Color);
                gridViewMeasurement.FormatConditions.Add(styleFormatCondition);
            }
        }

        /// <summary>
        /// Colors guarantee payment rows for pending, approved, disapproved and canceled, each with
        /// its own guarantee-payment scenario, matching on the guarantee StatusId column.
        /// </summary>
        internal static void FormatGuaranteeColors(DevExpress.XtraGrid.Views.Grid.GridView gridViewGuarantee)
        {
            Dictionary<ContractStatusEnum, Scenario> listStatusColorConfig = new Dictionary<ContractStatusEnum, Scenario>();
            listStatusColorConfig.Add(ContractStatusEnum.PendingApproval, Scenario.ContractGuaranteePaymentPendingApproval);
            listStatusColorConfig.Add(ContractStatusEnum.Approved, Scenario.ContractGuaranteePaymentApproved);
            listStatusColorConfig.Add(ContractStatusEnum.Disapproved, Scenario.ContractGuaranteePaymentDisapproved);
            listStatusColorConfig.Add(ContractStatusEnum.Canceled, Scenario.ContractGuaranteePaymentCanceled);

            var allStates = DBContractOne.GetAll<ContractStatus>();
            foreach (ContractStatus contractStatus in allStates)
            {
                if (!listStatusColorConfig.Any(c => c.Key == contractStatus.ID))
                    continue;

                var configApp = listStatusColorConfig[contractStatus.ID];
                var colorFormConfig = DBContractOne.CreateObject<ColorConf>().GetBy(configApp);

                if (colorFormConfig == null)
                    continue;


                var styleFormatCondition = new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, gridViewGuarantee.Columns[ContractGuaranteePayment.FieldsName.StatusId], null, contractStatus.ID.To<int>(), contractStatus.ID.To<int>());
                styleFormatCondition.Appearance.BackColor = Color.FromArgb(colorFormConfig.Color);
                gridViewGuarantee.FormatConditions.Add(styleFormatCondition);
            }
        }


        /// <summary>
        /// Colors disagreement rows for pending, approved, disapproved and canceled, matching on
        /// the disagreement StatusId column. Canceled shares the guarantee-payment canceled
        /// scenario.
        /// </summary>
        internal static void FormatDisagreementColors(DevExpress.XtraGrid.Views.Grid.GridView gridViewDisagreement)
        {
            Dictionary<ContractStatusEnum, Scenario> listStatusColorConfig = new Dictionary<ContractStatusEnum, Scenario>();
            listStatusColorConfig.Add(ContractStatusEnum.PendingApproval, Scenario.DisagreementPendingApproval);
            listStatusColorConfig.Add(ContractStatusEnum.Approved, Scenario.DisagreementApproved);
            listStatusColorConfig.Add(ContractStatusEnum.Disapproved, Scenario.DisagreementDisapproved);
            listStatusColorConfig.Add(ContractStatusEnum.Canceled, Scenario.ContractGuaranteePaymentCanceled);

            var allStates = DBContractOne.GetAll<ContractStatus>();
            foreach (ContractStatus contractStatus in allStates)
            {
                if (!listStatusColorConfig.Any(c => c.Key == contractStatus.ID))
                    continue;

                var configApp = listStatusColorConfig[contractStatus.ID];
                var colorFormConfig = DBContractOne.CreateObject<ColorConf>().GetBy(configApp);

                if (colorFormConfig == null)
                    continue;


                var styleFormatCondition = new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, gridViewDisagreement.Columns[DisagreementContract.FieldsName.StatusId], null, contractStatus.ID.To<int>(), contractStatus.ID.To<int>());
                styleFormatCondition.Appearance.BackColor = Color.FromArgb(colorFormConfig.Color);
                gridViewDisagreement.FormatConditions.Add(styleFormatCondition);
            }
        }

        /// <summary>
        /// Extension method that styles whole rows by SourceId: 1 gets blue text, and 2 gets green
        /// bold text. Any other value gets no style from these two conditions.
        /// </summary>
        internal static void FormatServiceColor(this DevExpress.XtraGrid.Views.Grid.GridView gridViewToFormat)
        {
            // The final true argument applies the style to the whole row instead of only the
            // SourceId cell.
            DevExpress.XtraGrid.StyleFormatCondition formatCondition = new DevExpress.XtraGrid.StyleFormatCondition(
                DevExpress.XtraGrid.FormatConditionEnum.Equal, gridViewToFormat.Columns[ContractAdditiveLine.FieldsName.SourceId],
                null, 1, null, true);

            DevExpress.XtraGrid.StyleFormatCondition formatConditionService = new DevExpress.XtraGrid.StyleFormatCondition(
                DevExpress.XtraGrid.FormatConditionEnum.Equal, gridViewToFormat.Columns[ContractAdditiveLine.FieldsName.SourceId],
                null, 2, null, true);

            formatCondition.Appearance.ForeColor = Color.Blue;
            formatConditionService.Appearance.ForeColor = Color.Green;
            // The new Font copies the condition's current appearance font and changes only its
            // style to bold.
            formatConditionService.Appearance.Font = new Font(formatConditionService.Appearance.Font, FontStyle.Bold);


            gridViewToFormat.FormatConditions.Add(formatCondition);
            gridViewToFormat.FormatConditions.Add(formatConditionService);
        }

        /// <summary>
        /// Saves the layout of the specified <see cref="ColumnView"/> in the default location in the registry 
        /// </summary>
        /// <param name="pView">The <see cref="ColumnView"/> instance whose layout is to be saved</param>
        public static void SaveLayoutToRegistry(DevExpress.XtraGrid.Views.Grid.GridView pView, Obberel.UI.Form form)
        {
            // Saves to the same path that RestoreLayoutFromRegistry reads, so a layout saved for a
            // given form and view name is restored for the same pair.
            string path = GetPath(pView, form);
            pView.SaveLayoutToRegistry(path);
        }
        /// <summary>
        /// Restores the layout of the specified <see cref="ColumnView"/>, previously saved in the default location in the registry
        /// </summary>
        /// <param name="pView">The <see cref="ColumnView"/> instance whose layout is to be restored</param>
        public static void RestoreLayoutFromRegistry(DevExpress.XtraGrid.Views.Grid.GridView pView, Obberel.UI.Form form)
        {
            // Reads the key built by GetPath, so the form and view must keep the names they had
            // when the layout was saved.
            string path = GetPath(pView, form);
            pView.RestoreLayoutFromRegistry(path);
        }

        /// <summary>
        /// Attaches a separate numeric text editor to each listed column. The edit mask is built
        /// from decimalPlaces, so 2 gives "n2" and 4 gives "n4".
        /// </summary>
        public static void FormatDecimalPlaces(DevExpress.XtraGrid.Views.Grid.GridView gridView, int decimalPlaces, params string[] columns)
        {
            foreach (string column in columns)
            {
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit sumDecsEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                sumDecsEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                sumDecsEdit.EditFormat.FormatString = "{0:n2}"; // força 2 casas decimais
                sumDecsEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                sumDecsEdit.DisplayFormat.FormatString = "{0:n2}"; // força 2 casas decimais
                // Only the mask follows decimalPlaces; the display and edit format strings above
                // are fixed.
                sumDecsEdit.Mask.EditMask = "n{0}".Fmt(decimalPlaces);

                gridView.Columns[column].ColumnEdit = sumDecsEdit;
            }
        }

        /// <summary>
        /// Attaches a default date editor to each listed column, with no format set here.
        /// </summary>
        public static void FormatDateColumn(DevExpress.XtraGrid.Views.Grid.GridView gridView, params string[] columns)
        {
            foreach (string column in columns)
            {
                DevExpress.XtraEditors.Repository.RepositoryItemDateEdit sumDecsEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
                gridView.Columns[column].ColumnEdit = sumDecsEdit;
            }
        }

        /// <summary>
        /// Attaches a date editor whose mask and display format are both displayFormat. For
        /// example, "dd/MM/yyyy" makes input and display use day/month/year.
        /// </summary>
        public static void FormatDateColumn(DevExpress.XtraGrid.Views.Grid.GridView gridView, string displayFormat, params string[] columns)
        {
            foreach (string column in columns)
            {
                DevExpress.XtraEditors.Repository.RepositoryItemDateEdit editDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
                editDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                editDate.DisplayFormat.FormatString = displayFormat;
                editDate.Mask.EditMask = displayFormat;
                // UseMaskAsDisplayFormat makes cells that are not being edited show the value
                // through the same mask.
                editDate.Mask.UseMaskAsDisplayFormat = true;

                gridView.Columns[column].ColumnEdit = editDate;
            }
        }

        /// <summary>
        /// Attaches a check editor to each listed column, so values show as check boxes.
        /// </summary>
        public static void FormatBoolenaColumn(DevExpress.XtraGrid.Views.Grid.GridView gridView, params string[] columns)
        {
            foreach (string column in columns)
            {
                DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit sumDecsEdit = new DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit();

                gridView.Columns[column].ColumnEdit = sumDecsEdit;
            }
        }

        /// <summary>
        /// Attaches a numeric-mask text editor to each column. With "n2", 1234.567 displays as
        /// 1,234.57 under an en-US culture, because the mask also serves as the display format.
        /// </summary>
        public static void FormatNumericColumn(DevExpress.XtraGrid.Views.Grid.GridView gridView, string mask, params string[] columns)
        {
            foreach (string column in columns)
            {
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit sumDecsEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                sumDecsEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                sumDecsEdit.Mask.UseMaskAsDisplayFormat = true;
                sumDecsEdit.Mask.EditMask = mask;

                gridView.Columns[column].ColumnEdit = sumDecsEdit;
            }
        }

        /// <summary>
        /// Same as the params overload, for callers that already hold a List of column names.
        /// </summary>
        public static void FormatNumericColumn(DevExpress.XtraGrid.Views.Grid.GridView gridView, string mask, List<string> columns)
        {
            foreach (string column in columns)
            {
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit sumDecsEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                sumDecsEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                sumDecsEdit.Mask.UseMaskAsDisplayFormat = true;
                sumDecsEdit.Mask.EditMask = mask;

                gridView.Columns[column].ColumnEdit = sumDecsEdit;
            }
        }

        /// <summary>
        /// Replaces the column's single footer summary with the given type and display format. By
        /// default it shows the sum with two decimals.
        /// </summary>
        public static void SetSummary(DevExpress.XtraGrid.Views.Grid.GridView view, string columnName, DevExpress.Data.SummaryItemType type = DevExpress.Data.SummaryItemType.Sum, string format = "{0:n2}")
        {
            view.Columns[columnName].SummaryItem.SummaryType = type;
            view.Columns[columnName].SummaryItem.DisplayFormat = format;
        }

        /// <summary>
        /// Appends a summary item with its own mode to the column's Summary collection. Repeated
        /// calls add more items, so one column can show several summaries.
        /// </summary>
        public static void SetSummary(DevExpress.XtraGrid.Views.Grid.GridView view, string columnName, DevExpress.Data.SummaryItemType type, DevExpress.Data.SummaryMode mode, string format)
        {
            view.Columns[columnName].Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(type, mode, columnName, format) });
        }

        /// <summary>
        /// Extension method that adds a visible, non-editable column bound to fieldName; the
        /// fieldName does not need to exist in the data source.
        /// </summary>
        public static void AddGridColumn(this DevExpress.XtraGrid.Views.Grid.GridView view, string fieldName, string caption)
        {
            DevExpress.XtraGrid.Columns.GridColumn gridColumn = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                FieldName = fieldName,
                Caption = caption,
                Visible = true,
                OptionsColumn = { AllowEdit = false }
            };

            view.Columns.Add(gridColumn);
        }

        /// <summary>
        /// Makes each column visible exactly when its FieldName is in the list; List.Contains
        /// compares names case-sensitively. An empty list hides every column.
        /// </summary>
        public static void SetVisibleOnlyColumns(DevExpress.XtraGrid.Views.Grid.GridView view, List<string> columns)
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn workProject in view.Columns)
                view.Columns[workProject.FieldName].Visible = columns.Contains(workProject.FieldName);
        }

        /// <summary>
        /// Makes each column editable exactly when its FieldName is in the list; every other column
        /// loses AllowEdit. An empty list makes every column non-editable.
        /// </summary>
        public static void SetEditableOnlyColumns(DevExpress.XtraGrid.Views.Grid.GridView view, List<string> columns)
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in view.Columns)
                view.Columns[column.FieldName].OptionsColumn.AllowEdit = columns.Contains(column.FieldName);
        }

        /// <summary>
        /// Sets ReadOnly on each listed column from the parameter, so passing false clears
        /// read-only for those columns. A name that is not in the view throws, because the indexer
        /// yields null.
        /// </summary>
        public static void SetReadOnlyColumns(DevExpress.XtraGrid.Views.Grid.GridView view, List<string> columns, bool readOnly = true)
        {
            foreach (string column in columns)
            {
                view.Columns[column].OptionsColumn.AllowEdit = readOnly || !readOnly;
                view.Columns[column].OptionsColumn.ReadOnly = readOnly;
            }
        }

        /// <summary>
        /// Applies the same ReadOnly value to every column of the view.
        /// </summary>
        public static void SetReadOnlyColumns(DevExpress.XtraGrid.Views.Grid.GridView view, bool readOnly)
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in view.Columns)
            {
                column.OptionsColumn.AllowEdit = readOnly || !readOnly;
                column.OptionsColumn.ReadOnly = readOnly;
            }
        }

        /// <summary>
        /// Enables multi-row selection through a check-box column. Turning off indicator selection
        /// means rows are picked through the check boxes rather than the row indicator.
        /// </summary>
        public static void SetViewCheckBoxRowSelect(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            view.OptionsSelection.MultiSelect = true;
            view.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            view.OptionsSelection.UseIndicatorForSelection = false;
        }

        /// <summary>
        /// Expands every relation under the master row, starting with the last relation, then
        /// recurses into each data row of every detail view that was created, so the whole subtree
        /// opens. For example, a row with two relations whose details hold three rows each expands
        /// relation 1 and its three rows, then relation 0 and its three rows.
        /// </summary>
        public static void ExpandGridViewLevels(DevExpress.XtraGrid.Views.Grid.GridView masterView, int masterRowHandle)
        {
            int relationCount = masterView.GetRelationCount(masterRowHandle);

            // Expande todos os níveis abaixo do expandido
            for (int j = relationCount - 1; j >= 0; j--)
            {
                // Expanding first creates the detail view, so GetDetailView can return it on the
                // next line.
                masterView.ExpandMasterRow(masterRowHandle, j);

                // The "as" cast returns null for a detail that is not a GridView, and such details
                // are not recursed into.
                var detailView = masterView.GetDetailView(masterRowHandle, j) as DevExpress.XtraGrid.Views.Grid.GridView;
                if (detailView != null)
                {   // Expande todos os itens abaixo do expandido
                    // DataRowCount counts data rows only, and data row handles start at 0, so the
                    // loop index serves as the row handle.
                    var rowCount = detailView.DataRowCount;
                    for (int i = 0; i < rowCount; i++)
                        GridViewFormatHelper.ExpandGridViewLevels(detailView, i);
                }
            }
        }

        /// <summary>
        /// Collapses every relation under the master row, starting with the last relation.
        /// </summary>
        public static void CollapseGridViewLevels(DevExpress.XtraGrid.Views.Grid.GridView masterView, int masterRowHandle)
        {
            int relationCount = masterView.GetRelationCount(masterRowHandle);

            // Recolhe todos os níveis abaixo do recolhido
            for (int j = relationCount - 1; j >= 0; j--)
            {
                masterView.CollapseMasterRow(masterRowHandle, j);

                var detailView = masterView.GetDetailView(masterRowHandle, j) as DevExpress.XtraGrid.Views.Grid.GridView;
                if (detailView != null)
                {   // Expande todos os itens abaixo do expandido
                    var rowCount = detailView.DataRowCount;
                    for (int i = 0; i < rowCount; i++)
                        GridViewFormatHelper.ExpandGridViewLevels(detailView, i);
                }
            }
        }

        /// <summary>
        /// Gives the selected, focused and hide-selection row backgrounds one color, and the
        /// focused cell takes the focused row's color, so the focused cell does not stand out from
        /// its row.
        /// </summary>
        public static void SetSelectedViewColor(DevExpress.XtraGrid.Views.Grid.GridView view, Color color)
        {
            view.Appearance.HideSelectionRow.BackColor = view.Appearance.FocusedRow.BackColor = view.Appearance.SelectedRow.BackColor = view.Appearance.SelectedRow.BackColor = color;

            view.Appearance.FocusedCell.BackColor = view.Appearance.FocusedRow.BackColor;
        }

        /// <summary>
        /// Gives the GuaranteedSeq column a drop-down of the integers 0 through 200, which is 201
        /// entries. Each value is stored as an int and shown as its text. The Value column and the
        /// header are hidden, so picking "15" stores 15.
        /// </summary>
        public static void SetGuaranteedSeqReporitory(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            ValidValuesCollection validValues = new ValidValuesCollection();
            for (int i = 0; i <= 200; i++)
                validValues.Add(new ValidValue(i, i.ToString()));

            DevExpress.XtraGrid.Columns.GridColumn columnTax = view.Columns[ContractLineAbstract.FieldsName.GuaranteedSeq];
            DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            repositoryLookUp.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", LanguageExtension.i18n("Valor")));
            repositoryLookUp.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", LanguageExtension.i18n("Descrição")));
            repositoryLookUp.DataSource = validValues;
            repositoryLookUp.ValueMember = "Value";
            repositoryLookUp.DisplayMember = "Description";
            repositoryLookUp.ShowHeader = false;
            repositoryLookUp.Columns["Value"].Visible = false;
            columnTax.ColumnEdit = repositoryLookUp;
        }

        /// <summary>
        /// Extension method that gives a text column a memo editor. AllowEdit is true so the memo
        /// can be opened and scrolled through, and ReadOnly follows the parameter, so by default
        /// the text cannot be changed.
        /// </summary>
        public static void FormatColumnMessage(this DevExpress.XtraGrid.Views.Grid.GridView gridViewReason, string fieldName, bool readOnly = true)
        {
            DevExpress.XtraGrid.Columns.GridColumn message = gridViewReason.Columns[fieldName];
            message.ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            message.OptionsColumn.AllowEdit = true;
            message.OptionsColumn.ReadOnly = readOnly;
        }

        public static void SetFocusedRowHandle(this DevExpress.XtraGrid.Views.Grid.GridView view, int rowHandle)
        {
            if (Decimal.Zero.Equals(rowHandle)) return;

            // A handle equal to RowCount is one past the last row, so focus moves to the last row
            // instead. For example, with RowCount 5, handle 5 focuses row 4 and handle 3 focuses
            // row 3.
            view.FocusedRowHandle = (view.RowCount.Equals(rowHandle)) ? rowHandle - 1 : rowHandle;
        }

        /// <summary>
        /// Removes each named column from the view's collection. Removed columns cannot be brought
        /// back through column customization, unlike hidden ones.
        /// </summary>
        public static void RemoveColumns(DevExpress.XtraGrid.Views.Grid.GridView view, List<string> columnNames)
        {
            foreach (string column in columnNames)
                view.Columns.Remove(view.Columns[column]);
        }

        public static void RemoveInvisibleColumns(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            // Names are collected first and removed afterwards, because removing columns while
            // enumerating view.Columns would change the collection being iterated.
            List<string> columnsToRemove = new List<string>();
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in view.Columns)
            {
                if (!column.Visible)
                    columnsToRemove.Add(column.FieldName);
            }
            GridViewFormatHelper.RemoveColumns(view, columnsToRemove);
        }
        /// <summary>
        /// Validation handler that throws when a percentage falls outside 0 to 100 inclusive. For
        /// example, 100 passes while 100.01 and -1 throw the localized "Valor percentual inválido."
        /// message.
        /// </summary>
        public static void ValidPercentValue(DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            // A null value counts as zero, so an empty cell passes this check.
            var value = e.Value == null ? Decimal.Zero : e.Value.To<decimal>();
            if (value < Decimal.Zero || value > 100)
                throw new Exception(LanguageExtension.i18n("Valor percentual inválido."));
        }
    }
}
