/*
 * Sets up the grid of installments that can be released for billing, and sends the selected
 * installments or measurements to the release services. FormatInstallments builds the grid: it
 * adds lookup formats and extra columns first, then limits which columns are visible, editable,
 * read-only or removed, and finally adds link buttons, column sizing and a numeric editor. Each
 * release entry point reads the selection, stops if it is empty, asks the user to confirm, sets
 * the wait cursor and stores the server time in DurationAllowBill. It then awaits a service call
 * that reports progress as a percentage. ShowResultResponse runs after every awaited release: it
 * restores the cursor and shows either the joined error messages or a success message.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json;
using Obberel.DI;
using Obberel.DI.B1.PaymentMethods;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain;
using ContractOne.UI.Contracts;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ReleaseInstallmentTypeEnum = ContractOne.Domain.Billings.ReleaseInstallmentTypeEnum;


namespace ContractOne.UI.Billings
{
    public partial class BillingForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Builds the allow-installments grid in a fixed order: lookups and added columns come
        /// first, the visibility and edit rules come next, and link buttons, sizing and the
        /// DocTotal editor come last.
        /// </summary>
        private void FormatInstallments(DBContractOne db)
        {
            // Each format maps an installment id column to the description column of its lookup
            // table, so the grid shows readable text instead of raw ids.
            var formatInstallmentStatus = GridViewExtension.CreateFormatGridParam<InstallmentStatus>(db, Installment.FieldsName.InstallmentStatusId, Obberel.DI.TableAdapterDomain<ContractOne.DI.Contracts.Billings.InstallmentStatusEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<ContractOne.DI.Contracts.Billings.InstallmentStatusEnum>.FieldsName.Description);
            var formatBillingType = GridViewExtensionAdapter.CreateFormatGridParam<BillingType>(db, Installment.FieldsName.BillingTypeId, Obberel.DI.TableAdapterDomain<BillingTypeEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<BillingTypeEnum>.FieldsName.Description);
            var formatRecurrenceType = GridViewExtension.CreateFormatGridParam<RecurrenceType>(db, Installment.FieldsName.RecurrenceType, Obberel.DI.TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description);
            var formatLineSource = GridViewExtension.CreateFormatGridParam<LineSource>(db, Installment.FieldsName.SourceId, Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.Description);

            // The payment method column is added by hand before FormatGrid runs, so it exists when
            // the payment method lookup is applied to it.
            var columnPaymentMethod = new GridColumn() { FieldName = Installment.FieldsName.PaymentMethod, Caption = Installment.FieldsDescription.PaymentMethod };
            gridViewAllowInstallments.Columns.Add(columnPaymentMethod);
            // Payment methods are looked up in the company database from Program.GetCompanyDb
            // rather than in the db passed in.
            var formatPaymentMeth = GridViewExtension.CreateFormatGridParam<PaymentMethod>(Program.GetCompanyDb(), Installment.FieldsName.PaymentMethod, PaymentMethod.FieldsName.PayMethCod, PaymentMethod.FieldsName.Descript);
            gridViewAllowInstallments.FormatGrid<InstallmentToAllowViewModel>(db, formatInstallmentStatus, formatBillingType, formatRecurrenceType, formatLineSource, formatPaymentMeth);

            // Both salesperson columns are added, but only SlpName is in the visible list below,
            // so SlpCode is added without being listed as visible.
            var columnSlpCode = new GridColumn() { FieldName = Installment.FieldsName.SlpCode, Caption = Installment.FieldsDescription.SlpCode };
            gridViewAllowInstallments.Columns.Add(columnSlpCode);
            var columnSlpName = new GridColumn() { FieldName = Installment.FieldsName.SlpName, Caption = Installment.FieldsDescription.SlpName };
            gridViewAllowInstallments.Columns.Add(columnSlpName);

            // User-field columns are added before the visibility and edit rules are applied.
            SetUserFieldsInGridColumns(gridViewAllowInstallments);

            // Shows only the two-digit month and four-digit year of the competence date; the day
            // and time are dropped.
            GridViewFormatHelper.FormatDateColumn(gridViewAllowInstallments, "MM/yyyy", Installment.FieldsName.DateCompetence);

            var columnsVisible = new List<string> {
                Installment.FieldsName.ContractId,
                ContractOne.DI.Contracts.Contract.FieldsName.AlternateNumber,
                Installment.FieldsName.ItemCode,
                Installment.FieldsName.ItemName,
                Installment.FieldsName.CardCode,
                Installment.FieldsName.CardName,
                Installment.FieldsName.BillingTypeId,
                Installment.FieldsName.RecurrenceType,
                Installment.FieldsName.Sequence,
                Installment.FieldsName.DueDate,
                Installment.FieldsName.InstallmentStatusId,
                Installment.FieldsName.DocTotal,
                Installment.FieldsName.DateBilling,
                InstallmentToAllowViewModel.ModelFieldsName.RepresentativeCardName,
                InstallmentToAllowViewModel.ModelFieldsName.RepresentativeCardCode,
                Installment.FieldsName.SourceId,
                Installment.FieldsName.Currency,
                Installment.FieldsName.SlpName,
                Installment.FieldsName.PaymentMethod
            };
            // Only due date, billing date and total are listed as editable, so any change a user
            // makes goes into these three fields.
            var columnEditable = new List<string>
            {
                Installment.FieldsName.DueDate,
                Installment.FieldsName.DateBilling,
                Installment.FieldsName.DocTotal
            };
            // These three key columns also get link buttons below.
            var readOnlyColumns = new List<string>{
                Installment.FieldsName.ContractId, Installment.FieldsName.ItemCode, Installment.FieldsName.CardCode
            };
            // The raw representative code and name columns are removed; the view model's
            // RepresentativeCardName and RepresentativeCardCode, which are in the visible list,
            // are shown instead.
            var columnsRemove = new List<string>
            {
                Installment.FieldsName.RepresentativeCode,
                Installment.FieldsName.RepresentativeName
            };
            GridViewExtension.SetVisbleOnly(gridViewAllowInstallments, columnsVisible);
            GridViewExtension.SetEditableOnly(gridViewAllowInstallments, columnEditable);
            GridViewFormatHelper.FormatColumnsForReadOnly(gridViewAllowInstallments, readOnlyColumns);
            GridViewFormatHelper.RemoveColumns(gridViewAllowInstallments, columnsRemove);

            // Link buttons open the contract, the equipment item or the customer from the row's
            // ContractId, ItemCode and CardCode.
            _lnkButtonHelper.SetContract(gridViewAllowInstallments, Installment.FieldsName.ContractId);
            gridViewAllowInstallments.Columns[Installment.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.ctEquipments);
            gridViewAllowInstallments.Columns[Installment.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.ctCustomers);
            // Runs after every column has been added and formatted, so the widths are fitted to
            // the final layout.
            gridViewAllowInstallments.BestFitColumns();

            // Numeric mask with the "f" fixed-point format, also used for display, so DocTotal is
            // shown the same way it is edited.
            var repositoryItemTextEdit = new RepositoryItemTextEdit();
            repositoryItemTextEdit.Mask.UseMaskAsDisplayFormat = true;
            repositoryItemTextEdit.Mask.MaskType = MaskType.Numeric;
            repositoryItemTextEdit.Mask.EditMask = "f";
            gridViewAllowInstallments.Columns[Installment.FieldsName.DocTotal].ColumnEdit = repositoryItemTextEdit;
            gridViewAllowInstallments.CreateMenuExportLocalized();

        }

        /// <summary>
        /// Adds one editable, visible column for each entry in _userFields, keyed by the prefixed
        /// field name.
        /// </summary>
        private void SetUserFieldsInGridColumns(GridView gridView)
        {
            foreach (var user in _userFields)
            {
                var field = ContractOne.Domain.Prefix.UserFieldName(user.FieldName);

                // A column that already exists is left as it is, so running this twice, or after
                // AddUserFieldsInViewsContract, does not create duplicates.
                if (gridView.Columns[field] == null)
                {
                    gridView.Columns.AddVisible(field, user.FieldDescription).OptionsColumn.AllowEdit = true;
                    // A user field without a linked table gets a plain editor from its definition;
                    // one with a linked table gets an editor backed by that table.
                    if (string.IsNullOrEmpty(user.LinkedTable))
                        UserFieldsHelper.SetRepository(user, gridView.Columns[field]);
                    else
                        UserFieldsHelper.CreateFieldUserTable(user, gridView.Columns[field]);
                }
            }
        }

        /// <summary>
        /// Returns the grid view for the selected tab. Indexes 0, 2, 4, 5 and 6 each map to their
        /// own view; any other index, for example 1 or 3, falls back to gridViewAllowInstallments.
        /// </summary>
        private GridView GetGridView()
        {
            switch (tblBilling.SelectedTabPageIndex)
            {
                case 0:
                    return gridViewAllowInstallments;
                case 4:
                    return gridViewBill;
                case 6:
                    return gridViewBilled;
                case 2:
                    return viewAllowPartial;
                case 5:
                    return viewReprocessFat;
                default:
                    return gridViewAllowInstallments;
            }
        }

        /// <summary>
        /// Loads the user fields defined for the Contract document type and adds only the
        /// header-level ones to the allow-installments grid.
        /// </summary>
        private void AddUserFieldsInViewsContract()
        {
            var userFieldService = DBContractOne.CreateObject<UserFieldD>();
            var userFieldsList = userFieldService.GetUserFieldsByDocumentType(ApprovalPlaceEnum.Contract);
            List<UserFieldD> userFieldsHeader = userFieldsList.Where(c => c.IsUserFieldHeader()).ToList();

            UserFieldsHelper.AddUserFieldsInGrid(gridViewAllowInstallments, userFieldsHeader, false);
        }

        /// <summary>
        /// Adds a visible, read-only competence date column to any view, shown as month and year
        /// like the allow grid.
        /// </summary>
        private void AddCompetenceColumn(GridView view)
        {
            var columnDateCompetence = new GridColumn()
            {
                FieldName = Installment.FieldsName.DateCompetence,
                Caption = Installment.FieldsDescription.DateCompetence,
                Visible = true,
                OptionsColumn = { AllowEdit = false },
                DisplayFormat = { FormatType = FormatType.DateTime, FormatString = "MM/yyyy" }
            };
            view.Columns.Add(columnDateCompetence);
        }

        /// <summary>
        /// Adds the State1 column as visible and read-only.
        /// </summary>
        private void AddStateColumn(GridView view)
        {
            var columnState = new GridColumn()
            {
                FieldName = Installment.FieldsName.State1,
                Caption = Installment.FieldsDescription.State1,
                OptionsColumn = { AllowEdit = false },
                Visible = true
            };
            view.Columns.Add(columnState);
        }

        /// <summary>
        /// Adds a visible, read-only column with the given field name and caption to any view.
        /// </summary>
        private void AddGridColumn(GridView view, string fieldName, string caption)
        {
            var columnSlpCode = new GridColumn()
            {
                FieldName = fieldName,
                Caption = caption,
                Visible = true,
                OptionsColumn = { AllowEdit = false }
            };
            view.Columns.Add(columnSlpCode);
        }

        private void SetDefaultCursor()
        {
            Cursor.Current = Cursors.Default;
        }

        private void SetWaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// Releases the selected measurements. An empty selection throws before any prompt is
        /// shown, and if the user declines, nothing is changed and the cursor stays as it was.
        /// </summary>
        private async Task AllowBill(bool usePartnerFromMeasurement = false)
        {
            var linesToAllow = GetSelectedListAllowableToBilling();
            if (linesToAllow.Count == 0)
                throw new Exception(LanguageExtension.i18n("Selecione a parcela que deseja liberar"));

            if (!UserConfirm(LanguageExtension.i18n("Deseja liberar os itens selecionados para faturamento?")))
                return;

            SetWaitCursor();
            // The server time is taken right before the release starts, after the user has
            // confirmed.
            DurationAllowBill = DataBaseAdapter.GetServerDate();
            await AllowMeasurements(linesToAllow);
        }

        /// <summary>
        /// Releases the selected installment rows one by one: the rows are read as DataRowView from
        /// the active view and passed on with sourceGroup set to false.
        /// </summary>
        private async Task AllowBill()
        {
            var view = GetSelectedView();
            var origins = view.GetSelectedRows();
            var linesToAllow = view.GetSelectedList<DataRowView>();
            if (linesToAllow.Count == 0)
                throw new Exception(LanguageExtension.i18n("Selecione a parcela que deseja liberar"));

            if (!UserConfirm(LanguageExtension.i18n("Deseja liberar os itens selecionados para faturamento?")))
                return;

            SetWaitCursor();
            DurationAllowBill = DataBaseAdapter.GetServerDate();
            await AllowInstallmentsGroupOrSimple(linesToAllow, false);
        }

        /// <summary>
        /// Same flow as the simple release, but with its own confirmation text and sourceGroup set
        /// to true, so the service releases the rows as grouped billing.
        /// </summary>
        private async Task AllowBillGroup()
        {
            var view = GetSelectedView();
            var origins = view.GetSelectedRows();
            var linesToAllow = view.GetSelectedList<DataRowView>();
            if (linesToAllow.Count == 0)
                throw new Exception(LanguageExtension.i18n("Selecione a parcela que deseja liberar"));

            if (!UserConfirm(LanguageExtension.i18n("Deseja liberar os itens selecionados para faturamento agrupado?")))
                return;

            SetWaitCursor();
            DurationAllowBill = DataBaseAdapter.GetServerDate();
            await AllowInstallmentsGroupOrSimple(linesToAllow, true);
        }

        /// <summary>
        /// Releases billing without awaiting, through a new ServiceBilling whose events are wired
        /// to this form first, so its progress notices reach the form.
        /// </summary>
        public void AllowBillingGroupOrSimple(IEnumerable<IAllowableToBilling> listToAllowBilling, bool sourceGroup, bool usePartnerFromMeasurement)
        {
            var serviceBilling = new ServiceBilling();
            SignEventsFromServiceBilling(serviceBilling);

            var listInstallmentToGroup = new List<IAllowableToBilling>();
            var listInstallmentOutGroup = new List<IAllowableToBilling>();

            // The setting has to be loaded before FillInstallmentsToBilling, which splits the
            // input into a grouped list and an ungrouped list according to sourceGroup.
            serviceBilling.Setting = Setting.GetSetting();
            serviceBilling.SetOnStartProcessDoc("Aguarde", false);
            serviceBilling.FillInstallmentsToBilling(listToAllowBilling, listInstallmentToGroup, listInstallmentOutGroup, sourceGroup);

            serviceBilling.SetOnEndProcessDoc("", true);

            // Clears the error counter, releases the ungrouped items one at a time, then releases
            // the grouped items, passing usePartnerFromMeasurement on.
            serviceBilling.RestartCountErrorTottal();
            serviceBilling.AllowBilling(listInstallmentOutGroup);
            serviceBilling.AllowBillingGroup(listInstallmentToGroup, usePartnerFromMeasurement);

            // The success message is shown whenever both release calls return without throwing.
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        /// <summary>
        /// Turns each measurement into a DocumentToAllowDto carrying its id, contract, due date and
        /// customer, and sends them all in one service call.
        /// </summary>
        private async Task AllowMeasurements(IEnumerable<IAllowableToBilling> listToAllowBilling)
        {
            OnStartProcessDoc(new ProcessDocumentsArgs(0, LanguageExtension.i18n("Liberação de Medições"), true, ""));
            // The sequence is turned into an array once, or an existing array is reused, so it is
            // not enumerated more than once.
            var allowableToBillings = listToAllowBilling as IAllowableToBilling[] ?? listToAllowBilling.ToArray();

            var documentsToAllow = new List<DocumentToAllowDto>();
            documentsToAllow.AddRange(allowableToBillings.Select(c => new DocumentToAllowDto()
            {
                DocumentToAllowId = c.Id,
                ContractId = c.ContractId,
                DueDate = c.DueDate,
                CardCode = c.CardCode
            }));

            // The callback forwards each percentage the service reports to the form's progress
            // display; the progress display is closed only after the await finishes.
            var response = await _releaseMeasurementService.AllowBill(
                    (int percent) => { OnProcessDoc(new ProcessDocumentsArgs(percent, "", true, "")); },
                    documentsToAllow, new BillingCalculationProcess()
                 );
            OnEndProcessDoc();
            ShowResultResponse(response);
        }

        /// <summary>
        /// Builds the DTOs straight from the grid rows. Id, ContractId, DueDate and CardCode must
        /// hold values, because a direct cast of DBNull throws.
        /// </summary>
        private async Task AllowInstallmentsGroupOrSimple(List<DataRowView> listToAllowBilling, bool sourceGroup)
        {
            OnStartProcessDoc(new ProcessDocumentsArgs(0, LanguageExtension.i18n("Liberação de parcelas"), true, ""));
            var documentsToAllow = new List<DocumentToAllowDto>();
            documentsToAllow.AddRange(listToAllowBilling.Select(c => new DocumentToAllowDto()
            {
                DocumentToAllowId = (int)c[Installment.FieldsName.Id],
                ContractId = (int)c[Installment.FieldsName.ContractId],
                DueDate = (DateTime)c[Installment.FieldsName.DueDate],
                CardCode = (string)c[Installment.FieldsName.CardCode],
                ReleaseInstallmentTypeEnum = c[InstallmentToAllowViewModel.ModelFieldsName.U_ReleaseInstallment] != DBNull.Value ?
                ConvertReleaseInstallmentTypeEnum((int)c[InstallmentToAllowViewModel.ModelFieldsName.U_ReleaseInstallment]) :
                ReleaseInstallmentTypeEnum.None,
            }));

            // sourceGroup is passed to the service unchanged, so this one method serves both the
            // simple and the grouped release.
            var result = await _releaseInstallmentService.AllowBilling((int percent) =>
            {
                OnProcessDoc(new ProcessDocumentsArgs(percent, "", true, ""));
            }, documentsToAllow, sourceGroup);
            OnEndProcessDoc();
            ShowResultResponse(result);

        }

        /// <summary>
        /// Only the two known stored values map to a release mode; any other integer becomes None
        /// instead of being cast blindly to the enum.
        /// </summary>
        private ReleaseInstallmentTypeEnum ConvertReleaseInstallmentTypeEnum(int releaseInstallmentTypeEnum)
        {
            if (releaseInstallmentTypeEnum == (int)ReleaseInstallmentTypeEnum.Simple)
                return ReleaseInstallmentTypeEnum.Simple;

            if (releaseInstallmentTypeEnum == (int)ReleaseInstallmentTypeEnum.Grouped)
                return ReleaseInstallmentTypeEnum.Grouped;

            return ReleaseInstallmentTypeEnum.None;

        }

        /// <summary>
        /// Restores the normal cursor first, so it is reset whether the release succeeded or
        /// failed.
        /// </summary>
        private void ShowResultResponse(ContractOneResultResponse response)
        {
            SetDefaultCursor();
            if (response.HasError())
            {
                // Keeps only entries whose type string equals the Error name and uses each one's
                // description, or its title when the description is null. For example, two errors,
                // one with a description and one with only a title, give a two-line message.
                IEnumerable<string> messages = response.result
                    .Where(r => r.type == MessageType.Error.ToString())
                    .Select(r => r.description ?? r.title);

                ShowMessageError(new Exception(string.Join(Environment.NewLine, messages)), false);
            }
            else
            {
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            }
        }

    }
}
