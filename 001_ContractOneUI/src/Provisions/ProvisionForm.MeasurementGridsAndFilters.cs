/*
 * Sets up the parts of the provisions form that list and filter measurements: the grid of approved
 * measurements, the grid of provisioned measurements, the lookup pickers behind the filter text
 * boxes, the default filter dates and the controls shared by the tab pages. Each grid is formatted
 * inside a BeginUpdate/EndUpdate pair. The steps run in a fixed order: base formatting, then
 * editable, visible and read-only columns, then linked buttons, then number formats, then column
 * fitting. The page setters share one label, one date-type combo and the total fields, so each
 * returns early unless its own tab check passes. The two date getters turn the date editors into
 * filter bounds.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Factory;
using ContractOne.DI.Provisions.ContractProvisions;
using ContractOne.DI.Sbo;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.BusinessPlaces;
using Obberel.DI.B1.Counties;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.PaymentMethods;
using Obberel.DI.B1.Projects;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Events;
using Obberel.UI.Exceptions;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Windows.Forms;
using DI = Obberel.DI.B1;

namespace ContractOne.UI.Provisions
{
    public partial class ProvisionForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Builds the approved-measurement grid on top of the columns from FormatGrid. Later steps
        /// index columns by field name, so they need that base formatting first. Repainting is held
        /// off from BeginUpdate until EndUpdate.
        /// </summary>
        private void FormatMeasurementApproved(DBContractOne db, string companyDb)
        {
            try
            {
                viewMsrApproved.BeginUpdate();
                viewMsrApproved.FormatGrid<MeasurementProvision>(db);

                // Attaches the model lookup to the Model/ModelDesc columns. This is the only step
                // that needs companyDb.
                ChooseDocumentModel(companyDb);

                SetGridMsrApprovedFieldsEditable();
                SetGridMsrApprovedFieldsVisible();
                SetGridMsrApprovedFieldsReadOnly();
                SetGridMsrApprovedLinkedButton();
                SetGridMsrApprovedFormatColumn();

                // Runs after every column is shown, removed or formatted, so widths fit the final
                // layout.
                viewMsrApproved.BestFitColumns();
            }
            finally
            {
                // Sits in finally so the view resumes updating even if a formatting step throws.
                viewMsrApproved.EndUpdate();
            }
        }

        /// <summary>
        /// Builds a choose-from-list over the company's DocumentModel table and binds it to the
        /// Model and ModelDesc grid columns. AbsEntry is the key field and NfmName is the text
        /// field.
        /// </summary>
        private void ChooseDocumentModel(string companyDb)
        {
            var docModel = new DocumentModel(companyDb);

            var tableQueryServiceCalls = new TableQuery(docModel);

            var chooser = new ChooseFromListHelper(
                                    viewMsrApproved.Columns[MeasurementProvision.FieldsName.Model],
                                    viewMsrApproved.Columns[MeasurementProvision.FieldsName.ModelDesc],
                                    tableQueryServiceCalls,
                                    DocumentModel.FieldsName.AbsEntry,
                                    DocumentModel.FieldsName.NfmName,
                                    "Procurando Modelos".i18n());

            // These are the only two columns shown in the lookup list.
            chooser.VisbleColumns.Add(DocumentModel.FieldsName.AbsEntry);
            chooser.VisbleColumns.Add(DocumentModel.FieldsName.NfmName);

            // After the lookup returns a record, the chosen values are copied onto the row object
            // currently selected in the grid. With no selected row, nothing is written. The
            // record's AbsEntry becomes Model and its NfmName becomes ModelDesc, both as strings.
            chooser.AfterTryGetRecord += (object s, ChooseFromListEventArgs e) =>
            {
                var measurement = viewMsrApproved.GetSelected<MeasurementProvision>();
                if (measurement is null) return;

                measurement.Model = e.Record[DocumentModel.FieldsName.AbsEntry].ToString();
                measurement.ModelDesc = e.Record[DocumentModel.FieldsName.NfmName].ToString();
            };
        }

        private void SetGridMsrApprovedFieldsEditable()
        {
            // These five fields are the ones the user fills in on an approved measurement.
            // SetSerialFieldsEnableOrNot can later lock four of them again.
            var editableFields = new List<string>
            {
                MeasurementProvision.FieldsName.Serial,
                MeasurementProvision.FieldsName.SeriesStr,
                MeasurementProvision.FieldsName.Model,
                MeasurementProvision.FieldsName.ModelDesc,
                MeasurementProvision.FieldsName.U_ChaveAcesso
            };

            viewMsrApproved.SetEditableOnly(editableFields);
        }

        private void SetGridMsrApprovedFieldsVisible()
        {
            // Visible set for the approved grid. It includes every editable field, so none of them
            // is hidden.
            var visibleFields = new List<string>
            {
                MeasurementProvision.FieldsName.Id,
                MeasurementProvision.FieldsName.ContractId,
                MeasurementProvision.FieldsName.CardCode,
                MeasurementProvision.FieldsName.CardName,
                MeasurementProvision.FieldsName.PurchaseOrderId,
                MeasurementProvision.FieldsName.DueDate,
                MeasurementProvision.FieldsName.DocTotal,
                MeasurementProvision.FieldsName.Serial,
                MeasurementProvision.FieldsName.SeriesStr,
                MeasurementProvision.FieldsName.Model,
                MeasurementProvision.FieldsName.ModelDesc,
                MeasurementProvision.FieldsName.U_ChaveAcesso,
                MeasurementProvision.FieldsName.DiscTotal,
                MeasurementProvision.FieldsName.TaxTotal,
                MeasurementProvision.FieldsName.ValueProvision,
                MeasurementProvision.FieldsName.DateAdd,
                MeasurementProvision.FieldsName.Currency
            };

            viewMsrApproved.SetVisbleOnly(visibleFields);

            // These columns are removed from the view, not just hidden. That includes DocEntry,
            // which the provisioned grid keeps and links.
            var removeFields = new List<string>
            {
                MeasurementProvision.FieldsName.StatusId,
                MeasurementProvision.FieldsName.DocEntry,
                MeasurementProvision.FieldsName.StatusPurchaseOrderId,
                MeasurementProvision.FieldsName.StatusInvoiceId,
                MeasurementProvision.FieldsName.StatusInvoiceIdDesc,
                MeasurementProvision.FieldsName.BusinessPlaceId
            };

            viewMsrApproved.RemoveColumns(removeFields);
        }

        private void SetGridMsrApprovedFieldsReadOnly()
        {
            // Key columns are formatted as read-only. Each of them except CardName-related fields
            // also gets a linked button in SetGridMsrApprovedLinkedButton.
            var readOnlyFields = new List<string>
            {
                MeasurementProvision.FieldsName.Id,
                MeasurementProvision.FieldsName.ContractId,
                MeasurementProvision.FieldsName.CardCode,
                MeasurementProvision.FieldsName.PurchaseOrderId
            };

            viewMsrApproved.FormatColumnsForReadOnly(readOnlyFields);
        }

        /// <summary>
        /// Id and ContractId links go through the shared _lnkButtonHelper. CardCode opens the
        /// business partner object.
        /// </summary>
        private void SetGridMsrApprovedLinkedButton()
        {
            _lnkButtonHelper.SetMeasurement(viewMsrApproved, MeasurementProvision.FieldsName.Id);
            _lnkButtonHelper.SetContract(viewMsrApproved, MeasurementProvision.FieldsName.ContractId);

            var columnPartner = viewMsrApproved.Columns[MeasurementProvision.FieldsName.CardCode];
            columnPartner.SetLinkedButton(BoLinkedObject.BolBusinessPartner);

            // On this grid the purchase order link calls the form's ShowPurchaseOrder. The
            // provisioned grid links the same field straight to BolPurchaseOrder.
            var columnOrder = viewMsrApproved.Columns[MeasurementProvision.FieldsName.PurchaseOrderId];
            columnOrder.SetLinkedButton(ShowPurchaseOrder, false);
        }

        private void SetGridMsrApprovedFormatColumn()
        {
            // Money totals use the standard "n2" format. For example, 1500.5 shows as 1,500.50 in
            // an en-US culture.
            var fieldDecimal = new List<string>
            {
                MeasurementProvision.FieldsName.DocTotal,
                MeasurementProvision.FieldsName.DiscTotal,
                MeasurementProvision.FieldsName.TaxTotal,
            };

            viewMsrApproved.FormatNumericColumn("n2", fieldDecimal);


            // Serial uses "n0": grouped digits with no decimals, so 1234 shows as 1,234 in en-US.
            // The provisioned grid removes Serial, so only this grid formats it.
            var fieldInt = new List<string>
            {
                MeasurementProvision.FieldsName.Serial,
            };

            viewMsrApproved.FormatNumericColumn("n0", fieldInt);
        }

        /// <summary>
        /// Same sequence as FormatMeasurementApproved but with no model lookup, so no companyDb is
        /// needed. The provisioned grid never calls ChooseDocumentModel.
        /// </summary>
        private void FormatMeasurementProvisioned(DBContractOne db)
        {
            try
            {
                viewMsrProvisioned.BeginUpdate();

                viewMsrProvisioned.FormatGrid<MeasurementProvision>(db);

                SetGridMsrProvisionedFieldsEditable();
                SetGridMsrProvisionedFieldsVisible();
                SetGridMsrProvisionedFieldsReadOnly();
                SetGridMsrProvisionedLinkedButton();
                SetGridMsrProvisionedFormatColumn();

                viewMsrProvisioned.BestFitColumns();
            }
            finally
            {
                viewMsrProvisioned.EndUpdate();
            }
        }

        private void SetGridMsrProvisionedFieldsEditable()
        {
        }

        private void SetGridMsrProvisionedFieldsVisible()
        {
            // Unlike the approved grid, DocEntry is visible here. Serial, series, model and
            // access-key fields are left out.
            var visibleFields = new List<string>
            {
                MeasurementProvision.FieldsName.Id,
                MeasurementProvision.FieldsName.ContractId,
                MeasurementProvision.FieldsName.CardCode,
                MeasurementProvision.FieldsName.CardName,
                MeasurementProvision.FieldsName.DueDate,
                MeasurementProvision.FieldsName.DocTotal,
                MeasurementProvision.FieldsName.DocEntry,
                MeasurementProvision.FieldsName.PurchaseOrderId,
                MeasurementProvision.FieldsName.DiscTotal,
                MeasurementProvision.FieldsName.TaxTotal,
                MeasurementProvision.FieldsName.ValueProvision,
                MeasurementProvision.FieldsName.DateAdd,
                MeasurementProvision.FieldsName.Currency
            };

            viewMsrProvisioned.SetVisbleOnly(visibleFields);

            // Removes the serial, model and access-key columns. These are the fields the approved
            // grid lets the user edit.
            var removeFields = new List<string>
            {
                MeasurementProvision.FieldsName.StatusId,
                MeasurementProvision.FieldsName.StatusPurchaseOrderId,
                MeasurementProvision.FieldsName.StatusInvoiceId,
                MeasurementProvision.FieldsName.Serial,
                MeasurementProvision.FieldsName.SeriesStr,
                MeasurementProvision.FieldsName.Model,
                MeasurementProvision.FieldsName.ModelDesc,
                MeasurementProvision.FieldsName.U_ChaveAcesso,
                MeasurementProvision.FieldsName.BusinessPlaceId,
            };

            viewMsrProvisioned.RemoveColumns(removeFields);
        }

        private void SetGridMsrProvisionedFieldsReadOnly()
        {
            // DocEntry is read-only here alongside the other key columns. PurchaseOrderId,
            // read-only on the approved grid, is not in this list.
            var readOnlyFields = new List<string>
            {
                MeasurementProvision.FieldsName.Id,
                MeasurementProvision.FieldsName.ContractId,
                MeasurementProvision.FieldsName.CardCode,
                MeasurementProvision.FieldsName.DocEntry
            };

            viewMsrProvisioned.FormatColumnsForReadOnly(readOnlyFields);
        }

        /// <summary>
        /// Id and ContractId link the same way as on the approved grid. PurchaseOrderId opens the
        /// purchase order object directly.
        /// </summary>
        private void SetGridMsrProvisionedLinkedButton()
        {
            _lnkButtonHelper.SetMeasurement(viewMsrProvisioned, MeasurementProvision.FieldsName.Id);
            _lnkButtonHelper.SetContract(viewMsrProvisioned, MeasurementProvision.FieldsName.ContractId);

            var columnPartner = viewMsrProvisioned.Columns[MeasurementProvision.FieldsName.CardCode];
            columnPartner.SetLinkedButton(BoLinkedObject.BolBusinessPartner);

            var columnOrder = viewMsrProvisioned.Columns[MeasurementProvision.FieldsName.PurchaseOrderId];
            columnOrder.SetLinkedButton(BoLinkedObject.BolPurchaseOrder);

            // DocEntry uses the form's ShowPurchaseInvoice callback instead of a built-in linked
            // object.
            var columnDocEntry = viewMsrProvisioned.Columns[MeasurementProvision.FieldsName.DocEntry];
            columnDocEntry.SetLinkedButton(ShowPurchaseInvoice, false);
        }

        private void SetGridMsrProvisionedFormatColumn()
        {
            // Only the three money totals are formatted, since Serial is not shown on this grid.
            var fieldDecimal = new List<string>
            {
                MeasurementProvision.FieldsName.DocTotal,
                MeasurementProvision.FieldsName.DiscTotal,
                MeasurementProvision.FieldsName.TaxTotal,
            };

            viewMsrProvisioned.FormatNumericColumn("n2", fieldDecimal);
        }

        /// <summary>
        /// Binds the branch filter boxes, txtBplId for the id and txtBtnBplName for the name, to a
        /// lookup over BusinessPlace rows.
        /// </summary>
        private void FormatBusinessPlace(string companyDb)
        {
            var bPlaces = new BusinessPlace(companyDb);

            var tableQueryService = new TableQuery(bPlaces);
            // Only branches whose Disabled field equals "N" are offered.
            tableQueryService.Where.Add(new QueryParam(bPlaces.Collumns[BusinessPlace.FieldsName.Disabled], "N"));

            var chooser = new ChooseFromListHelper(
                                    txtBplId,
                                    txtBtnBplName,
                                    tableQueryService,
                                    BusinessPlace.FieldsName.BPLId,
                                    BusinessPlace.FieldsName.BPLName,
                                    "Procurando Filiais".i18n());
            chooser.VisbleColumns.Add(BusinessPlace.FieldsName.BPLId);
            chooser.VisbleColumns.Add(BusinessPlace.FieldsName.BPLName);
            chooser.VisbleColumns.Add(BusinessPlace.FieldsName.Address);
        }

        /// <summary>
        /// Binds the partner filter boxes to a lookup over the customer query returned by
        /// BusinessPartnerService. The query is narrowed to partners whose validFor equals the Yes
        /// string.
        /// </summary>
        private void FormatPartner(string companyDb)
        {
            var partner = new BusinessPartner(companyDb);

            var service = new BusinessPartnerService();
            var tableQueryCustomers = service.GetBusinessPartner(eCardType.Customer, companyDb);
            tableQueryCustomers.Where.Add(new QueryParam(partner.Collumns[BusinessPartner.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.Yes)));

            var chooser = new ChooseFromListHelper(
                                    txtCardCode,
                                    txtBtnCardCode,
                                    tableQueryCustomers,
                                    BusinessPartner.FieldsName.CardCode,
                                    BusinessPartner.FieldsName.CardName,
                                    "Parceiros de Negócios".i18n());
            chooser.VisbleColumns.Add(BusinessPartner.FieldsName.CardCode);
            chooser.VisbleColumns.Add(BusinessPartner.FieldsName.CardName);
            // Fiscal id and county columns come from BusinessPartnerFiscalID and County field
            // names. The list shows them only if the customer query exposes those fields.
            chooser.VisbleColumns.Add(BusinessPartnerFiscalID.FieldsName.TaxId0);
            chooser.VisbleColumns.Add(BusinessPartnerFiscalID.FieldsName.TaxId4);
            chooser.VisbleColumns.Add(County.FieldsName.Name);
            chooser.VisbleColumns.Add(BusinessPartner.FieldsName.City);
            chooser.VisbleColumns.Add(County.FieldsName.State);
            chooser.VisbleColumns.Add(BusinessPartner.FieldsName.Block);
            chooser.VisbleColumns.Add(BusinessPartner.FieldsName.Address);
        }

        /// <summary>
        /// Binds the project filter boxes to a lookup over ProjectCode. No Where condition is
        /// added, so every project is listed and Locked is shown as a column.
        /// </summary>
        private void FormatProject(string companyDb)
        {
            var projectCode = new ProjectCode(companyDb);
            var tableQueryProjects = new TableQuery(projectCode, true, "T0");

            var chooser = new ChooseFromListHelper(
                                    txtProjectId,
                                    txtBtnProjectId,
                                    tableQueryProjects,
                                    ProjectCode.FieldsName.PrjCode,
                                    ProjectCode.FieldsName.PrjName,
                                    "Projetos".i18n());
            chooser.VisbleColumns.Add(ProjectCode.FieldsName.PrjCode);
            chooser.VisbleColumns.Add(ProjectCode.FieldsName.PrjName);
            chooser.VisbleColumns.Add(ProjectCode.FieldsName.Locked);
        }

        /// <summary>
        /// Binds the payment-method filter boxes to a lookup over PaymentMethod, keyed on
        /// PayMethCod and showing Descript.
        /// </summary>
        private void CreateChooserPaymentMethod(string companyDb)
        {
            var paymentMethod = new PaymentMethod(companyDb);
            // Column descriptions are set before the TableQuery is built from this object, so the
            // localized captions are in place when the query is created.
            paymentMethod.Collumns[PaymentMethod.FieldsName.PayMethCod].Description = "Código".i18n();
            paymentMethod.Collumns[PaymentMethod.FieldsName.Descript].Description = "Descrição".i18n();
            var tableQuery = new TableQuery(paymentMethod, true, "T0");

            var chooser = new ChooseFromListHelper(
                                    txtPaymentMethodCode,
                                    txtBtnPaymentMethod,
                                    tableQuery,
                                    PaymentMethod.FieldsName.PayMethCod,
                                    PaymentMethod.FieldsName.Descript,
                                    "Procurar Forma de pagamento".i18n());
            chooser.VisbleColumns.AddRange(new List<string>
            {
                PaymentMethod.FieldsName.PayMethCod,
                PaymentMethod.FieldsName.Descript
            });
        }

        /// <summary>
        /// Binds the contract filter boxes to a lookup over Contract. The contract is created
        /// through DBContractOne rather than from a company database. Id is the key and CardName is
        /// the display text.
        /// </summary>
        private void FormatContract()
        {
            var contract = DBContractOne.CreateObject<Contract>();

            var tableQueryContract = new TableQuery(contract, false);
            // Only customer contracts with status Active are offered. Both conditions are added
            // to the same Where list.
            tableQueryContract.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Customer));
            tableQueryContract.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));

            var chooser = new ChooseFromListHelper(
                                    txtContractId,
                                    txtBtnContract,
                                    tableQueryContract,
                                    Contract.FieldsName.Id,
                                    Contract.FieldsName.CardName,
                                    "Contratos".i18n());
            chooser.VisbleColumns.Add(Contract.FieldsName.Id);
            chooser.VisbleColumns.Add(Contract.FieldsName.CardCode);
            chooser.VisbleColumns.Add(Contract.FieldsName.CardName);
        }

        /// <summary>
        /// Filter range defaults to the current month. In a 30-day month the start is the 1st and
        /// the end is the 30th. Document and tax dates both default to the month's last day.
        /// </summary>
        private void FillDateParamsDefault()
        {
            txtStartDate.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            txtEndDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
            dtProvisionDocDate.EditValue = dtProvisionTaxDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
        }            

        /// <summary>
        /// All three setters are called. Each returns unless its own tab check passes, so the
        /// label, combo and totals follow the tab that passes.
        /// </summary>
        private void SetControlsByTabPage()
        {
            SetPageControlsAllowDoc();
            SetPageControlsMsrApp();
            SetPageControlsMsrProvisioned();
        }

        /// <summary>
        /// A new ContextMenuHelper is made for each grid, pairing that grid and its view with its
        /// nav bar group.
        /// </summary>
        private void CreateContextMenus()
        {
            // Cria o menu de contexto Parcelas gerar
            ContextMenuHelper contextMenu = new ContextMenuHelper();
            contextMenu.CreateContextMenuByNavGroup(gridInstallment, viewInstallment, navBarGroupInstallment);

            // Cria o menu de contexto Medições a Provisionar/Aprovar
            contextMenu = new ContextMenuHelper();
            contextMenu.CreateContextMenuByNavGroup(gridMsrApproved, viewMsrApproved, navBarGroupMsrApp);

            // Cria o menu de contexto Medições Provisionadas
            contextMenu = new ContextMenuHelper();
            contextMenu.CreateContextMenuByNavGroup(gridMsrProvisioned, viewMsrProvisioned, navBarGroupMsrProvisioned);
        }

        /// <summary>
        /// Installment tab: the label reads as an amount to release, and totals come from the
        /// installment grid and view.
        /// </summary>
        private void SetPageControlsAllowDoc()
        {
            if (!IsTabPageAllowDoc()) return;

            lbDocSelectedTotal.Text = "Total à Liberar".i18n();

            FillCboDateType();
            SetTxtTotalFromInstallmentProvisions(gridInstallment);
            SetTxtSelectedTotalFromInstallmentProvisions(viewInstallment);
        }               

        /// <summary>
        /// Approved-measurements tab: the totals are read from gridMsrApproved and viewMsrApproved.
        /// </summary>
        private void SetPageControlsMsrApp()
        {
            if (!IsTabPageMsrApp()) return;

            lbDocSelectedTotal.Text = "Total Selecionado".i18n();

            FillCboDateType();
            SetTxtTotalFromMeasurementProvisions(gridMsrApproved);
            SetTxtSelectedTotalFromMeasurementProvisions(viewMsrApproved);
        }

        /// <summary>
        /// Provisioned tab: same label as the approved tab, with totals from the provisioned grid
        /// and view.
        /// </summary>
        private void SetPageControlsMsrProvisioned()
        {
            if (!IsTabPageProvisioned()) return;

            lbDocSelectedTotal.Text = "Total Selecionado".i18n();

            FillCboDateType();
            SetTxtTotalFromMeasurementProvisions(gridMsrProvisioned);
            SetTxtSelectedTotalFromMeasurementProvisions(viewMsrProvisioned);
        }

        /// <summary>
        /// The combo is cleared first so switching tabs does not stack duplicate entries.
        /// </summary>
        private void FillCboDateType()
        {
            cboDate.ValidValues.Clear();
            // The installment tab offers only DueDate. Other tabs offer DateAdd, then DueDate.
            if (IsTabPageAllowDoc())
            {
                cboDate.ValidValues.Add(DateType.DueDate, "Vencimento (Parc./Medição)".i18n());
            }
            else
            {
                cboDate.ValidValues.Add(DateType.DateAdd, "Data de Lançamento".i18n());
                cboDate.ValidValues.Add(DateType.DueDate, "Vencimento".i18n());
            }

            // Index 0 picks the first value added: DueDate on the installment tab, DateAdd on the
            // others.
            cboDate.SelectedIndex = 0;
        }
        
        private void CleanContractParams()
        {
            // One chained assignment clears all ten filter editors, both ids and names, to an
            // empty string.
            txtBplId.EditValue =
            txtBtnBplName.EditValue =
            txtCardCode.EditValue =
            txtBtnCardCode.EditValue =
            txtProjectId.EditValue =
            txtBtnProjectId.EditValue =
            txtPaymentMethodCode.EditValue =
            txtBtnPaymentMethod.EditValue =
            txtContractId.EditValue =
            txtBtnContract.EditValue = string.Empty;

            // Unchecks the provision-dates option and restores the month defaults from
            // FillDateParamsDefault.
            chkUseDatesFromProvision.Checked = false;
            FillDateParamsDefault();
        }

        /// <summary>
        /// The document and tax date pickers are enabled exactly while chkUseDatesFromProvision is
        /// checked.
        /// </summary>
        private void EnableDatesForMarketingDoc() => dtProvisionDocDate.Enabled = dtProvisionTaxDate.Enabled = chkUseDatesFromProvision.Checked;

        /// <summary>
        /// Locks or unlocks serial, series and model editing on the approved grid. U_ChaveAcesso is
        /// not touched and keeps the editability set by SetGridMsrApprovedFieldsEditable.
        /// </summary>
        private void SetSerialFieldsEnableOrNot()
        {
            var columnSerial = viewMsrApproved.Columns[MeasurementProvision.FieldsName.Serial].OptionsColumn;
            var columnSeriesStr = viewMsrApproved.Columns[MeasurementProvision.FieldsName.SeriesStr].OptionsColumn;
            var columnModel = viewMsrApproved.Columns[MeasurementProvision.FieldsName.Model].OptionsColumn;
            var columnModelDesc = viewMsrApproved.Columns[MeasurementProvision.FieldsName.ModelDesc].OptionsColumn;

            // When chkUseSequenceByTaxModel is checked, all four columns become non-editable. When
            // it is unchecked, they are editable again.
            columnSerial.AllowEdit = columnSeriesStr.AllowEdit = 
            columnModel.AllowEdit = columnModelDesc.AllowEdit = !chkUseSequenceByTaxModel.Checked;
        }
        /// <summary>
        /// A start editor holding DateTime.MinValue passes through unchanged. Any other value is
        /// converted to DateTime and moved to its first hour through FirstHour.
        /// </summary>
        private DateTime GetStartDateFilter() => DateTime.MinValue.Equals(txtStartDate.EditValue) ? DateTime.MinValue : txtStartDate.EditValue.To<DateTime>().FirstHour();
        /// <summary>
        /// Mirrors GetStartDateFilter for the end bound. MinValue passes through, and any other
        /// date is moved to its last hour through LastHour.
        /// </summary>
        private DateTime GetEndDateFilter() => DateTime.MinValue.Equals(txtEndDate.EditValue) ? DateTime.MinValue : txtEndDate.EditValue.To<DateTime>().LastHour();
    }
}
