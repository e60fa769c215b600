/*
 * Builds the filter panel of the rent distribution form, turns its values into query filters,
 * loads provider contracts with their billing calculations, and opens detail windows for the
 * selected grid row. FormatControls attaches chooser lists to the branch, customer, project,
 * representative, payment method, classification and contract editors, then puts default month
 * dates in place. GetFilters and its siblings read those editors back into filter objects.
 * FillGridContract queries contracts with those filters and binds them, then FillBillCalculations
 * refills the shared _billCalculations and _rentDistributions lists that the tax range views read
 * later. The detail methods each read one grid's selected row and return without opening anything
 * when no row is selected.
 */
using ContractOne.Common;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Provisions.RentDistributions;
using ContractOne.DI.Sbo;
using ContractOne.UI;
using ContractOne.UI.Billings;
using ContractOne.UI.Contracts;
using ContractOne.UI.Helpers;
using ContractOne.UI.Measurements;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Core.Printing;
using Obberel.UI.Functions;
using Obberel.UI.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Obberel.UI.Helpers.Extentions;
using Obberel.DI.B1.Counties;
using Obberel.DI.B1.BusinessPlaces;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.PaymentMethods;
using ContractOne.DI;
using ContractOne.DI.Provisions.RentMeasurements;
using ContractOne.DI.Contracts;
using System.Security.Policy;
using Obberel.DI.B1;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels; 
namespace ContractOne.UI.Provisions
{
    /// <summary>
    /// Form de Renda Distribuída
    /// </summary>
    public partial class RentDistributionForm 
    {
        private void SetRentMsrInvoiceLinkedButton()
        {
            // Wires the invoice grid's links: the contract column goes through the shared link
            // helper, and the tax sum column opens the tax range handler rather than a business
            // object.
            _lnkButtonHelper.SetContract(viewRentMsrInvoice,
                ContractOne.DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractId);

            viewRentMsrInvoice.Columns[ContractOne.DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.TaxSum].SetLinkedButton(lnkRentMsrDistTaxValueRange_OnClick);

            // The card code, order entry and invoice entry columns open the business partner,
            // purchase order and purchase invoice objects, so these columns must hold keys of
            // those objects.
            viewRentMsrInvoice.Columns[ContractOne.DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceCardCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);

            viewRentMsrInvoice.Columns[ContractOne.DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderDocEntry].SetLinkedButton(BoLinkedObject.lf_PurchaseOrder);

            viewRentMsrInvoice.Columns[ContractOne.DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceDocEntry].SetLinkedButton(BoLinkedObject.lf_PurchaseInvoice);
        }

        private void FormatControls(string companyDb)
        {
            // Each chooser is built from its own query against companyDb. Classification and
            // contract are created through DBContractOne and need no company argument.
            FormatBusinessPlace(companyDb);
            FormatPartner(companyDb);
            FormatProject(companyDb);
            FormatRepresentative(companyDb);
            CreateChooserPaymentMethod(companyDb);
            CreateChooserClassification();
            FormatContract();
            // Default dates go in last, after every chooser has been built.
            FillDateParamsDefault();

            // Both attention items are hidden on every call, whatever the data later loaded.
            navBarItemAttention.Visible = false;
            navBarItemAttentionPartial.Visible = false;
        }

        private void FormatBusinessPlace(string companyDb)
        {
            BusinessPlace bPlace = new BusinessPlace(companyDb);
            TableQuery query = new TableQuery(bPlace, false);
            // Branches flagged as disabled are left out; only rows whose Disabled column is "N"
            // appear in the list.
            query.Where.Add(new QueryParam(bPlace.Collumns[BusinessPlace.FieldsName.Disabled], "N"));

            ChooseFromListHelper chooser = new ChooseFromListHelper(
                txtBplId, txtBtnBplName, query, BusinessPlace.FieldsName.BPLId, BusinessPlace.FieldsName.BPLName, "Procurando Filiais");
            chooser.VisbleColumns.Add(BusinessPlace.FieldsName.BPLId);
            chooser.VisbleColumns.Add(BusinessPlace.FieldsName.BPLName);
            chooser.VisbleColumns.Add(BusinessPlace.FieldsName.Address);
        }

        private void FormatPartner(string companyDb)
        {
            BusinessPartner partner = new BusinessPartner(companyDb);
            // Only customer cards are queried here. FormatRepresentative uses the same service for
            // suppliers.
            TableQuery query = new BusinessPartnerService().GetBusinessPartner(eCardType.cCustomer, companyDb);

            // Partners not marked valid are excluded, with the yes value written in the string
            // form the table stores.
            query.Where.Add(new QueryParam(partner.Collumns[BusinessPartner.FieldsName.validFor], eYesNo.nTYes.ToYesNoString()));

            ChooseFromListHelper chooser = new ChooseFromListHelper(
                txtCardCode, txtBtnCardCode, query, BusinessPartner.FieldsName.CardCode, BusinessPartner.FieldsName.CardName, "Parceiros de Negócios");

            chooser.VisbleColumns.Add(BusinessPartner.FieldsName.CardCode);
            chooser.VisbleColumns.Add(BusinessPartner.FieldsName.CardName);
            // Besides code and name, the list shows the fiscal ids and the county and address
            // columns, so a user can tell partners with similar names apart.
            chooser.VisbleColumns.Add(BusinessPartnerFiscalID.FieldsName.TaxId0);
            chooser.VisbleColumns.Add(BusinessPartnerFiscalID.FieldsName.TaxId4);
            chooser.VisbleColumns.Add(County.FieldsName.Name);
            chooser.VisbleColumns.Add(BusinessPartner.FieldsName.City);
            chooser.VisbleColumns.Add(County.FieldsName.State);
            chooser.VisbleColumns.Add(BusinessPartner.FieldsName.Block);
            chooser.VisbleColumns.Add(BusinessPartner.FieldsName.Address);
        }

        private void FormatProject(string companyDb)
        {
            ProjectCode code = new ProjectCode(companyDb);

            // Every project is listed, locked ones included. The Locked column is shown so the
            // user can see that state.
            TableQuery query = new TableQuery(code, true, "T0");

            ChooseFromListHelper chooser = new ChooseFromListHelper(
                txtProjectId, txtBtnProjectId, query, ProjectCode.FieldsName.PrjCode, ProjectCode.FieldsName.PrjName, "Projetos");

            chooser.VisbleColumns.Add(ProjectCode.FieldsName.PrjCode);
            chooser.VisbleColumns.Add(ProjectCode.FieldsName.PrjName);
            chooser.VisbleColumns.Add(ProjectCode.FieldsName.Locked);
        }

        private void FormatRepresentative(string companyDb)
        {
            BusinessPartner partner = new BusinessPartner(companyDb);
            // Representatives are valid supplier cards. Unlike the other choosers, the second
            // editor is a plain name field.
            TableQuery query = new BusinessPartnerService().GetBusinessPartner(eCardType.cSupplier, companyDb);

            query.Where.Add(new QueryParam(partner.Collumns[BusinessPartner.FieldsName.validFor], eYesNo.nTYes.ToYesNoString()));

            ChooseFromListHelper chooser = new ChooseFromListHelper(
                txtRepresentativeCode, txtRepresentativeName, query, BusinessPartner.FieldsName.CardCode, BusinessPartner.FieldsName.CardName, "Representantes");

            chooser.VisbleColumns.Add(BusinessPartner.FieldsName.CardCode);
            chooser.VisbleColumns.Add(BusinessPartner.FieldsName.CardName);
        }

        private void CreateChooserPaymentMethod(string companyDb)
        {
            PaymentMethod payMethod = new PaymentMethod(companyDb);
            // The captions are set on the table object before it goes into the query, so the list
            // built from that query shows these headers.
            payMethod.Collumns[PaymentMethod.FieldsName.PayMethCod].Description = "Código";
            payMethod.Collumns[PaymentMethod.FieldsName.Descript].Description = "Descrição";
            TableQuery query = new TableQuery(payMethod, true, "T0");

            ChooseFromListHelper chooser = new ChooseFromListHelper(
                txtPaymentMethodCode, txtBtnPaymentMethod, query, PaymentMethod.FieldsName.PayMethCod, PaymentMethod.FieldsName.Descript, "Procurar Forma de pagamento");

            chooser.VisbleColumns.AddRange(new List<string>() {
                PaymentMethod.FieldsName.PayMethCod,
                PaymentMethod.FieldsName.Descript
            });
        }

        private void CreateChooserClassification()
        {
            // The classification object comes from the application's own database helper, not from
            // the company database.
            ContractOne.DI.Contracts.Classification classify = DBContractOne.CreateObject<ContractOne.DI.Contracts.Classification>();
            TableQuery query = new TableQuery(classify, true, "T0");
            // Only classifications of type Buy (the type of provider contracts) are listed.
            query.Where.Add(new Obberel.DI.QueryParam(classify.Collumns[ContractOne.DI.Contracts.Classification.FieldsName.TypeId], ClassificationTypeEnum.Buy));

            ChooseFromListHelper chooser = new ChooseFromListHelper(
                txtClassificationId, txtClassificationDesc, query, ContractOne.DI.Contracts.Classification.FieldsName.Id, ContractOne.DI.Contracts.Classification.FieldsName.Name, "Procurar Classificação");

            chooser.VisbleColumns.AddRange(new List<string>() {
                ContractOne.DI.Contracts.Classification.FieldsName.Id,
                ContractOne.DI.Contracts.Classification.FieldsName.Name
            });
        }

        private void FormatContract()
        {
            ContractOne.DI.Contracts.Contract code = DBContractOne.CreateObject<ContractOne.DI.Contracts.Contract>();
            TableQuery query = new TableQuery(code, false);
            // Only active provider (payable) contracts are offered in the contract chooser.
            query.Where.Add(new QueryParam(code.Collumns[ContractOne.DI.Contracts.Contract.FieldsName.ContractTypeId], ContractTypeEnum.Provider));
            // Both conditions are added to the same Where list, so a contract has to be of
            // provider type and active to appear.
            query.Where.Add(new QueryParam(code.Collumns[ContractOne.DI.Contracts.Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));

            ChooseFromListHelper chooser = new ChooseFromListHelper(
                txtContractId, txtBtnContract, query, ContractOne.DI.Contracts.Contract.FieldsName.Id, ContractOne.DI.Contracts.Contract.FieldsName.CardName, "Contratos");

            chooser.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.Id);
            chooser.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.CardCode);
            chooser.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.CardName);
        }

        private void FillDateParamsDefault()
        {
            // Start takes the first day of the current month. End, document date and tax date all
            // take the last day, through one chained assignment. For example, during a 30-day
            // month the range runs from the 1st to the 30th, and both calculation dates are the
            // 30th.
            txtStartDate.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            txtEndDate.EditValue = dtCalculationDocDate.EditValue = dtCalculationTaxDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
        }

        private void ShowProductSaleReports()
        {
            // Reads the selected calculation of the sale report grid. Nothing happens when no row
            // is selected or the row has no reports.
            var selectedRow = viewCalcSaleReport.GetSelected<ContractOne.DI.Contracts.Billings.Domain.BillingCalculations.BillingCalculation>();
            if (selectedRow == null || selectedRow.Reports.IsEmpty()) return;

            var reports = new List<ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport>();

            // Each report is loaded separately by its DocId, so this makes one database lookup per
            // report entry. The form receives them in the row's order.
            foreach (var item in selectedRow.Reports)
            {
                var report = DBContractOne.GetByKey<ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReport>(item.DocId);
                reports.Add(report);
            }

            var form = new ContractOne.UI.Undertakings.Products.ProductSaleReports.ProductSaleReportForm(reports);
            form.Show();
        }

        private void ShowGuaranteeds()
        {
            var selectedRow = viewCalcSaleReport.GetSelected<ContractOne.DI.Contracts.Billings.Domain.BillingCalculations.BillingCalculation>();
            // Opens only when the selected calculation carries guaranteed entries.
            if (selectedRow == null || selectedRow.Guarannteeds.IsEmpty()) return;

            ContractOne.UI.Billings.BillingCalculationGuaranteedForm form = new ContractOne.UI.Billings.BillingCalculationGuaranteedForm(selectedRow);
            form.Show();
        }

        private void ShowGuaranteedsMinimum()
        {
            // Unlike its siblings, this reads the installment grid. It opens only when the row has
            // minimum guaranteed entries.
            var selectedRow = viewInstallment.GetSelected<ContractOne.DI.Contracts.Billings.Domain.BillingCalculations.BillingCalculation>();
            if (selectedRow == null || selectedRow.GuaranteedsMinimum.IsEmpty()) return;

            ContractOne.UI.Billings.BillingCalculationGuaranteedMinimumForm form = new ContractOne.UI.Billings.BillingCalculationGuaranteedMinimumForm(selectedRow);
            form.Show();
        }

        private void ShowSaleRepRanges()
        {
            var selectedRow = viewCalcSaleReport.GetSelected<ContractOne.DI.Contracts.Billings.Domain.BillingCalculations.BillingCalculation>();
            if (selectedRow == null) return;

            // No emptiness check is made here. The form gets the row's report ranges, even an
            // empty set, along with the row itself.
            ContractOne.UI.Billings.BillingCalculationSaleRepRangeForm form = new ContractOne.UI.Billings.BillingCalculationSaleRepRangeForm(selectedRow.ReportRanges, selectedRow);
            form.Show();
        }

        private void ShowRentDistTaxValueRange()
        {
            var selectedRow = viewRentDist.GetSelected<ContractOne.DI.Provisions.RentDistributions.RentDistribution>();
            if (selectedRow == null) return;

            // Tax distribution applies only to contracts whose classification is of the sprayed
            // provision type. Other rows get a warning and stop here.
            if (!selectedRow.IsClassificationProvisionTypeSprayed())
            {
                SetTextOnStatusBar("Distribuição de imposto disponível apenas para contratos com classificação do tipo pulverizada", BoMessageTime.Long, BoStatusBarMessageType.smt_Warning);
                return;
            }

            SetTextOnStatusBar("Realizando cálculo de imposto", BoMessageTime.Long, BoStatusBarMessageType.smt_None);

            // The tax sums are recalculated over all loaded distributions before the row is read.
            // The ValidToTax flag and the range below therefore reflect whatever that pass left on
            // the selected row.
            CalcTaxSumOnDistributions();

            var taxValueRange = selectedRow.RentDistributionTaxValueRange;
            // The flag is checked before the range. A row that was not valid for tax gets its own
            // message even when it still holds a range.
            if (!selectedRow.ValidToTax)
            {
                SetTextOnStatusBar("Imposto não gerado para o registro selecionado.", BoMessageTime.Long, BoStatusBarMessageType.smt_Warning);
                return;
            }

            if (taxValueRange == null)
            {
                SetTextOnStatusBar("Distribuição de imposto não encontrada. \nSelecione os contratos/itens desejados e clique em calcular imposto.", BoMessageTime.Long, BoStatusBarMessageType.smt_Warning);
                return;
            }

            // The form is given every loaded distribution that shares the selected row's range,
            // found by Equals. For example, if three of ten rows point to the same range, the form
            // opens with those three.
            var rentDistributions = _rentDistributions.Where(c => taxValueRange.Equals(c.RentDistributionTaxValueRange)).ToList();

            RentDistributionTaxValueRangeForm form = new RentDistributionTaxValueRangeForm(rentDistributions, taxValueRange);
            form.Show();
        }

        /// <summary>
        /// Takes the grid as a parameter, so any view bound to RentMeasurementViewModel rows can
        /// open the range.
        /// </summary>
        private void ShowRentMsrDistTaxValueRange(GridView view)
        {
            var selectedRow = view.GetSelected<RentMeasurementViewModel>();
            if (selectedRow == null) return;


            if (!selectedRow.IsClassificationProvisionTypeSprayed())
            {
                SetTextOnStatusBar("Distribuição de imposto disponível apenas para contratos com classificação do tipo pulverizada",
                                   BoMessageTime.Long, BoStatusBarMessageType.smt_Warning);
                return;
            }


            // Unlike the distribution variant, nothing is recalculated here. The range is loaded
            // from the database by the row's stored id, and a missing record ends with a warning.
            var taxValueRange = DBContractOne.GetByKey<RentMeasurementTaxValueRange>(selectedRow.TaxValueRangeId);
            if (taxValueRange == null)
            {
                SetTextOnStatusBar("Distribuição de imposto não encontrada", BoMessageTime.Long, BoStatusBarMessageType.smt_Warning);
                return;
            }

            // The distributions come from the query by the same range id, not from the in-memory
            // lists.
            var rentDists = _rentMsrDistributionQuery.GetRentMeasurementDistributions(selectedRow.TaxValueRangeId);

            RentMeasurementTaxValueRangeForm form = new RentMeasurementTaxValueRangeForm(rentDists, taxValueRange);
            form.Show();
        }

        private void ShowMeasurement()
        {
            ContractOne.DI.Contracts.Billings.Domain.BillingCalculations.BillingCalculation selectedRow = viewMeasurement.GetSelected<ContractOne.DI.Contracts.Billings.Domain.BillingCalculations.BillingCalculation>();
            if (selectedRow == null) return;

            // The measurement is loaded by the calculation's DocId and opened read-only. If the
            // lookup returns null, nothing is shown.
            var measurement = DBContractOne.GetByKey<Measurement>(selectedRow.DocId, "medição");
            if (measurement == null) return;

            MeasurementForm form = new MeasurementForm(measurement, BoFormMode.fm_VIEW_MODE);
            form.Show();
        }

        private void CleanContractParams()
        {
            // Every code and name editor of the contract filters is set to an empty string through
            // one chained assignment.
            txtBplId.EditValue = txtBtnBplName.EditValue = txtCardCode.EditValue = txtBtnCardCode.EditValue = txtProjectId.EditValue =
            txtBtnProjectId.EditValue = txtRepresentativeCode.EditValue = txtRepresentativeName.EditValue = txtPaymentMethodCode.EditValue = 
            txtBtnPaymentMethod.EditValue = txtContractId.EditValue = txtBtnContract.EditValue = string.Empty;

            chkUseDatesFromBillCalc.Checked = false;

            // Clearing always restores the month defaults, so the date range is never left empty.
            FillDateParamsDefault();
        }

        private void ShowAllowInfo()
        {
            // Flips the panel each call: a collapsed panel expands and an expanded one collapses.
            spliContainerAllowInfo.Collapsed = !spliContainerAllowInfo.Collapsed;
        }

        private BillingFilters GetFilters()
        {
            // A MinValue date, or a cleared editor, is passed through as MinValue (no bound). Any other
            // value is widened to the whole day, so start uses the first hour and end uses the last
            // hour, and an end of the 31st still includes records from late on the 31st.
            DateTime dtStart = DateTime.MinValue.Equals(txtStartDate.EditValue)
                ? DateTime.MinValue : txtStartDate.EditValue.To<DateTime>().FirstHour();
            DateTime dtEnd = DateTime.MinValue.Equals(txtEndDate.EditValue.To<DateTime>())
                ? DateTime.MinValue : txtEndDate.EditValue.To<DateTime>().LastHour();
            // A null Text gives 0, which stands for no classification filter.
            int classificationId = txtClassificationId.Text?.To<int>() ?? 0;

            // Company id is fixed at 0, the status filters at None, and the contract scope at
            // active provider contracts. The date type is left empty here and filled in by
            // SetCurrentBillingFilters.
            BillingFilters filter = new BillingFilters(
                companyId: 0,
                cardCode: txtCardCode.Text,
                contractId: txtContractId.EditValue.To<int>(),
                projectId: txtProjectId.Text,
                representative: txtRepresentativeCode.Text,
                startDate: dtStart,
                endDate: dtEnd,
                filterStatus: (int)ClassificationTypeEnum.None,
                paymentMethodCode: txtPaymentMethodCode.Text,
                measurementStatusEnum: MeasurementStatusEnum.None,
                measurementStatus: MeasurementApportionmentStatusEnum.None,
                billingStatusEnum: BillingStatusEnum.None,
                contractType: ContractTypeEnum.Provider,
                contractStatus: ContractStatusEnum.Active,
                dateType: "",
                guaranteedMinimumTypeEnum: GuaranteedMinimumTypeEnum.None,
                classificationId: classificationId)
            {
                BplId = txtBplId.EditValue.To<int>()
            };

            return filter;
        }

        private BillingFilters SetCurrentBillingFilters()
        {
            // Builds the same filters as GetFilters, adds the date column chosen in cboDate, and
            // stores the result in CurrentBillingFilters. The same object is also returned, so
            // later changes to it show up in the stored filters.
            var billCalcFilters = GetFilters();
            billCalcFilters.DateType = ((DateType)cboDate.Selected.Value).ColumnName();

            CurrentBillingFilters = billCalcFilters;

            return billCalcFilters;
        }

        private GuaranteedFilters GetGuaranteedFilters()
        {
            // Dates are widened to whole days in the same way as GetFilters. Here both bounds
            // compare the raw editor value against MinValue.
            DateTime dtStart = DateTime.MinValue.Equals(txtStartDate.EditValue)
                ? DateTime.MinValue : txtStartDate.EditValue.To<DateTime>().FirstHour();
            DateTime dtEnd = DateTime.MinValue.Equals(txtEndDate.EditValue)
                ? DateTime.MinValue : txtEndDate.EditValue.To<DateTime>().LastHour();

            string type = ((DateType)cboDate.Selected.Value).ColumnName();

            // The date column comes from the same combo used for billing filters. The last two
            // arguments are fixed at 0 and false.
            return new GuaranteedFilters(dtStart, dtEnd, type, 0, false);
        }

        private BillingCalcParams GetBillCalcParams()
        {
            // The checkbox state is passed as the first argument. Both dates are read through the
            // editors' DateTime property.
            bool keepEditingWindow = chkUseDatesFromBillCalc.Checked;
            DateTime docDate = dtCalculationDocDate.DateTime;
            DateTime taxDate = dtCalculationTaxDate.DateTime;

            return new BillingCalcParams(keepEditingWindow, docDate, taxDate);
        }

        private int GetSelectedContractIdByViewLine(bool showException = false)
        {
            DataRow row = viewContract.GetFocusedDataRow();
            // With showException set, having no focused row is an error the caller must handle.
            // Without it, the method returns 0 instead.
            if (row == null & showException)
                throw new Exception("Por favor, selecione um contrato.");

            if (row == null)
                return 0;

            // The Id column is read as a non-nullable int, so a DBNull there would throw rather
            // than return 0.
            return row.Field<int>(ContractOne.DI.Contracts.Contract.FieldsName.Id);
        }

        private void FillGridContract()
        {
            string companyDb = Program.GetCompanyDb();
            string userId = Program.GetUserName();

            var billCalcFilters = GetFilters();

            // The contract grid is filtered to provider contracts with no classification type
            // restriction. The user and company identify the caller to the query.
            var contracts = _billCalcQuery.GetContracts(billCalcFilters, userId, companyDb, ContractTypeEnum.Provider, ClassificationTypeEnum.None, _dimensionService);
            gridContract.DataSource = contracts;

            viewContract.BestFitColumns();

            // The wait cursor is set only after the contract grid is bound and sized, just before
            // the per-contract calculation loading.
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            // Calculations and distributions are loaded from this same table, so they match the
            // rows now shown in the grid.
            FillBillCalculations(contracts);
            FillGridStructure();
            FillTxtTotal(viewContract);
            // Notifications gathered by both queries are checked with showErrors turned off.
            CreateNotificationExceptionIfNecessary(_billCalcQuery, _rentDistQuery, showErrors: false);
        }

        private void FillBillCalculations(DataTable contracts)
        {
            // Both shared lists and the distribution query's notifications are cleared first, so
            // nothing from an earlier load stays behind.
            _billCalculations.Clear();
            _rentDistributions.Clear();
            _rentDistQuery.ClearAllNotifications();

            // One filter object is reused for every contract, and only its ContractId is
            // overwritten on each pass. Because SetCurrentBillingFilters stored it as
            // CurrentBillingFilters, that property holds the last contract's id once the loop
            // ends.
            var billCalcFilters = SetCurrentBillingFilters();
            // The calculation expression is fetched once and shared by all contracts.
            var expression = _billCalcExpressionServ.GetBillCalcExpression();

            foreach (DataRow row in contracts.Rows)
            {
                var contractId = row.Field<int>(ContractOne.DI.Contracts.Contract.FieldsName.Id);
                billCalcFilters.ContractId = contractId;

                var billCalcs = _billCalcQuery.GetBillCalculationViewModel(billCalcFilters, expression);
                _billCalculations.AddRange(billCalcs);

                // Distributions are filled only for contracts that returned calculations. For
                // example, with three contracts where the second has none, distributions are
                // filled for the first and third only.
                if (billCalcs.Any()) FillRentDistributions(row);
            }
        }
    }
}
