/*
 * Sets up three grid views on the rent distribution form: the partial distribution grid, where a
 * beneficiary can be picked from supplier business partners, and two rent measurement grids, one
 * for purchase orders and one for invoices. Each grid is first bound through FormatGrid and then
 * narrowed by lists of visible, editable or read-only, and removed columns. Linked buttons,
 * display formats, grouping by contract then product, and fitted widths follow. The beneficiary
 * picker writes back into the selected RentDistribution through an AfterTryGetRecord handler. The
 * order and invoice grids share RentMeasurementViewModel and the same six lookup mappings, and
 * differ in which order and invoice columns they keep.
 */
using ContractOne.UI.Helpers;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Provisions
{
    public partial class RentDistributionForm : Obberel.UI.Form
    {
        /// <summary>
        /// Formats the partial distribution grid from the RentDistribution model. Only the
        /// beneficiary pair can be edited, and the rows are grouped so each contract holds its
        /// products.
        /// </summary>
        private void FormatGridRentDistPartial(ContractOne.DI.Factory.DBContractOne db)
        {
            // Binds the grid to the RentDistribution model first, because every later step finds
            // its column by field name in the formatted grid.
            viewRentDistPartial.FormatGrid<ContractOne.DI.Provisions.RentDistributions.RentDistribution>(db);
            // Attaches the beneficiary picker before visibility and editability are narrowed, so
            // the picker hooks onto columns that stay visible and editable.
            this.FormatBusinesPartnerBeneficiary();

            // Whitelist of shown columns. Any model field not named here is hidden by
            // SetVisbleOnly, so a new field must be added here to appear.
            var visbleColumns = new System.Collections.Generic.List<string>()
            {
                DI.Provisions.RentDistributions.RentDistribution.FieldsName.UndertakingCode,
                DI.Provisions.RentDistributions.RentDistribution.FieldsName.UndertakingName,
                DI.Provisions.RentDistributions.RentDistribution.FieldsName.DistributionPrct,
                DI.Provisions.RentDistributions.RentDistribution.FieldsName.DistributionValue,
                DI.Provisions.RentDistributions.RentDistribution.FieldsName.ProductCode,
                DI.Provisions.RentDistributions.RentDistribution.FieldsName.ProductName,
                DI.Provisions.RentDistributions.RentDistribution.FieldsName.Weight,
                DI.Provisions.RentDistributions.RentDistribution.FieldsName.TransferValue,
                DI.Provisions.RentDistributions.RentDistribution.FieldsName.BeneficiaryCardCode,
                DI.Provisions.RentDistributions.RentDistribution.FieldsName.BeneficiaryCardName,
                DI.Provisions.RentDistributions.RentDistribution.FieldsName.PercentageParticipationRent,
                DI.Provisions.RentDistributions.RentDistribution.FieldsName.RentTotal,
                DI.Provisions.RentDistributions.RentDistribution.FieldsName.TaxSum,
            };

            // Only the beneficiary code and name may be edited. Every other visible column,
            // including values and percentages, stays read-only under SetEditableOnly.
            var isEditableFields = new System.Collections.Generic.List<string>()
            {
                DI.Provisions.RentDistributions.RentDistribution.FieldsName.BeneficiaryCardCode,
                DI.Provisions.RentDistributions.RentDistribution.FieldsName.BeneficiaryCardName,
            };

            // The beneficiary code gets a linked button that opens the business partner record for
            // the code in the cell.
            viewRentDistPartial.Columns[DI.Provisions.RentDistributions.RentDistribution.FieldsName.BeneficiaryCardCode].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_BusinessPartner);
            // Applies the whitelist. It runs after FormatGrid, so it acts on the full set of
            // columns that FormatGrid produced.
            viewRentDistPartial.SetVisbleOnly(visbleColumns);
            viewRentDistPartial.SetEditableOnly(isEditableFields);
            // Weight and rent total show six decimals, so a weight of 0.5 is displayed as
            // 0.500000.
            viewRentDistPartial.FormatNumericColumn("n6", DI.Provisions.RentDistributions.RentDistribution.FieldsName.Weight);
            viewRentDistPartial.FormatNumericColumn("n6", DI.Provisions.RentDistributions.RentDistribution.FieldsName.RentTotal);

            // The footer sums RentTotal but shows only two decimals. For rows of 1.234567 and
            // 2.000001 the sum is 3.234568, which displays as 3.23.
            viewRentDistPartial.SetSummary(DI.Provisions.RentDistributions.RentDistribution.FieldsName.RentTotal, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");
            // Grouping by ContractId first and ProductCode second nests the groups, with contract
            // as the outer level and product inside it.
            viewRentDistPartial.Columns[DI.Provisions.RentDistributions.RentDistribution.FieldsName.ContractId].Group();
            viewRentDistPartial.Columns[DI.Provisions.RentDistributions.RentDistribution.FieldsName.ProductCode].Group();

        }

        /// <summary>
        /// Builds a choose-from-list on the beneficiary columns. The list offers only business
        /// partners of supplier card type and fills code and name together.
        /// </summary>
        private void FormatBusinesPartnerBeneficiary()
        {
            // The business partners come from the company database and not from the DBContractOne
            // that formats the grid.
            var companyDb = Program.GetCompanyDb();
            var tableQueryBusinessPartner = new ContractOne.DI.Sbo.BusinessPartnerService().GetBusinessPartner(Obberel.DI.B1.BusinessPartners.eCardType.cSupplier, companyDb);
            // Maps the grid's beneficiary code and name columns to the CardCode and CardName
            // fields of the query. The search title goes through i18n so that it follows the UI
            // language.
            var choose = new Obberel.UI.Helpers.ChooseFromListHelper(viewRentDistPartial.Columns[DI.Provisions.RentDistributions.RentDistribution.FieldsName.BeneficiaryCardCode], viewRentDistPartial.Columns[DI.Provisions.RentDistributions.RentDistribution.FieldsName.BeneficiaryCardName], tableQueryBusinessPartner,
                     Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode, Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName, Common.Localizations.LanguageExtension.i18n("Procurar por Parceiros de Negócios"));
            // Limits the picker's own list to the code and name columns.
            choose.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode);
            choose.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName);
            // The chosen record is copied into the row only through this handler. Without the
            // subscription, a pick would not reach the RentDistribution object.
            choose.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }

        /// <summary>
        /// Runs after the picker has found a record. It copies CardCode and CardName from e.Record
        /// into the row that is selected in the partial distribution grid.
        /// </summary>
        private void Choose_AfterTryGetRecord(object sender, Obberel.UI.Helpers.ChooseFromListEventArgs e)
        {
            try
            {
                // Reads the focused row as a RentDistribution object. When nothing is selected the
                // result is null, and the handler stops without changing anything.
                var rentToProductDestinationDistribution = viewRentDistPartial.GetSelected<ContractOne.DI.Provisions.RentDistributions.RentDistribution>();
                if (rentToProductDestinationDistribution == null) return;
                // The row is marked as modified before the fields change, so that the entity
                // counts as changed when it is saved later.
                rentToProductDestinationDistribution.SetModifyState();
                // Field<string> on the DataRow returns null for a DBNull value, so an empty
                // CardCode in the record clears the beneficiary code instead of throwing.
                rentToProductDestinationDistribution.BeneficiaryCardCode = System.Data.DataRowExtensions.Field<string>(e.Record, Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode);
                rentToProductDestinationDistribution.BeneficiaryCardName = System.Data.DataRowExtensions.Field<string>(e.Record, Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName);
                // Redraws the grid so that the new code and name show at once. The properties are
                // set on the object, not through the grid cells.
                viewRentDistPartial.RefreshData();
            }
            catch (System.Exception ex)
            {
                // Any failure is reported on the status bar as a long error message and is not
                // rethrown, so the picker flow goes on.
                this.SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.Long, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Formats the purchase order measurement grid. The steps run in a fixed order: bind with
        /// lookups, choose visible columns, mark read-only columns, remove columns, add linked
        /// buttons, then set formats, grouping and widths.
        /// </summary>
        public void FormatGridgridRentMSrOrder(ContractOne.DI.Factory.DBContractOne db)
        {
            // Binding must come first, because each following step and the format lines below look
            // up columns by field name in the bound grid.
            this.SetGridViewRentMsrOrder(db);
            this.RentMsrOrderFieldsVisible();
            this.RentMsrOrderFieldsReadOnly();
            // Removal runs after the visible and read-only passes. The format, grouping and
            // linked-button lines that follow index columns by name, so their fields must not be
            // in the removal list.
            this.RemoveColumnsRentMsrOrder();
            this.SetRentMsrOrderLinkedButton();

            // Due date shows day, month and year only. For example, 5 March 2024 displays as
            // 05/03/2024.
            viewRentMsrOrder.Columns[DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementDueDate].DisplayFormat.FormatString = "dd/MM/yyyy";
            // The order creation date also shows hours and minutes in 24-hour form, for example
            // 05/03/2024 14:30.
            viewRentMsrOrder.Columns[DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderDateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            // Groups by contract and then by product, the same nesting as the distribution grid.
            viewRentMsrOrder.Columns[DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractId].Group();
            viewRentMsrOrder.Columns[DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ProductCode].Group();
            // Column widths are fitted last, so they are measured after the formats and grouping
            // above have been applied.
            viewRentMsrOrder.BestFitColumns();
        }

        /// <summary>
        /// Builds six lookup mappings and binds the order grid with them. Each mapping ties a view
        /// model field to a key column and a display column in a source table, so the cell shows
        /// the description instead of the stored id.
        /// </summary>
        private void SetGridViewRentMsrOrder(ContractOne.DI.Factory.DBContractOne db)
        {
            // The beneficiary status id is shown with the Description of its enum table, and the
            // id is matched on the ID column.
            var formatGridParam1 =
                Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<DI.Provisions.RentMeasurements.RentMeasurementBeneficiaryStatus>(
                db, DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementBeneficiaryStatus,
                Obberel.DI.TableAdapterDomain<DI.Provisions.RentMeasurements.RentMeasurementBeneficiaryStatusEnum>.FieldsName.ID,
                Obberel.DI.TableAdapterDomain<DI.Provisions.RentMeasurements.RentMeasurementBeneficiaryStatusEnum>.FieldsName.Description);

            // CompanyId is shown as the company name from the CompanySource table.
            var formatGridParam2 =
                Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<ContractOne.DI.Settings.CompanySource>(
                db, ContractOne.DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.CompanyId,
                ContractOne.DI.Settings.CompanySource.FieldsName.Id,
                ContractOne.DI.Settings.CompanySource.FieldsName.CompanyName);

            // The provision classification type is resolved through its enum table, in the same ID
            // and Description form as the status.
            var formatGridParam3 =
                Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<DI.Contracts.ClassificationProvisionType>(
                db, DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ClassificationProvisionType,
                Obberel.DI.TableAdapterDomain<DI.Contracts.ClassificationProvisionTypeEnum>.FieldsName.ID,
                Obberel.DI.TableAdapterDomain<DI.Contracts.ClassificationProvisionTypeEnum>.FieldsName.Description);

            // The contract classification id is shown as the classification Name.
            var formatGridParam4 =
                       Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<DI.Contracts.Classification>(
                       db, DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractClassificationId,
                       DI.Contracts.Classification.FieldsName.Id,
                       DI.Contracts.Classification.FieldsName.Name);

            // The payment method and project lookups read from Program.GetCompanyDb() and not from
            // the db argument. The rest of the lookups come from db.
            var formatGridParam5 =
               Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.PaymentMethods.PaymentMethod>(
               Program.GetCompanyDb(), DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractPaymentMethod,
               Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod,
               Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript);

            // The contract project id is shown as the project name and is matched on PrjCode.
            var formatGridParam6 =
               Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Projects.ProjectCode>(
               Program.GetCompanyDb(), DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractProjectId,
               Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode,
               Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);

            // Passes all six mappings to FormatGrid together with the view model type and db.
            viewRentMsrOrder.FormatGrid<DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel>(
                        db, formatGridParam1, formatGridParam2, formatGridParam3, formatGridParam4, formatGridParam5, formatGridParam6);
        }

        /// <summary>
        /// Whitelist for the order grid. It keeps the contract, period, product and purchase order
        /// columns and leaves out every invoice column.
        /// </summary>
        private void RentMsrOrderFieldsVisible()
        {
            var visbleColumns = new System.Collections.Generic.List<string>()
            {
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractId,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.CompanyId,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ReferenceDateInitial,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ReferenceDateFinal,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementDueDate,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.UndertakingCode,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.UndertakingName,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ProductCode,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ProductName,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.BeneficiaryCardCode,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.BeneficiaryCardName,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderCardCode,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderCardName,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderDocEntry,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderDateAdd,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderDocTotal,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.TaxSum,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractAlternateNumber,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractClassificationId,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractPaymentMethod,
            };
            // Any field missing from the list above ends up hidden in the order grid.
            viewRentMsrOrder.SetVisbleOnly(visbleColumns);
        }

        /// <summary>
        /// Marks four order grid columns as read-only through GridViewFormatHelper. This step only
        /// adds read-only flags to the columns it names.
        /// </summary>
        private void RentMsrOrderFieldsReadOnly()
        {
            var readOnlyFields = new System.Collections.Generic.List<string>()
            {
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractId,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.BeneficiaryCardCode,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderDocEntry,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.TaxSum,
			};
            // A static helper is used here, not the SetEditableOnly extension. Columns not in the
            // list keep whatever editability FormatGrid gave them.
            ContractOne.UI.Helpers.GridViewFormatHelper.SetReadOnlyColumns(viewRentMsrOrder, readOnlyFields);
        }

        /// <summary>
        /// Removes the beneficiary pair, the order id and status, and every invoice column from the
        /// order grid.
        /// </summary>
        private void RemoveColumnsRentMsrOrder()
        {
            var removeFields = new System.Collections.Generic.List<string>()
            {
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.BeneficiaryCardCode,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.BeneficiaryCardName,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderId,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderDocStatus,

                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceId,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceCardCode,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceCardName,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceDateAdd,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceDocEntry,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceDocStatus,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceDocTotal,
            };
            // BeneficiaryCardCode is also in the visible and read-only lists above. Because
            // removal runs after those, this list decides what finally stays in the grid.
            viewRentMsrOrder.RemoveColumns(removeFields);
        }

        /// <summary>
        /// Adds linked buttons to the order grid. Each column named here is kept by the removal
        /// step, so its lookup by field name still finds it.
        /// </summary>
        private void SetRentMsrOrderLinkedButton()
        {
            // The contract id link is set through the form's shared _lnkButtonHelper and not
            // through a direct SetLinkedButton call.
            _lnkButtonHelper.SetContract(viewRentMsrOrder, DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractId);

            // TaxSum gets a linked button that runs lnkRentMsrDistTaxValueRange_OnClick instead of
            // opening a business object. The second argument passed is false.
            viewRentMsrOrder.Columns[DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.TaxSum].SetLinkedButton(lnkRentMsrDistTaxValueRange_OnClick, false);

            // The supplier on the order opens as a business partner.
            viewRentMsrOrder.Columns[DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderCardCode].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_BusinessPartner);
            // The order document entry opens as a purchase order.
            viewRentMsrOrder.Columns[DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderDocEntry].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_PurchaseOrder);
        }

        /// <summary>
        /// Formats the invoice measurement grid. It uses the same steps and the same order as the
        /// purchase order grid, but keys on invoice columns.
        /// </summary>
        private void FormatGridRentMsrInvoice(ContractOne.DI.Factory.DBContractOne db)
        {
            // Binding comes first for the same reason as in the order grid: the steps after it
            // find their columns by name.
            this.SetGridViewRentMsrInvoice(db);
            this.SetRentMsrInvoiceFieldsVisible();
            this.SetRentMsrInvoiceFieldsReadOnly();
            this.RemoveColumnsRentMsrInvoice();
            this.SetRentMsrInvoiceLinkedButton();

            // Due date uses the same day, month and year format as in the order grid.
            viewRentMsrInvoice.Columns[DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementDueDate].DisplayFormat.FormatString = "dd/MM/yyyy";
            // Here the invoice creation date gets the hours-and-minutes format, where the order
            // grid used the order creation date.
            viewRentMsrInvoice.Columns[DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceDateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            viewRentMsrInvoice.Columns[DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractId].Group();
            viewRentMsrInvoice.Columns[DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ProductCode].Group();
            // Widths are fitted after formatting and grouping, as in the order grid.
            viewRentMsrInvoice.BestFitColumns();
        }

        /// <summary>
        /// Builds the same six lookup mappings as SetGridViewRentMsrOrder and binds the invoice
        /// grid with them. A change to one mapping list needs the same change in the other to keep
        /// the two grids consistent.
        /// </summary>
        private void SetGridViewRentMsrInvoice(ContractOne.DI.Factory.DBContractOne db)
        {
            var formatGridParam1 =
            Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<DI.Provisions.RentMeasurements.RentMeasurementBeneficiaryStatus>(
            db, DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementBeneficiaryStatus,
            Obberel.DI.TableAdapterDomain<DI.Provisions.RentMeasurements.RentMeasurementBeneficiaryStatusEnum>.FieldsName.ID,
            Obberel.DI.TableAdapterDomain<DI.Provisions.RentMeasurements.RentMeasurementBeneficiaryStatusEnum>.FieldsName.Description);

            var formatGridParam2 =
                Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<ContractOne.DI.Settings.CompanySource>(
                db, ContractOne.DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.CompanyId,
                ContractOne.DI.Settings.CompanySource.FieldsName.Id,
                ContractOne.DI.Settings.CompanySource.FieldsName.CompanyName);

            var formatGridParam3 =
                Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<DI.Contracts.ClassificationProvisionType>(
                db, DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ClassificationProvisionType,
                Obberel.DI.TableAdapterDomain<DI.Contracts.ClassificationProvisionTypeEnum>.FieldsName.ID,
                Obberel.DI.TableAdapterDomain<DI.Contracts.ClassificationProvisionTypeEnum>.FieldsName.Description);

			var formatGridParam4 =
			           Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<DI.Contracts.Classification>(
			           db, DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractClassificationId,
			           DI.Contracts.Classification.FieldsName.Id,
			           DI.Contracts.Classification.FieldsName.Name);

			// As in the order grid, the payment method and project lookups come from the company
			// database and not from db.
			var formatGridParam5 =
               Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.PaymentMethods.PaymentMethod>(
               Program.GetCompanyDb(), DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractPaymentMethod,
               Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod,
               Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript);

            var formatGridParam6 =
               Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Projects.ProjectCode>(
               Program.GetCompanyDb(), DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractProjectId,
               Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode,
               Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);

            // Binds the invoice grid to the same view model type as the order grid, with all six
            // mappings.
            viewRentMsrInvoice.FormatGrid<DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel>(
                      db, formatGridParam1, formatGridParam2, formatGridParam3, formatGridParam4, formatGridParam5, formatGridParam6);
        }

        /// <summary>
        /// Whitelist for the invoice grid. It keeps the invoice supplier, date and total, and keeps
        /// both the order and invoice document entries so that an invoice can be traced back to its
        /// order.
        /// </summary>
        private void SetRentMsrInvoiceFieldsVisible()
        {
            var visbleColumns = new System.Collections.Generic.List<string>()
            {
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractId,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.CompanyId,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ReferenceDateInitial,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ReferenceDateFinal,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementDueDate,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.UndertakingCode,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.UndertakingName,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ProductCode,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ProductName,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.BeneficiaryCardCode,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.BeneficiaryCardName,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceCardCode,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceCardName,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderDocEntry,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceDocEntry,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceDateAdd,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceDocTotal,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.TaxSum,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractAlternateNumber,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractClassificationId,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractPaymentMethod,
            };
            // Any field missing from the list above ends up hidden in the invoice grid.
            viewRentMsrInvoice.SetVisbleOnly(visbleColumns);
        }

        /// <summary>
        /// Marks five invoice grid columns as read-only: the four from the order grid plus the
        /// invoice document entry.
        /// </summary>
        private void SetRentMsrInvoiceFieldsReadOnly()
        {
            var readOnlyFields = new System.Collections.Generic.List<string>()
            {
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.ContractId,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.BeneficiaryCardCode,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderDocEntry,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceDocEntry,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.TaxSum,
			};
            // The same helper as in the order grid. Columns not listed keep the editability that
            // FormatGrid gave them.
            ContractOne.UI.Helpers.GridViewFormatHelper.SetReadOnlyColumns(viewRentMsrInvoice, readOnlyFields);
        }

        /// <summary>
        /// Removes the beneficiary pair and the order columns except the order document entry. The
        /// invoice id and invoice status are also removed.
        /// </summary>
        private void RemoveColumnsRentMsrInvoice()
        {
            var removeFields = new System.Collections.Generic.List<string>()
            {
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.BeneficiaryCardCode,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.BeneficiaryCardName,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderId,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderCardCode,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderCardName,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderDateAdd,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderDocStatus,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementOrderDocTotal,

                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceId,
                DI.Provisions.RentMeasurements.ViewModels.RentMeasurementViewModel.FieldsName.RentMeasurementInvoiceDocStatus,
            };
            // OrderDocEntry is not in this list, so the invoice grid still shows which order each
            // invoice belongs to.
            viewRentMsrInvoice.RemoveColumns(removeFields);
        }
    }
}
