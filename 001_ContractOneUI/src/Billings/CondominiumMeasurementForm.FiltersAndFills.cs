/*
 * Sets up and drives the filter panel and grids of the condominium measurement form.
 * FormatControls builds choose-from-list pickers for company, classification, contract,
 * undertaking, product and owner, fills a default date range and shows the full tab. The product
 * picker reads the undertaking box and the owner picker reads the product box before each lookup,
 * so the choices narrow step by step. GetFilters turns the boxes into one filter object, which
 * FillGridCondMsrViewModel passes to the summary grid or the detail grid depending on the selected
 * tab. In the detail tab, the selected detail row loads the line grid, and the selected line loads
 * the undertaking detail grid.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels.CondominiumMeasurementDetails;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.UI.ExtentionsUI;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ContractOne.UI.Billings
{
    public partial class CondominiumMeasurementForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Adds linked buttons to the undertaking detail grid. The owner, order and invoice card
        /// code columns open a business partner, the order doc entry column opens an order, and the
        /// invoice doc entry column opens an invoice.
        /// </summary>
        private void SetLinkedButtonsCondDist() 
        {      
            viewCondMsrUndkDetail.Columns[CondominiumMeasurementUndertakingDetail.FieldsName.OwnerCardCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);
            viewCondMsrUndkDetail.Columns[CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOrderCardCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);
            viewCondMsrUndkDetail.Columns[CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementInvoiceCardCode].SetLinkedButton(BoLinkedObject.lf_BusinessPartner);
            viewCondMsrUndkDetail.Columns[CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementOrderDocEntry].SetLinkedButton(BoLinkedObject.lf_Order);
            viewCondMsrUndkDetail.Columns[CondominiumMeasurementUndertakingDetail.FieldsName.CondominiumMeasurementInvoiceDocEntry].SetLinkedButton(BoLinkedObject.lf_Invoice);
        }  

        /// <summary>
        /// The pickers are built first and the date defaults filled after them. The contract link
        /// button is then tied to txtContractId, which the contract picker fills with the contract
        /// Id.
        /// </summary>
        private void FormatControls(string companyDb, Helpers.LinkedButtonHelper buttonHelper)
        {
            FormatCompany();
            CreateChooserClassification();
            FormatContract();
            FormatUndertaking();
            FormatProduct();
            FormatPartner();
            FillDateParamsDefault();
            buttonHelper.SetContract(lnkContract, txtContractId);
            // With the headers hidden, the user cannot switch pages by clicking a tab. Selecting
            // tabPageFull here makes IsTabPageFull true, so the first fill loads the summary grid.
            tabControlCondDist.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            tabControlCondDist.SelectedTabPage = tabPageFull;
        }

        private void FormatCompany()
        {
            var companyQuery = BillingQueryService.GetCompanyQuery();
            // The picker writes the company Id into txtCompanyId, which GetFilters reads as an
            // int, and the company name into txtCompanyName. The lookup list also shows the
            // company database.
            var cflCompany = new Obberel.UI.Helpers.ChooseFromListHelper(txtCompanyId, txtCompanyName, companyQuery, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName, "Empresas".i18n());
            cflCompany.VisbleColumns.Add(CompanySource.FieldsName.Id);
            cflCompany.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            cflCompany.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);
        }

        private void CreateChooserClassification()
        {
            var classification = DBContractOne.CreateObject<Classification>();

            // Only classifications of the condominium type are offered.
            var cfl_classificationQuery = new Obberel.DI.TableQuery(classification, true, "T0");
            cfl_classificationQuery.Where.Add(new Obberel.DI.QueryParam(classification.Collumns[Classification.FieldsName.TypeId], ClassificationTypeEnum.Condominium));

            // Writes the classification Id into txtClassificationId and its name into
            // txtClassificationDesc.
            var cflClassification = new Obberel.UI.Helpers.ChooseFromListHelper(txtClassificationId, txtClassificationDesc,
                cfl_classificationQuery, Classification.FieldsName.Id, Classification.FieldsName.Name, "Procurar Classificação".i18n());
            cflClassification.VisbleColumns.AddRange(new List<string>() { Classification.FieldsName.Id, Classification.FieldsName.Name });
        }

        private void FormatContract()
        {
            var contract = DBContractOne.CreateObject<Contract>();
            var cfl_contractQuery = new Obberel.DI.TableQuery(contract, false);
            // Only active customer (tenant) contracts can be chosen.
            cfl_contractQuery.Where.Add(new Obberel.DI.QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Customer));
            cfl_contractQuery.Where.Add(new Obberel.DI.QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));
            // Writes the contract Id into txtContractId and the card name into txtBtnContract. The
            // lookup list also shows the card code.
            var cflContract = new Obberel.UI.Helpers.ChooseFromListHelper(txtContractId, txtBtnContract, cfl_contractQuery, Contract.FieldsName.Id, Contract.FieldsName.CardName, "Contratos".i18n());
            cflContract.VisbleColumns.Add(Contract.FieldsName.Id);
            cflContract.VisbleColumns.Add(Contract.FieldsName.CardCode);
            cflContract.VisbleColumns.Add(Contract.FieldsName.CardName);
        }

        private void FormatUndertaking()
        {
            var undertaking = DBContractOne.CreateObject<Undertaking>();
            var cfl_undertakingQuery = new Obberel.DI.TableQuery(undertaking, false);
            // Only undertakings whose status is Available are offered.
            cfl_undertakingQuery.Where.Add(new Obberel.DI.QueryParam(
                undertaking.Collumns[Undertaking.FieldsName.Status], UndertakingStatusEnum.Available));
            
            // The key written into txtUndertaking is the undertaking Code, not its Id. The product
            // picker and GetFilters.UndertakingCode both read that code.
            var cflUndertaking = new Obberel.UI.Helpers.ChooseFromListHelper(txtUndertaking, txtUndertakingName, cfl_undertakingQuery,
                Undertaking.FieldsName.Code, Undertaking.FieldsName.Name, "Empreendimentos".i18n());
            cflUndertaking.VisbleColumns.Add(Undertaking.FieldsName.Id);
            cflUndertaking.VisbleColumns.Add(Undertaking.FieldsName.Code);
            cflUndertaking.VisbleColumns.Add(Undertaking.FieldsName.Name);
            cflUndertaking.VisbleColumns.Add(Undertaking.FieldsName.Status);
            cflUndertaking.VisbleColumns.Add(Undertaking.FieldsName.Country);
            cflUndertaking.VisbleColumns.Add(Undertaking.FieldsName.State);
            cflUndertaking.VisbleColumns.Add(Undertaking.FieldsName.County);
        }

        private void FormatProduct()
        {
            // This query lists every postable product. The BeforeTryGetRecord handler below
            // replaces it with the undertaking-specific query before a lookup runs.
            var cfl_productQuery = _condMsrQuery.GetProductsPostableQuery();
            var cflProduct = new Obberel.UI.Helpers.ChooseFromListHelper(txtProductUnit, txtProductUnitName,
                cfl_productQuery, UndertakingProduct.FieldsName.Code,
                UndertakingProduct.FieldsName.Name, "Produtos".i18n());

            // When no undertaking is entered, the thrown message is caught, shown, and Cancel is
            // set so the lookup does not run. Otherwise the query is rebuilt from the current
            // undertaking code on every lookup, so changing the undertaking changes the products
            // offered.
            cflProduct.BeforeTryGetRecord += (o, s) =>
            {
                try
                {
                    if (string.IsNullOrEmpty(txtUndertaking.Text)) throw new Exception("Informe um empreendimento.".i18n());
                    (o as Obberel.UI.Helpers.ChooseFromListHelper).Query = _condMsrQuery.GetProductsPostableByUndertakingQuery(txtUndertaking.Text);
                }
                catch (Exception ex)
                {
                    ShowMessageError(ex, false);
                    s.Cancel = true;
                }
            };
            cflProduct.VisbleColumns.Add(UndertakingProduct.FieldsName.Id);
            cflProduct.VisbleColumns.Add(UndertakingProduct.FieldsName.Code);
            cflProduct.VisbleColumns.Add(UndertakingProduct.FieldsName.Name);
            cflProduct.VisbleColumns.Add(UndertakingProduct.FieldsName.Status);           
        }

        private void FormatPartner()
        {
            // This query lists owners active in the period. The handler below narrows it to the
            // owners of the chosen product.
            var cfl_partnerQuery = _condMsrQuery.GetProductOwnersByPeriodActiveQuery();
            var cflOwner = new Obberel.UI.Helpers.ChooseFromListHelper(txtCardCode, txtBtnCardCode, cfl_partnerQuery,
                UndertakingProductOwner.FieldsName.CardCode,
                UndertakingProductOwner.FieldsName.CardName, "Proprietários".i18n());

            // Works like the product handler, one step further down. The product code must be
            // filled, or the message is shown and the lookup is cancelled.
            cflOwner.BeforeTryGetRecord += (o, s) =>
            {
                try
                {
                    if (string.IsNullOrEmpty(txtProductUnit.Text)) throw new Exception("Informe um produto.".i18n());
                    (o as Obberel.UI.Helpers.ChooseFromListHelper).Query = _condMsrQuery.GetProductOwnersByPeriodActiveAndProductCodeQuery(txtProductUnit.Text);
                }
                catch (Exception ex)
                {
                    ShowMessageError(ex, false);
                    s.Cancel = true;
                }
            };
            cflOwner.VisbleColumns.Add(UndertakingProductOwner.FieldsName.CardCode);
            cflOwner.VisbleColumns.Add(UndertakingProductOwner.FieldsName.CardName);
        }

        private void FillDateParamsDefault()
        {
            // Whatever the current day, the range covers the whole current month, from its first
            // day to its last.
            txtStartDate.EditValue = UI.Helpers.DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            txtEndDate.EditValue = UI.Helpers.DateTimeHelpers.GetDateLastDayOfCurrentMonth();
        }

        private CondominiumMsrViewModelFilter GetFilters()
        {
            // A box whose value equals DateTime.MinValue stays at MinValue. Any other value is
            // converted and moved to the first hour (start) or last hour (end) of its day.
            var startDt = DateTime.MinValue.Equals(txtStartDate.EditValue) ? DateTime.MinValue : txtStartDate.EditValue.To<DateTime>().FirstHour();
            var endDt = DateTime.MinValue.Equals(txtEndDate.EditValue) ? DateTime.MinValue : txtEndDate.EditValue.To<DateTime>().LastHour();

            CondominiumMsrViewModelFilter filters = new CondominiumMsrViewModelFilter();
            filters.CompanyId = txtCompanyId.EditValue.To<int>();
            filters.ClassificationId = txtClassificationId.EditValue.To<int>();
            filters.ContractId = txtContractId.EditValue.To<int>();
            filters.UndertakingCode = txtUndertaking.EditValue.To<string>();
            filters.ProductCode = txtProductUnit.EditValue.To<string>();
            filters.CardCode = txtCardCode.EditValue.To<string>();
            // Taking .Date removes the time part, so both filter dates arrive at midnight of their
            // day.
            filters.StartDate = startDt.Date;
            filters.EndDate = endDt.Date;
            return filters;
        }

        private void CleanFilters()
        {
            // The chained assignment sets all twelve boxes to string.Empty, both the key box and
            // the name box of each picker. The dates are not blanked; they go back to the current
            // month.
            txtCompanyId.EditValue =
            txtCompanyName.EditValue =
            txtCardCode.EditValue =
            txtBtnCardCode.EditValue =
            txtUndertaking.EditValue =
            txtUndertakingName.EditValue =
            txtProductUnit.EditValue =
            txtProductUnitName.EditValue =
            txtClassificationId.EditValue =
            txtClassificationDesc.EditValue = 
            txtContractId.EditValue =
            txtBtnContract.EditValue = string.Empty;
            FillDateParamsDefault();
        }

        /// <summary>
        /// The result decides which grid FillGridCondMsrViewModel loads.
        /// </summary>
        public bool IsTabPageFull() => tabControlCondDist.SelectedTabPage.Equals(tabPageFull);

        /// <summary>
        /// Only one grid is refreshed per call. The grid on the other tab keeps the rows from its
        /// last load.
        /// </summary>
        private void FillGridCondMsrViewModel(CondominiumMsrViewModelFilter filters)
        {
            if (IsTabPageFull())
                FillGridDist(filters);
            else
                FillGridDetail(filters);
        }

        private void FillGridDist(CondominiumMsrViewModelFilter filters)
        {
            // BestFitColumns runs after the data source is set, so column widths fit the rows just
            // loaded.
            var listDist = _condMsrQuery.GetCondominiumMeasurementViewModels(filters);
            gridDist.DataSource = listDist;
            viewDist.BestFitColumns();
        }

        private void FillGridDetail(CondominiumMsrViewModelFilter filters)
        {
            var listCondMsrDetail = _condMsrDetailQuery.GetCondominiumMeasurementDetails(filters);
            gridCondMsrDetail.DataSource = listCondMsrDetail;
            viewCondMsrDetail.BestFitColumns();
            // Expanding all groups keeps grouped detail rows visible without the user opening each
            // group.
            viewCondMsrDetail.ExpandAllGroups();
        }

        private void FillGridCondMsrLine ()
        {
            // The grid is cleared first. With no selected detail, the grid stays empty instead of
            // showing lines of a previous selection.
            gridCondMsrLineDetail.DataSource = null;

            var condMsrDetailSelected = viewCondMsrDetail.GetSelected<CondominiumMeasurementDetail>();
            if (condMsrDetailSelected is null)
                return;
            
            // Lines are fetched by the CondominiumMeasurementId of the selected detail row.
            var listCondMsrLineDetail = _condMsrDetailQuery.GetCondominiumMeasurementLineDetails(condMsrDetailSelected.CondominiumMeasurementId);
            gridCondMsrLineDetail.DataSource = listCondMsrLineDetail;
            viewCondMsrLineDetail.BestFitColumns();
        }

        private void FillGridCondMsrUndertakingDetail()
        {
            // The grid is cleared first for the same reason as in FillGridCondMsrLine. Its rows
            // are fetched by the CondominiumMeasurementLineId of the selected line.
            gridCondMsrUndkDetail.DataSource = null;

            var condMsrLineDetailSelected = viewCondMsrLineDetail.GetSelected<CondominiumMeasurementLineDetail>();
            if (condMsrLineDetailSelected is null)
                return;

            var listCondMsrUndertakingDetail = _condMsrDetailQuery.GetCondominiumMeasurementUndertakingDetails(condMsrLineDetailSelected.CondominiumMeasurementLineId);
            gridCondMsrUndkDetail.DataSource = listCondMsrUndertakingDetail;
            viewCondMsrUndkDetail.BestFitColumns();
            viewCondMsrUndkDetail.ExpandAllGroups();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // DialogResult is set before Close, so a caller that opened the form as a dialog
                // receives OK. Any exception is shown to the user and not rethrown.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);                
            }
        }
        
        /// <summary>
        /// Applies localized text to the form, its labels, tab pages and navigation bar items.
        /// SetText sets the text of ordinary controls, and SetCaption sets the caption of
        /// navigation items and groups.
        /// </summary>
        public void SetAllText()
        {
            this.SetText(); //Form
            this.cmdOk.SetText(); //Botão
            this.tabPageFull.SetText();
            this.tabPageDetail.SetText();
            this.lblOwner.SetText();
            this.staticText15.SetText();
            this.staticText1.SetText();
            this.staticText2.SetText();
            this.staticText4.SetText();
            this.staticText3.SetText();
            this.lblEndDate.SetText();
            this.lbDateAdd.SetText();
            this.groupBox1.SetText();
            this.navBarItemChangeTabPage.SetCaption();
            this.navBarItemCollapseAll.SetCaption();
            this.navBarItemExpandAll.SetCaption();
            this.navBarItemCleanFilters.SetCaption();
            this.navBarItemCanceled.SetCaption();
            this.navBarItemProvisioned.SetCaption();
            this.navBarItemAllowed.SetCaption();
            this.navBarItemPartialAllowedProvisioned.SetCaption();
            this.navBarItemAll.SetCaption();
            this.navBarGroupCondMeasurement.SetCaption();
            this.navBarUndertaking.SetText();

            // Both date boxes get the date format for the current culture name. The format is set
            // through MaskSettings and through Mask.EditMask, so each mask setting carries the
            // same pattern.
            var currentCulture = System.Globalization.CultureInfo.CurrentCulture.Name;
            txtStartDate.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(currentCulture));
            txtStartDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(currentCulture);
            txtEndDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(currentCulture);
            txtEndDate.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(currentCulture));
        }

        /// <summary>
        /// Disposes the designer components container only when disposing is true and the container
        /// exists, then lets the base form release its own resources.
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
