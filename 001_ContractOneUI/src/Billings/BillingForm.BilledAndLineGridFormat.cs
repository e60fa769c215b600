/*
 * Sets up the billing form's two grids and its date filter. FormatBilling and FormatContractLine
 * each build lookup pairs, add extra columns, call FormatGrid with those pairs, and then narrow
 * the visible columns and attach linked buttons and export menus. Lookups for the program's own
 * tables read from the DBContractOne passed in. Company-side tables such as payment methods,
 * usages, projects and warehouses go through Program.GetCompanyDb() instead. FormatContractLine
 * also hooks the line grid's context menu. FillControls seeds the date range with the current
 * month and fills the date-type combo based on the selected tab page.
 */
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.Infra;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Columns;
using Microsoft.Extensions.DependencyInjection;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.GoodHelpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace ContractOne.UI.Billings
{
    public partial class BillingForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Formats gridViewBilled. Extra columns are added before FormatGrid runs, and visibility,
        /// linked buttons and read-only formatting are applied after it, so every later step finds
        /// the columns it looks up by field name.
        /// </summary>
        private void FormatBilling(DBContractOne db)
        {
            // Each lookup pair ties a Billing field name to a dictionary built from the named key
            // and description fields of a source table. The status lookup is built through
            // GridViewExtensionAdapter rather than GridViewExtension.
            KeyValuePair<string, Dictionary<object, string>> billingStatus = GridViewExtensionAdapter.CreateFormatGridParam<BillingStatus>(
                db,
                DI.Contracts.Billings.Domain.Billing.FieldsName.BillingStatusId,
                Obberel.DI.TableAdapterDomain<BillingStatusEnum>.FieldsName.ID,
                Obberel.DI.TableAdapterDomain<BillingStatusEnum>.FieldsName.Description);

            KeyValuePair<string, Dictionary<object, string>> companySource = GridViewExtension.CreateFormatGridParam<CompanySource>(
                db,
                DI.Contracts.Billings.Domain.Billing.FieldsName.CompanyId,
                CompanySource.FieldsName.Id,
                CompanySource.FieldsName.CompanyName);

            // PaymentMethod gets an explicit column with its own caption, added before FormatGrid
            // so that paymentMethodSource has a column to attach to.
            GridColumn paymentMethod = new()
            {
                FieldName = DI.Contracts.Billings.Domain.Billing.FieldsName.PaymentMethod,
                Caption = DI.Contracts.Billings.Domain.Billing.FieldsDescription.PaymentMethod
            };

            gridViewBilled.Columns.Add(paymentMethod);

            // The state and AlternateNumber columns also have to exist before FormatGrid and
            // before the visibility list below refers to them.
            AddStateColumn(gridViewBilled);
            AddGridColumn(gridViewBilled, DI.Contracts.Contract.FieldsName.AlternateNumber, DI.Contracts.Contract.FieldsDescription.AlternateNumber);

            // Payment methods are read from the company database string, not from db, unlike the
            // status and company lookups above.
            KeyValuePair<string, Dictionary<object, string>> paymentMethodSource = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.PaymentMethods.PaymentMethod>(
                Program.GetCompanyDb(),
                DI.Contracts.Billings.Domain.Billing.FieldsName.PaymentMethod,
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod,
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript);

            // The three lookup pairs are passed together in one call. Any field whose pair is left
            // out here gets no lookup from this method.
            gridViewBilled.FormatGrid<DI.Contracts.Billings.Domain.Billing>(
                db,
                billingStatus,
                companySource,
                paymentMethodSource);

            // This list is what SetVisbleOnly receives further down. It names the header fields of
            // a billing row, ending with Series.
            List<string> aColumnsReadOnlyOnView = new()
            {
                DI.Contracts.Billings.Domain.Billing.FieldsName.CompanyId,
                DI.Contracts.Billings.Domain.Billing.FieldsName.ContractId,
                DI.Contracts.Billings.Domain.Billing.FieldsName.AlternateNumber,
                DI.Contracts.Billings.Domain.Billing.FieldsName.DateAdd,
                DI.Contracts.Billings.Domain.Billing.FieldsName.CardCode,
                DI.Contracts.Billings.Domain.Billing.FieldsName.CardName,
                DI.Contracts.Billings.Domain.Billing.FieldsName.BillingStatusId,
                DI.Contracts.Billings.Domain.Billing.FieldsName.DocTotal,
                DI.Contracts.Billings.Domain.Billing.FieldsName.DocEntry,
                DI.Contracts.Billings.Domain.Billing.FieldsName.DueDate,
                DI.Contracts.Billings.Domain.Billing.FieldsName.SequenceCode,
                DI.Contracts.Billings.Domain.Billing.FieldsName.SalesOrderDocEntry,
                DI.Contracts.Billings.Domain.Billing.FieldsName.Comments,
                DI.Contracts.Billings.Domain.Billing.FieldsName.RepresentativeCode,
                DI.Contracts.Billings.Domain.Billing.FieldsName.RepresentativeName,
                DI.Contracts.Billings.Domain.Billing.FieldsName.PaymentMethod,
                DI.Contracts.Billings.Domain.Billing.FieldsName.State1,
                DI.Contracts.Billings.Domain.Billing.FieldsName.FutureDeliveyInvoice,
                DI.Contracts.Billings.Domain.Billing.FieldsName.DiscTotal,
                DI.Contracts.Billings.Domain.Billing.FieldsName.TransId,
                DI.Contracts.Billings.Domain.Billing.FieldsName.Account,
                DI.Contracts.Billings.Domain.Billing.FieldsName.HeaderDisc,
                DI.Contracts.Billings.Domain.Billing.FieldsName.HeaderDiscPerc,
                DI.Contracts.Billings.Domain.Billing.FieldsName.Series
            };

            // User fields are set on the grid before SetVisbleOnly, so the visibility pass runs
            // over the columns they produce as well.
            SetUserFieldsInGridColumns(gridViewBilled);

            gridViewBilled.SetVisbleOnly(aColumnsReadOnlyOnView);

            // Each linked button is bound to the column looked up by field name. The column
            // therefore has to be present after FormatGrid, or the indexer finds no column.
            GridViewExtension.SetLinkedButton(
                gridViewBilled.Columns[DI.Contracts.Billings.Domain.Billing.FieldsName.DocEntry],
                BoLinkedObject.lf_Invoice);

            GridViewExtension.SetLinkedButton(
                gridViewBilled.Columns[DI.Contracts.Billings.Domain.Billing.FieldsName.SalesOrderDocEntry],
                BoLinkedObject.lf_Order);

            GridViewExtension.SetLinkedButton(
                gridViewBilled.Columns[DI.Contracts.Billings.Domain.Billing.FieldsName.CardCode],
                BoLinkedObject.lf_BusinessPartner);

            // ContractId gets its link through _lnkButtonHelper rather than
            // GridViewExtension.SetLinkedButton.
            _lnkButtonHelper.SetContract(gridViewBilled, DI.Contracts.Billings.Domain.Billing.FieldsName.ContractId);

            // These four fields are exactly the ones given link behaviour above: DocEntry,
            // SalesOrderDocEntry, CardCode and ContractId.
            List<string> aReadOnlyColumns = new()
            {
                DI.Contracts.Billings.Domain.Billing.FieldsName.DocEntry,
                DI.Contracts.Billings.Domain.Billing.FieldsName.SalesOrderDocEntry,
                DI.Contracts.Billings.Domain.Billing.FieldsName.CardCode,
                DI.Contracts.Billings.Domain.Billing.FieldsName.ContractId,
            };

            gridViewBilled.FormatColumnsForReadOnly(aReadOnlyColumns);

            // The export menu is created last, once columns, captions and visibility are all
            // settled.
            gridViewBilled.CreateMenuExportLocalized();
        }

        /// <summary>
        /// Formats viewLine for contract lines. It follows the same pattern as FormatBilling, with
        /// more lookups, five cost-center dimension columns, and the context menu hookup.
        /// </summary>
        private void FormatContractLine(DBContractOne dbContractOne)
        {
            // Stored once for the usage and project lookups. The warehouse lookup further down
            // calls Program.GetCompanyDb() again.
            string dbCompany = Program.GetCompanyDb();

            // The unit lookup uses the unit's Symbol as its key field and Name as its text field,
            // not an ID.
            KeyValuePair<string, Dictionary<object, string>> unitMeasureParam = GridViewExtension.CreateFormatGridParam<DI.UnitMeasures.UnitMeasure>(
                 dbContractOne,
                 ContractLineAbstract.FieldsName.MeasureUnitId,
                 DI.UnitMeasures.UnitMeasure.FieldsName.Symbol,
                 DI.UnitMeasures.UnitMeasure.FieldsName.Name);

            // The source, measurement, billing-type and recurrence lookups each key on the ID
            // field of their TableAdapterDomain and show its Description.
            KeyValuePair<string, Dictionary<object, string>> lineSourceParam = GridViewExtension.CreateFormatGridParam<LineSource>(
                dbContractOne,
                ContractLineAbstract.FieldsName.SourceId,
                Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.ID,
                Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.Description);

            KeyValuePair<string, Dictionary<object, string>> measurementByIdParam = GridViewExtension.CreateFormatGridParam<MeasurementBy>(
                dbContractOne,
                ContractLineAbstract.FieldsName.MeasurementById,
                Obberel.DI.TableAdapterDomain<MeasurementByEnum>.FieldsName.ID,
                Obberel.DI.TableAdapterDomain<MeasurementByEnum>.FieldsName.Description);

            KeyValuePair<string, Dictionary<object, string>> usageIdParam = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Usages.Usage>(
                dbCompany,
                ContractLineAbstract.FieldsName.UsageId,
                Obberel.DI.B1.Usages.Usage.FieldsName.ID,
                Obberel.DI.B1.Usages.Usage.FieldsName.Usage);

            KeyValuePair<string, Dictionary<object, string>> billingTypeParam = GridViewExtensionAdapter.CreateFormatGridParam<BillingType>(
                dbContractOne,
                ContractLineAbstract.FieldsName.BillingType,
                Obberel.DI.TableAdapterDomain<BillingTypeEnum>.FieldsName.ID,
                Obberel.DI.TableAdapterDomain<BillingTypeEnum>.FieldsName.Description);

            KeyValuePair<string, Dictionary<object, string>> recurrenceTypeParam = GridViewExtension.CreateFormatGridParam<RecurrenceType>(
                dbContractOne,
                ContractLineAbstract.FieldsName.RecurrenceType,
                Obberel.DI.TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID,
                Obberel.DI.TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description);

            KeyValuePair<string, Dictionary<object, string>> ProjectCodeParam = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Projects.ProjectCode>(
                dbCompany,
                ContractLineAbstract.FieldsName.PrjCode,
                Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode,
                Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);

            // Financial indexes are keyed by ID but show Symbol rather than a description.
            KeyValuePair<string, Dictionary<object, string>> financialIndexParam = GridViewExtension.CreateFormatGridParam<DI.Contracts.FinancialIndexes.FinancialIndex>(
                dbContractOne,
                ContractLineAbstract.FieldsName.FinancialIndexId,
                DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.ID,
                DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.Symbol);

            // Dimensions 1 to 5 map in order to OcrCode, OcrCode2, OcrCode3, OcrCode4 and
            // OcrCode5. Each lookup comes from _dimensionService.GetCenterConst with the matching
            // number.
            KeyValuePair<string, Dictionary<object, string>> dimactive_01 = _dimensionService
                .GetCenterConst(1)
                .CreateGridParam(ContractLineAbstract.FieldsName.OcrCode);

            KeyValuePair<string, Dictionary<object, string>> dimactive_02 = _dimensionService
                .GetCenterConst(2)
                .CreateGridParam(ContractLineAbstract.FieldsName.OcrCode2);

            KeyValuePair<string, Dictionary<object, string>> dimactive_03 = _dimensionService
                .GetCenterConst(3)
                .CreateGridParam(ContractLineAbstract.FieldsName.OcrCode3);

            KeyValuePair<string, Dictionary<object, string>> dimactive_04 = _dimensionService
                .GetCenterConst(4)
                .CreateGridParam(ContractLineAbstract.FieldsName.OcrCode4);

            KeyValuePair<string, Dictionary<object, string>> dimactive_05 = _dimensionService
                .GetCenterConst(5)
                .CreateGridParam(ContractLineAbstract.FieldsName.OcrCode5);

            KeyValuePair<string, Dictionary<object, string>> whsCodeParam = GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Warehouses.Warehouse>(
                Program.GetCompanyDb(),
                ContractLineAbstract.FieldsName.WhsCode,
                Obberel.DI.B1.Warehouses.Warehouse.FieldsName.WhsCode,
                Obberel.DI.B1.Warehouses.Warehouse.FieldsName.WhsName);

            // CardCode, CardName and AlternateNumber are added as extra columns before FormatGrid,
            // for the same reason as in FormatBilling.
            AddGridColumn(viewLine, ContractLineAbstract.FieldsName.CardCode, ContractLineAbstract.FieldsDescription.CardCode);
            AddGridColumn(viewLine, ContractLineAbstract.FieldsName.CardName, ContractLineAbstract.FieldsDescription.CardName);
            AddGridColumn(viewLine, DI.Contracts.Contract.FieldsName.AlternateNumber, DI.Contracts.Contract.FieldsDescription.AlternateNumber);

            // All fourteen lookup pairs go into one FormatGrid call. The order of the arguments
            // differs from the order in which they were built.
            viewLine.FormatGrid<ContractLine>(
                dbContractOne,
                unitMeasureParam,
                lineSourceParam,
                measurementByIdParam,
                usageIdParam,
                dimactive_01,
                dimactive_02,
                dimactive_03,
                dimactive_04,
                dimactive_05,
                billingTypeParam,
                recurrenceTypeParam,
                whsCodeParam,
                ProjectCodeParam,
                financialIndexParam);

            // The dimension list supplies the captions for the five OcrCode columns.
            List<Obberel.DI.B1.CenterCosts.Dimension> aCenterCost = DBContractOne.GetAll<Obberel.DI.B1.CenterCosts.Dimension>();

            // Single throws if the list holds zero rows, or more than one row, with the given
            // DimCode. All five codes 1 to 5 must therefore appear exactly once, or formatting
            // stops here with an exception.
            viewLine.Columns[ContractLineAbstract.FieldsName.OcrCode].Caption =
                aCenterCost.Single(p => p.DimCode == 1).DimDesc;
            viewLine.Columns[ContractLineAbstract.FieldsName.OcrCode2].Caption =
                aCenterCost.Single(p => p.DimCode == 2).DimDesc;
            viewLine.Columns[ContractLineAbstract.FieldsName.OcrCode3].Caption =
                aCenterCost.Single(p => p.DimCode == 3).DimDesc;
            viewLine.Columns[ContractLineAbstract.FieldsName.OcrCode4].Caption =
                aCenterCost.Single(p => p.DimCode == 4).DimDesc;
            viewLine.Columns[ContractLineAbstract.FieldsName.OcrCode5].Caption =
                aCenterCost.Single(p => p.DimCode == 5).DimDesc;


            // Each OcrCode column's Visible flag follows _dimensionService.IsActive for its
            // dimension number. These assignments run before SetVisbleOnly further down.
            viewLine.Columns[ContractLineAbstract.FieldsName.OcrCode].Visible = _dimensionService.IsActive(1);
            viewLine.Columns[ContractLineAbstract.FieldsName.OcrCode2].Visible = _dimensionService.IsActive(2);
            viewLine.Columns[ContractLineAbstract.FieldsName.OcrCode3].Visible = _dimensionService.IsActive(3);
            viewLine.Columns[ContractLineAbstract.FieldsName.OcrCode4].Visible = _dimensionService.IsActive(4);
            viewLine.Columns[ContractLineAbstract.FieldsName.OcrCode5].Visible = _dimensionService.IsActive(5);

            // ContractId and ItemCode both get link behaviour and are then both passed to
            // FormatColumnsForReadOnly, matching the pattern used for the billed grid.
            _lnkButtonHelper.SetContract(viewLine, ContractLineAbstract.FieldsName.ContractId);

            GridViewExtension.SetLinkedButton(
                viewLine.Columns[ContractLineAbstract.FieldsName.ItemCode],
                BoLinkedObject.lf_Items);

            List<string> aReadOnlyColumns = new()
            {
                ContractLineAbstract.FieldsName.ContractId,
                ContractLineAbstract.FieldsName.ItemCode,
            };

            viewLine.FormatColumnsForReadOnly(aReadOnlyColumns);

            // AlternateNumber comes from the Contract field names, not ContractLineAbstract,
            // because it is one of the columns added above.
            List<string> aVisbleColumns = new()
            {
                ContractLineAbstract.FieldsName.ContractId,
                DI.Contracts.Contract.FieldsName.AlternateNumber,
                ContractLineAbstract.FieldsName.SourceId,
                ContractLineAbstract.FieldsName.ItemCode,
                ContractLineAbstract.FieldsName.ItemName,
                ContractLineAbstract.FieldsName.MeasureUnitId,
                ContractLineAbstract.FieldsName.Quantity,
                ContractLineAbstract.FieldsName.PriceUnit,
                ContractLineAbstract.FieldsName.QuantityBalance,
                ContractLineAbstract.FieldsName.LineTotalBalance,
                ContractLineAbstract.FieldsName.BillingType,
                ContractLineAbstract.FieldsName.RecurrenceType,
                ContractLineAbstract.FieldsName.InstallmentsTotal,
                ContractLineAbstract.FieldsName.UsageId,
                ContractLineAbstract.FieldsName.PrjCode
            };

            viewLine.SetVisbleOnly(aVisbleColumns);

            // The caption is set after FormatGrid and SetVisbleOnly, so this localized text is the
            // last caption assigned to the column in this method.
            viewLine.Columns[ContractLineAbstract.FieldsName.LineTotalBalance].Caption = "Saldo".i18n();

            // The menu is assigned to the grid control first, so that the next line subscribes to
            // the Opening event of contextMenuParticipation.
            dataGridLine.ContextMenuStrip = contextMenuParticipation;

            dataGridLine.ContextMenuStrip.Opening += ContextMenuStrip_Opening;

            viewLine.CreateMenuExportLocalized();

            // Column widths are fitted only after captions and visibility are final, so the
            // measurement uses the text that will actually be shown.
            viewLine.BestFitColumns();
        }

        /// <summary>
        /// Stops the grid's context menu from opening when the pointer is over the column header
        /// area, and lets it open anywhere else in the grid.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Cursor.Position is in screen coordinates, but CalcHitInfo expects coordinates
                // relative to the grid control, so the point is converted first.
                Point pt = dataGridLine.PointToClient(System.Windows.Forms.Cursor.Position);

                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = viewLine.CalcHitInfo(pt);

                // Setting Cancel to true stops the menu from showing. Outside the header the flag
                // keeps its value, so the menu opens.
                if (hitInfo.InColumn)
                    e.Cancel = true;
            }
            catch (Exception ex)
            {
                // An exception here is reported through ShowMessageError with false instead of
                // escaping the event handler. The Cancel flag stays as it was when the exception
                // occurred.
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Seeds the filter with the current month. For example, on any day in March the range is
        /// from March 1 to March 31.
        /// </summary>
        private void FillControls()
        {
            txtStartDate.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();

            txtEndDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();

            // The date-type combo is filled after the dates, based on whichever tab page is
            // selected when this runs.
            FillCboDateType();
        }

        /// <summary>
        /// Rebuilds the date-type choices. The installment and participation-control pages offer
        /// due date and billing date, and every other page offers due date and date added.
        /// </summary>
        private void FillCboDateType()
        {
            // Clearing first keeps repeated calls from stacking duplicate entries in ValidValues.
            cboDate.ValidValues.Clear();

            if (tblBilling.SelectedTabPage == pageAllowInstallments || tblBilling.SelectedTabPage == pageParticipationControl)
            {
                cboDate.ValidValues.Add(DateType.DueAt, "Vencimento".i18n());
                cboDate.ValidValues.Add(DateType.BillingDate, "Faturamento".i18n());
            }
            else
            {
                cboDate.ValidValues.Add(DateType.DueAt, "Vencimento".i18n());
                cboDate.ValidValues.Add(DateType.DateAdd, "Data de Adição".i18n());
            }

            // Index 1 selects the second entry added, so the default is BillingDate on the two
            // special pages and DateAdd on every other page. The due-date entry is never the
            // default.
            cboDate.SelectedIndex = 1;
        }
    }
}
