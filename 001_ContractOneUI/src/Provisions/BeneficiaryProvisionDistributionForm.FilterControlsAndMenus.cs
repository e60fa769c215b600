/*
 * Sets up the filter panel, lookup lists, tab-dependent toolbar buttons, context menus and invoice
 * grid columns for the beneficiary provision distribution form. FormatControls builds every
 * lookup: branch, partner, project and payment method come from the company database passed in,
 * while classification and contract come from DBContractOne. It then sets the default dates and
 * the date display pattern. SetControlsByTabPage, FillCboDateType and the context menu builders
 * adapt toolbar buttons, date-type choices and right-click menus to the active tab and to the
 * navigation bar links.
 */
using ContractOne.Common.Enums;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;
using ContractOne.DI.Sbo;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using ContractOne.UI.Properties;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.PaymentMethods;
using Obberel.UI.Annotations;
using Obberel.UI.Extensions;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Infos;
using Obberel.UI.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;



using DevExpress.XtraEditors.Repository;
using static ContractOne.Common.Localizations.LanguageExtension;
using BeneficiaryProvisionDocMarketing =
    ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions.BeneficiaryProvisionDocMarketing;


namespace ContractOne.UI.Provisions
{
    public partial class BeneficiaryProvisionDistributionForm : Obberel.UI.Form
    {
        #region BeneficiaryProvisionDocMarketing

        void SetBeneficiaryProvisionInvoiceFieldsVisible()
        {
            // Fields passed to SetVisbleOnly for the invoice grid view; a field missing from this
            // list is not among those named for display.
            var fieldsToShow = new List<string>
            {
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionId,
                BeneficiaryProvisionDocMarketing.FieldsName.ContractId,
                BeneficiaryProvisionDocMarketing.FieldsName.ContractAlternateNumber,
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceCardCode,
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceCardName,
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDocEntry,
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDocEntry,
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDocTotal,
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDateAdd,
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionDueDate,
                BeneficiaryProvisionDocMarketing.FieldsName.ContractClassificationId,
                BeneficiaryProvisionDocMarketing.FieldsName.ContractPaymentMethod,
                BeneficiaryProvisionDocMarketing.FieldsName.CompanyId,
                BeneficiaryProvisionDocMarketing.FieldsName.ReferenceDateInitial,
                BeneficiaryProvisionDocMarketing.FieldsName.ReferenceDateFinal
            };

            viewInvoice.SetVisbleOnly(fieldsToShow);
        }
        /// <summary>
        /// Marks five identifying columns read-only: the provision id plus the four columns that
        /// SetBeneficiaryProvisionInvoiceLinkedButton turns into linked buttons (contract, card
        /// code, order and invoice doc entry).
        /// </summary>
        void SetBeneficiaryProvisionInvoiceFieldsReadOnly()
        {
            var fields = new List<string>
            {
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceCardCode,
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionId,
                BeneficiaryProvisionDocMarketing.FieldsName.ContractId,
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDocEntry,
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDocEntry,
            };

            GridViewFormatHelper.SetReadOnlyColumns(viewInvoice, fields, true);
        }
        void RemoveColumnsBeneficiaryProvisionInvoice()
        {
            // Order-side, invoice id/status, contact person and bank fields are dropped from the
            // invoice view. Keep ContractId, BeneficiaryProvisionInvoiceCardCode,
            // BeneficiaryProvisionOrderDocEntry and BeneficiaryProvisionInvoiceDocEntry out of
            // this list, because the linked-button setup looks those columns up by field name.
            var fields = new List<string>
            {
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderId,
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderCardCode,
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderCardName,
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDateAdd,
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDocStatus,
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDocTotal,

                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceId,
                BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDocStatus,

                BeneficiaryProvisionDocMarketing.FieldsName.CntctPrsnCode,
                BeneficiaryProvisionDocMarketing.FieldsName.CntctPrsnName,

                BeneficiaryProvisionDocMarketing.FieldsName.BankAbsEntry,
                BeneficiaryProvisionDocMarketing.FieldsName.BankCode,
                BeneficiaryProvisionDocMarketing.FieldsName.BankAccount,
                BeneficiaryProvisionDocMarketing.FieldsName.BankAccountName,
                BeneficiaryProvisionDocMarketing.FieldsName.BankBranch
            };

            GridViewFormatHelper.RemoveColumns(viewInvoice, fields);
        }
        void SetBeneficiaryProvisionInvoiceLinkedButton()
        {
            // The contract column gets its link through the form's shared _lnkButtonHelper; the
            // other three use the SetLinkedButton extension with a B1 linked object type.
            _lnkButtonHelper.SetContract(viewInvoice, BeneficiaryProvisionDocMarketing.FieldsName.ContractId);
            viewInvoice.Columns[BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceCardCode].SetLinkedButton(Obberel.UI.BoLinkedObject.oCustomers);
            viewInvoice.Columns[BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionOrderDocEntry].SetLinkedButton(Obberel.UI.BoLinkedObject.oOrders);
            viewInvoice.Columns[BeneficiaryProvisionDocMarketing.FieldsName.BeneficiaryProvisionInvoiceDocEntry].SetLinkedButton(Obberel.UI.BoLinkedObject.oInvoices);
        }
        #endregion

        /// <summary>
        /// Order matters at the end: FillDateParamsDefault sets the date values before
        /// FormatDateFiltersByPatternMonthYear switches the start date's format and the end date's
        /// visibility.
        /// </summary>
        private void FormatControls(string companyDb)
        {
            FormatBusinessPlace(companyDb);
            FormatPartner(companyDb);
            FormatProject(companyDb);
            CreateChooserPaymentMethod(companyDb);
            CreateChooserClassification();
            FormatContract();
            FillDateParamsDefault();
            FormatDateFiltersByPatternMonthYear();
        }

        void FormatBusinessPlace(string companyDb)
        {
            var businessPlace = new Obberel.DI.B1.BusinessPlaces.BusinessPlace(companyDb);
            var tableQuery = new TableQuery(businessPlace, false);

            // Only branches whose Disabled flag is "N" are offered in the lookup.
            tableQuery.Where.Add(new QueryParam(businessPlace.Collumns[Obberel.DI.B1.BusinessPlaces.BusinessPlace.FieldsName.Disabled], "N"));

            // The helper pairs the id editor with the name button editor; BPLId and BPLName tell
            // it which query columns feed each one. VisbleColumns then lists the columns shown in
            // the lookup grid.
            ChooseFromListHelper chooseFromLis = new ChooseFromListHelper(
            txtBplId, txtBtnBplName,
            tableQuery,
            Obberel.DI.B1.BusinessPlaces.BusinessPlace.FieldsName.BPLId,
            Obberel.DI.B1.BusinessPlaces.BusinessPlace.FieldsName.BPLName,
            i18n("Procurando Filiais"));

            chooseFromLis.VisbleColumns.Add(Obberel.DI.B1.BusinessPlaces.BusinessPlace.FieldsName.BPLId);
            chooseFromLis.VisbleColumns.Add(Obberel.DI.B1.BusinessPlaces.BusinessPlace.FieldsName.BPLName);
            chooseFromLis.VisbleColumns.Add(Obberel.DI.B1.BusinessPlaces.BusinessPlace.FieldsName.Address);
        }
        void FormatPartner(string companyDb)
        {
            // This instance is only used to reach its column metadata for the validFor filter; the
            // query itself comes from BusinessPartnerService.
            var partner = new Obberel.DI.B1.BusinessPartners.BusinessPartner(companyDb);
            // The query is requested for card type C. The filter below adds a condition that
            // validFor equals the Yes string, so only partners flagged valid appear.
            var tableQuery = new BusinessPartnerService().GetBusinessPartner(eCardType.C, companyDb);

            tableQuery.Where.Add(new QueryParam(partner.Collumns[Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.validFor]
                , Obberel.DI.B1.YesNoClass.ToYesNoString(eYesNo.Yes)));

            var chooseFromLis = new ChooseFromListHelper(
            txtCardCode, txtBtnCardCode,
            tableQuery,
            Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode,
            Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName,
            i18n("Parceiros de Negócios"));

            chooseFromLis.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode);
            chooseFromLis.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName);
            // The visible columns also name fields from BusinessPartnerFiscalID and County, not
            // only from BusinessPartner.
            chooseFromLis.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartnerFiscalID.FieldsName.TaxId0);
            chooseFromLis.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartnerFiscalID.FieldsName.TaxId4);
            chooseFromLis.VisbleColumns.Add(Obberel.DI.B1.Counties.County.FieldsName.Name);
            chooseFromLis.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.City);
            chooseFromLis.VisbleColumns.Add(Obberel.DI.B1.Counties.County.FieldsName.State);
            chooseFromLis.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.Block);
            chooseFromLis.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.Address);
        }
        void FormatProject(string companyDb)
        {
            var project = new Obberel.DI.B1.Projects.ProjectCode(companyDb);
            // No Where condition is added, so every project is listed; the Locked column lets the
            // user see locked ones in the lookup.
            var tableQuery = new TableQuery(project, true, "T0");

            ChooseFromListHelper chooseFromLis = new ChooseFromListHelper(
            txtProjectId, txtBtnProjectId,
            tableQuery,
            Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode,
            Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName,
            i18n("Projetos"));

            chooseFromLis.VisbleColumns.Add(Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode);
            chooseFromLis.VisbleColumns.Add(Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);
            chooseFromLis.VisbleColumns.Add(Obberel.DI.B1.Projects.ProjectCode.FieldsName.Locked);
        }
        void CreateChooserPaymentMethod(string companyDb)
        {
            var _paymentMethod = new Obberel.DI.B1.PaymentMethods.PaymentMethod(companyDb);
            // The column descriptions are overridden with localized captions on the object before
            // the TableQuery is built from it.
            _paymentMethod.Collumns[Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod].Description = i18n("Código");
            _paymentMethod.Collumns[Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript].Description = i18n("Descrição");

            var table = new TableQuery(_paymentMethod, true, "T0");

            var chooseFromList = new ChooseFromListHelper(
                txtPaymentMethodCode, txtBtnPaymentMethod,
                table,
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod,
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript,
                i18n("Procurar Forma de pagamento"));

            // Only the code and description are shown in the lookup grid.
            chooseFromList.VisbleColumns.AddRange(new List<string>()
            {
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod,
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript
            });
        }
        void CreateChooserClassification()
        {
            var _classification = DBContractOne.CreateObject<ContractOne.DI.Contracts.Classification>();

            TableQuery table = new TableQuery(_classification, true, "T0");
            // Only classifications of the Buy type (the provider contracts listed here) are offered.
            // Classifications of other types do not apply to contract filtering.
            table.Where.Add(new QueryParam(_classification.Collumns[Classification.FieldsName.TypeId], ClassificationTypeEnum.Buy));

            var chooseFromList = new ChooseFromListHelper(
                txtClassificationId, txtClassificationDesc,
                table,
                Classification.FieldsName.Id,
                Classification.FieldsName.Name,
                i18n("Procurar Classificação"));

            chooseFromList.VisbleColumns.AddRange(new List<string>()
            {
                Classification.FieldsName.Id,
                Classification.FieldsName.Name,
            });
        }
        /// <summary>
        /// Contract lookup limited by two conditions: contract type Customer and status Approved.
        /// The name editor is fed from CardName, not from a contract title.
        /// </summary>
        void FormatContract()
        {
            var contract = DBContractOne.CreateObject<Contract>();

            TableQuery table = new TableQuery(contract, false);
            table.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Customer));
            table.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Approved));

            var chooseFromList = new ChooseFromListHelper(
                txtContractId,
                txtBtnContract,
                table,
                Contract.FieldsName.Id,
                Contract.FieldsName.CardName,
                i18n("Contratos"));

            chooseFromList.VisbleColumns.Add(Contract.FieldsName.Id);
            chooseFromList.VisbleColumns.Add(Contract.FieldsName.CardCode);
            chooseFromList.VisbleColumns.Add(Contract.FieldsName.CardName);
        }

        void FillDateParamsDefault()
        {
            // The default range covers the whole current month. For a 30-day month, the start is
            // day 1 and the end is day 30.
            txtStartDate.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            txtEndDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
            // The calculation document date and tax date both default to the last day of the
            // current month, through one chained assignment.
            dtCalculationDocDate.EditValue = dtCalculationTaxDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
        }
        /// <summary>
        /// When IsPatternMonthYearValid holds, the start date becomes a month/year picker opened on
        /// the year view and the end date with its label is hidden, so the start editor alone
        /// carries the period. Otherwise, the full day/month/year format and the end date come
        /// back.
        /// </summary>
        void FormatDateFiltersByPatternMonthYear()
        {
            if (IsPatternMonthYearValid)
            {
                txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
                txtStartDate.Properties.VistaCalendarViewStyle = VistaCalendarViewStyle.YearView;
                txtStartDate.FormatDateTime("MM/yyyy");

                lblEndDate.Visible = txtEndDate.Visible = false;
            }
            else
            {
                txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = false;
                txtStartDate.Properties.VistaCalendarViewStyle = VistaCalendarViewStyle.Default;
                txtStartDate.FormatDateTime("dd/MM/yyyy");

                lblEndDate.Visible = txtEndDate.Visible = true;
            }
        }

        /// <summary>
        /// All four setters run on each call, and each returns early unless its own tab check
        /// holds. The partial-release setup is the fallback that acts only when the allow, order
        /// and invoice checks all fail.
        /// </summary>
        void SetControlsByTabPage()
        {
            SetPageControlsAllowDoc();
            SetPageControlsAllowPartialDoc();
            SetPageControlsOrder();
            SetPageControlsInvoice();
        }
        void SetPageControlsAllowDoc()
        {
            if (!IsTabPageAllowDoc()) return;

            lbDocSelectedTotal.Text = i18n("Total à Liberar");

            // Every item in barManagerBillOpt is hidden except the release button for this tab.
            foreach (BarButtonItem item in barManagerBillOpt.Items)
            {
                item.Visibility = item.Equals(barButtonItemAllowBill) ? BarItemVisibility.Always : BarItemVisibility.Never;
            }

            // The date-type combo is refilled because its choices depend on the active tab.
            FillCboDateType();
        }
        void SetPageControlsAllowPartialDoc()
        {
            // No positive tab check here: this setup applies whenever the current tab is none of
            // allow, order or invoice.
            if (IsTabPageAllowDoc() || IsTabPageOrder() || IsTabPageInvoice()) return;

            lbDocSelectedTotal.Text = i18n("Total à Liberar");

            foreach (BarButtonItem item in barManagerBillOpt.Items)
            {
                item.Visibility = item.Equals(barButtonItemAllowPartial) ? BarItemVisibility.Always : BarItemVisibility.Never;
            }

            FillCboDateType();
        }
        void SetPageControlsOrder()
        {
            if (!IsTabPageOrder()) return;

            lbDocSelectedTotal.Text = i18n("Total Selecionado");

            foreach (BarButtonItem item in barManagerBillOpt.Items)
            {
                // The order tab shows two actions, billing and the cancel button, and hides all
                // others.
                item.Visibility = item.Equals(barButtonItemBill) || item.Equals(barButtonItemCancelMsrApp) 
                                                      ? BarItemVisibility.Always : BarItemVisibility.Never;
            }

            FillCboDateType();
        }
        void SetPageControlsInvoice()
        {
            if (!IsTabPageInvoice()) return;

            lbDocSelectedTotal.Text = i18n("Total Selecionado");

            foreach (BarButtonItem item in barManagerBillOpt.Items)
            {
                // On the invoice tab, only the cancel-billing button stays visible.
                item.Visibility = item.Equals(barButtonItemCancelBill) ? BarItemVisibility.Always : BarItemVisibility.Never;
            }

            FillCboDateType();
        }

        void CreateContextMenus()
        {
            CreateContextMenuContract();
            CreateContextMenusByNavBarGroup();
        }
        /// <summary>
        /// Builds the contract grid's right-click menu as a mirror of the links in
        /// navBarGroupBillCalc.
        /// </summary>
        void CreateContextMenuContract()
        {
            var menu = new ContextMenuStrip();

            foreach (NavBarItemLink item in navBarGroupBillCalc.ItemLinks)
            {
                if (item.Item is NavBarSeparatorItem)
                {
                    // A separator link becomes a "-" entry, which ToolStrip renders as a separator
                    // line.
                    menu.Items.Add("-");
                    continue;
                }

                if (item.Item.Equals(navBarItemCheckItems))
                {
                    menu.Items.Add(CreateItemsToSelect(item.Caption, item.GetImage()));
                    continue;
                }

                // Each entry forwards to its own nav link through PerformClick. The lambda
                // captures the foreach variable, which is fresh per iteration, so each handler
                // keeps its own link.
                menu.Items.Add(item.Caption, item.GetImage(), (sender, e) => item.PerformClick());
            }

            gridContract.ContextMenuStrip = menu;

            // Adds the localized export menu to the contract view, separately from the
            // ContextMenuStrip on the grid control.
            viewContract.CreateMenuExportLocalized();
        }
        /// <summary>
        /// The order and invoice grids get menus built from their own nav bar groups through
        /// ContextMenuHelper.
        /// </summary>
        void CreateContextMenusByNavBarGroup()
        {
            var contextMenuHelper = new ContextMenuHelper();

            contextMenuHelper.CreateContextMenuByNavGroup(gridOrder, viewOrder, navBarGroupOrder);
            contextMenuHelper.CreateContextMenuByNavGroup(gridInvoice, viewInvoice, navBarGroupInvoice);
        }
        void CreateContextMenuToSelectLines()
        {
            NavBarControl navBar = navBarControlBillCalc;

            // Hit-tests the form's stored CurrentMouseEventArgs location against the nav bar.
            // Nothing is shown unless that point lies on a link.
            NavBarHitInfo hitInfo = navBar.CalcHitInfo(CurrentMouseEventArgs.Location);
            if (hitInfo.InLink)
            {
                NavBarItemLink link = hitInfo.Link;
                var linkInfo = navBar.GetViewInfo().GetLinkInfo(link);

                // Anchors the popup at the link's top-right corner so it opens beside the link
                // rather than over it.
                Point pLink = new Point(linkInfo.Bounds.Right, linkInfo.Bounds.Y);

                // Transforma as coordenada em uma coordenada global
                pLink = navBar.PointToScreen(pLink);

                ContextMenuStrip menu = new ContextMenuStrip();
                // A new menu is built on each call. Disposal is deferred through BeginInvoke so it
                // runs after the Closed event handling has returned, not inside it.
                menu.Closed += (sender, e) => BeginInvoke(new Action(menu.Dispose));

                menu.Items.Add(CreateItemsToSelectAll());

                menu.Show(pLink.X, pLink.Y);
            }
        }
        /// <summary>
        /// Wraps a fresh select-all entry as the only child of an item that reuses the nav link's
        /// caption and image.
        /// </summary>
        ToolStripMenuItem CreateItemsToSelect(string caption, Image image)
        {
            var item = new ToolStripMenuItem(caption, image);

            item.DropDownItems.Add(CreateItemsToSelectAll());

            return item;
        }
        /// <summary>
        /// A new ToolStripMenuItem is returned on each call because a ToolStrip item can belong to
        /// only one owner; a shared instance would move from one menu to the other. Clicking it
        /// runs CheckAllLinesFromContractsSelecteds.
        /// </summary>
        ToolStripMenuItem CreateItemsToSelectAll()
        {
            return new ToolStripMenuItem(i18n("Todos"), Resources.SelectAll_16x16
                  , new EventHandler(CheckAllLinesFromContractsSelecteds));
        }

        void CleanContractParams()
        {
            // Every lookup id and name editor is set to an empty string in one chained assignment,
            // so both halves of each lookup pair are cleared together.
            txtBplId.EditValue = txtBtnBplName.EditValue = txtCardCode.EditValue = txtBtnCardCode.EditValue =
             txtProjectId.EditValue = txtBtnProjectId.EditValue = txtPaymentMethodCode.EditValue =
                                                                       txtBtnPaymentMethod.EditValue = txtContractId.EditValue = txtClassificationId.EditValue =
                                                                           txtClassificationDesc.EditValue = txtBtnContract.EditValue = string.Empty;

            // Unchecking the box here does not by itself touch the calculation date editors'
            // enabled state; that is set in EnableDatesForMarketingDoc.
            chkUseDatesFromBillCalc.Checked = false;
            // Restores the current-month range and the calculation dates, leaving the date-type
            // combo and the date display pattern as they were.
            FillDateParamsDefault();
        }
        void FillCboDateType()
        {

            // Cleared first, so repeated tab switches do not pile up duplicate entries.
            cboDate.ValidValues.Clear();

            // On the allow tab, Maturity is the only choice. On other tabs, DateAdd comes first
            // and Maturity second.
            if (IsTabPageAllowDoc())
            {
                cboDate.ValidValues.Add(ContractOne.DI.Contracts.Billings.DateType.Maturity, i18n("Vencimento"));
            }
            else
            {
                cboDate.ValidValues.Add(ContractOne.DI.Contracts.Billings.DateType.DateAdd, i18n("Data de Adição"));
                cboDate.ValidValues.Add(ContractOne.DI.Contracts.Billings.DateType.Maturity, i18n("Vencimento"));
            }

            // Selecting index 0 makes Maturity the default on the allow tab and DateAdd on every
            // other tab.
            cboDate.SelectedIndex = 0;
        }

        void EnableDatesForMarketingDoc()
        {
            // The calculation document and tax date editors can be edited only while
            // chkUseDatesFromBillCalc is checked.
            dtCalculationDocDate.Enabled = dtCalculationTaxDate.Enabled = chkUseDatesFromBillCalc.Checked;
        }

        void ChangeSplitContainerOrientation()
        {
            // Each call flips the split orientation, so two calls restore the original layout.
            spliContainer2.Horizontal = !spliContainer2.Horizontal;
        }
        void SetSplitContainerFilterAllowCollap()
        {
            // Toggles the filter panel collapse; each call reverses the previous state.
            spliContainerFilterAllow.Collapsed = !spliContainerFilterAllow.Collapsed;
        }
    }
}
