/*
 * Sets up and drives the down-payment, measurement and measurement-document grids of the contract
 * approval form. It also handles approving, rejecting and opening down payments, and viewing or
 * saving measurement attachments. The Format methods define each grid's columns, lookups and
 * linked buttons and subscribe focus handlers, so they must run before the grids receive data.
 * When a measurement or document row gains focus, its approval flow is reloaded into a companion
 * sequence grid. After an approval or rejection, FillDowPays re-reads the down payments so the
 * grid reflects the new status.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.DefaultReasons;
using ContractOne.DI.Settings.TypesOfDocuments;
using ContractOne.Infra;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.DI;
using Obberel.DI.B1.Helpers;
using Obberel.DI.B1.Users;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Resources;
using System.Transactions;
using System.Windows.Forms;
using Form = Obberel.UI.Form;
using ContractOne.UI.Approvations;
using ContractOne.UI.Extensions;

namespace ContractOne.UI.Contracts
{
    public partial class ContractApprovalForm : Form, ExtentionsUI.IFormLanguage
    {
        /// <summary>
        /// Builds the down-payment grid's columns. The fields are the ContractDownPayment columns
        /// plus the extra query fields. Status ids and company ids are mapped to their
        /// descriptions, and group codes and the five dimension codes are formatted as lookups.
        /// </summary>
        private void FormatDownPaymentGrid(DBContractOne dbContractOne)
        {
            // BeginUpdate is paired with EndUpdate in finally, so the grid resumes repainting even
            // if a formatting step throws.
            try
            {
                this.gridViewDownPayment.BeginUpdate();
                var createFormatGridParam = GridViewExtensionAdapter.CreateFormatGridParam<ContractStatus>(dbContractOne, ContractDownPayment.FieldsName.StatusId, TableAdapterDomain<ContractStatusEnum>.FieldsName.ID, TableAdapterDomain<ContractStatusEnum>.FieldsName.Description);
                var createFormatGridParam2 = Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<CompanySource>(dbContractOne, Contract.FieldsName.CompanyId, CompanySource.FieldsName.Id, new string[]
                {
                    CompanySource.FieldsName.CompanyName,
                });
                var addInsertColumn = DBContractOne.CreateObject<ContractDownPayment>();
                var createFormatGridParam3 = GridViewFormatHelper.GetGroups(ContractDownPayment.FieldsName.GroupCode);
                var fields = addInsertColumn.Collumns;
                fields.AddRange(ContractDownPaymentQueryService.GetDownPayFields());
                this.gridViewDownPayment.FormatGrid(fields, createFormatGridParam, createFormatGridParam3, createFormatGridParam2, _centerConstHelper.ocrCode, _centerConstHelper.ocrCode2, _centerConstHelper.ocrCode3, _centerConstHelper.ocrCode4, _centerConstHelper.ocrCode5);
                // Linked buttons open the contract from ContractId, the business partner from
                // CardCode and, through ShowDownPaymDocument, the document behind DocEntry.
                new LinkedButtonHelper().SetContract(this.gridViewDownPayment, ContractDownPayment.FieldsName.ContractId);
                gridViewDownPayment.Columns[Contract.FieldsName.CardCode]
                    .SetLinkedButton(Obberel.UI.BoLinkedObject.lf_BusinessPartner);
                gridViewDownPayment.Columns[ContractDownPayment.FieldsName.DocEntry].SetLinkedButton
                (ShowDownPaymDocument, false);
                var companyDb = Program.GetCompanyDb();
                // Administration settings come from the current company database and are passed to
                // the DocTotal column formatter.
                AdministrationSbo administrationSbo = this._administrationSboService.GetAdministrationSbo(companyDb);
                GridViewFormatHelper.FormatDownPaymentDocTotalColumn(gridViewDownPayment, administrationSbo);
                this._centerConstHelper.ChageLabelsDimensionsCode(this.gridViewDownPayment);

                GridViewFormatHelper.FormatDownPayColors(this.gridViewDownPayment);
                this.gridViewDownPayment.CreateMenuExportLocalized();
                this.gridViewDownPayment.CreateMenuExportLocalized();
            }
            finally
            {
                this.gridViewDownPayment.EndUpdate();
            }
        }
        /// <summary>
        /// Runs when the DocEntry linked button is pressed. The grid is found through the editor's
        /// parent DataGrid because the handler is static and has no form reference.
        /// </summary>
        private static void ShowDownPaymDocument(object sender, ButtonPressedEventArgs e)
        {
            Obberel.UI.Application application = Obberel.UI.Application.GetInstance();
            ButtonEdit buttonEdit = sender as ButtonEdit;
            GridView gridView = ((buttonEdit.Parent as Obberel.UI.DataGrid).MainView as GridView);
            try
            {
                // The down payment is reloaded by the Id in the focused row rather than trusted
                // from the grid, so the approval check uses stored data.
                DataRow currentRow = gridView.GetFocusedDataRow();
                var downPay = DBContractOne.GetByKey<ContractDownPayment>(currentRow[ContractDownPayment.FieldsName.Id].To<int>())
                   ?? throw new Exception("Documento não encontrado".i18n());

                // When CheckApproval is true, DocEntry is opened as a draft; otherwise it is
                // opened as an AP down payment. For example, a down payment awaiting approval with
                // DocEntry 57 opens draft 57.
                if (downPay.CheckApproval())
                {
                    application.PeformLinkedButton(sender, new Obberel.UI.LinkedButtonEventArgs
                    {
                        LinkedObjectType = Obberel.UI.BoLinkedObject.lf_Drafts,
                        Values = new List<object>
                        {
                            downPay.DocEntry,
                        },
                    });
                }
                else
                {
                    application.PeformLinkedButton(sender, new Obberel.UI.LinkedButtonEventArgs
                    {
                        LinkedObjectType = Obberel.UI.BoLinkedObject.lf_APDownPayments,
                        Values = new List<object>
                        {
                            downPay.DocEntry,
                        },
                    });
                }
            }
            catch (Exception exception)
            {
                // Failures, including a missing down payment, are shown on the status bar instead
                // of in a dialog.
                application.SetTextOnStatusBar(exception.Message);
            }
        }
        /// <summary>
        /// Approves the focused down payment on behalf of the user that
        /// GetInfoToDownPaymentApproval returns for the current approval step, then reloads the
        /// grid.
        /// </summary>
        private void buttonDownPmtAproval_Click(object sender, EventArgs e)
        {
            try
            {
                // The row handle is captured before the reload so that focus can be put back on
                // the same position afterwards.
                var selectedRowHandle= this.gridViewDownPayment.FocusedRowHandle;
                DataRow currentRow = this.gridViewDownPayment.GetFocusedDataRow()
                    ?? throw new Exception("Por favor, selecione um adiantamento".i18n());

                DialogResult dialogResult = this.MessageBox("Deseja aprovar o adiantamento selecionado?".i18n(),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Any answer other than Yes leaves the data unchanged. The finally block still
                // resets the cursor.
                if (dialogResult != DialogResult.Yes) return;
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                ContractDownPayment downPur = DBContractOne.GetByKey<ContractDownPayment>(currentRow[ContractDownPayment.FieldsName.Id].To<int>())!;
                // The pair holds the pending approval sequence as Key and the username to act as
                // as Value. That user is then resolved in the company database.
                var approvalInfoToUser = this.GetInfoToDownPaymentApproval(downPur.Id);
                ContractDownPaymentApprovalSequence approvalSequence = approvalInfoToUser.Key!;
                string username = approvalInfoToUser.Value;
                User user = B1Helper.GetUser(username, Program.GetCompanyDb())!;
                // When no sequence is returned, an empty ContractDownPaymentApprovalSequence is
                // passed in its place.
                downPur.Approve(user, approvalSequence ?? new ContractDownPaymentApprovalSequence());
                // Reloading with false and an empty string refreshes the list after the status
                // change.
                this.FillDowPays(false, string.Empty);
                base.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                this.SetFocusedRowHandle(this.gridViewDownPayment, selectedRowHandle);
            }
            catch (Exception exception)
            {
                this.ShowMessageError(exception, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Rejects the current approval sequence of the focused down payment. The comment typed in
        /// the dialog is stored as the reason.
        /// </summary>
        private void buttonDownPmtDisaproval_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow currentRow = this.gridViewDownPayment.GetFocusedDataRow()
                    ?? throw new Exception("Por favor, selecione um adiantamento".i18n());

                // The DownPayForceDisapprovalReason setting is passed to the dialog together with
                // 0 and DefaultReasonPlaceEnum.None.
                var questionCommentForm = new QuestionCommentForm(
                    "Deseja reprovar a sequência do adiantamento selecionado?".i18n(),
                    Setting.GetSetting().DownPayForceDisapprovalReason,
                    0, DefaultReasonPlaceEnum.None);
                if (questionCommentForm.ShowDialog(this) != DialogResult.Yes) return;
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                ContractDownPayment downPay = DBContractOne.GetByKey<ContractDownPayment>(currentRow[ContractDownPayment.FieldsName.Id].To<int>())!;
                var approvalInfoToUser = this.GetInfoToDownPaymentApproval(downPay.Id);
                ContractDownPaymentApprovalSequence approvalSequence = approvalInfoToUser.Key!;
                string username = approvalInfoToUser.Value;
                User user = B1Helper.GetUser(username, Program.GetCompanyDb())!;
                // Here the sequence is passed as returned, possibly null; approval substitutes an
                // empty sequence in that case.
                downPay.Disapprove(user, questionCommentForm.Comment, approvalSequence);
                this.FillDowPays(false, string.Empty);
                base.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
            catch (Exception exception)
            {
                this.ShowMessageError(exception, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Formats the measurement, measurement line and measurement sequence grids. It then
        /// appends the approval columns and ties focus changes to the flow reload.
        /// </summary>
        private void FormatMeasurement(DBContractOne db, GridViewExtensionsHelper extensions)
        {
            GridViewFormatHelper.FormatMeasurement(this.gridViewMsr, db, _centerConstHelper, extensions);
            FormatMeasurementLine(db);
            GridViewFormatHelper.FormatApprovalFlowStatus(this.gridViewMsrSeq, db);
            this._centerConstHelper.ChangeVisibilityDimensionsCode(this.gridViewMsr);
            // PendingSeq is an unbound boolean column, so its values are not read from the bound
            // table by field name.
            this.gridViewMsr.Columns.Add(new GridColumn()
            {
                FieldName = "PendingSeq",
                Caption = "Pendente terceiro".i18n(),
                UnboundType = DevExpress.Data.UnboundColumnType.Boolean
            });
            this.gridViewMsr.Columns.AddVisible(ApprovalFlow.FieldsName.Reason, ApprovalFlow.FieldsDescription.Reason);
            // The approval flow's Id is aliased with a Flow prefix so it does not clash with the
            // measurement's own Id column.
            this.gridViewMsr.Columns.AddVisible($"Flow{ApprovalFlow.FieldsName.Id}", $"Flow{ApprovalFlow.FieldsDescription.Id}");
            this.gridViewMsr.Columns[$"Flow{ApprovalFlow.FieldsName.Id}"].Caption = "Fluxo Aprovação".i18n();
            // Every focus change reloads the approval flow and lines for the new measurement and
            // refreshes the contract information panel at its current visibility.
            this.gridViewMsr.FocusedRowChanged += (sender, e) => {
                this.FillMsrApprovalFlow();
                SetContractInf(this.panelContractInfo.Visible);
            };
        }

        /// <summary>
        /// Wires the approve and reject buttons and the file menu for measurement documents,
        /// formats both document grids and reloads the flow whenever the focused document changes.
        /// </summary>
        private void FormatMeasurementDocumentAttach(DBContractOne db)
        {
            this.buttonMsrDocApproval.Click += this.buttonMsrDocApproval_Click;
            this.buttonMsrDocDisaproval.Click += this.buttonMsrDocDisaproval_Click;
            this.CrateMenuDocuments();
            this.FormatGridMsrDoc(db);
            GridViewFormatHelper.FormatApprovalFlowStatus(this.gridViewMsrDocSeq, db);
            this.gridViewMsrDoc.FocusedRowChanged += (sender, e) => {
                this.FillMsrDocApprovalFlow();
            };
        }

        /// <summary>
        /// The menu is attached as the button's context menu and is also shown at the cursor on a
        /// normal click, so both clicks offer view and save.
        /// </summary>
        private void CrateMenuDocuments()
        {
            var cxmenu = new ContextMenuStrip();
            cxmenu.Items.Add("Visualizar arquivo".i18n(), null, menuViewFile_click);
            cxmenu.Items.Add("Salvar arquivo".i18n(), null, menuSaveFile_click);
            this.buttonDoc.ContextMenuStrip = cxmenu;
            this.buttonDoc.Click += (object sender, EventArgs args) => this.buttonDoc.ContextMenuStrip.Show(Cursor.Position);
        }

        /// <summary>
        /// Writes the attachment to a temporary file and opens it with the default application.
        /// </summary>
        private void menuViewFile_click(object? sender, EventArgs e)
        {
            var measurementDocumentAttach = this.GetSelectedAttach();
            if (measurementDocumentAttach is null)
                throw new Exception("Selecione um documento".i18n());
            var archive = DBContractOne.GetByKey<Archive>(measurementDocumentAttach.ArchiveId);
            if (archive is null)
                throw new Exception("Arquivo não encontrado".i18n());
            // GetTempFileName creates an empty file on disk. The extension is then swapped for the
            // archive's file type, for example tmp1A.tmp becomes tmp1A.pdf, and the empty original
            // is deleted so no stray file remains.
            string fileName = Path.GetTempFileName();
            string newFileName = Path.ChangeExtension(fileName, archive.FileType);
            File.Delete(fileName);
            File.WriteAllBytes(newFileName, archive.File.ToArray());
            DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(newFileName);
        }
        /// <summary>
        /// Also returns null when no attachment exists for the focused row's Id.
        /// </summary>
        private MeasurementDocumentAttach? GetSelectedAttach()
        {
            // The grid is assumed to be bound to a DataTable; with no focused row null is
            // returned so the caller can report that no document is selected.
            var drv = this.gridViewMsrDoc.GetFocusedRow() as DataRowView;
            if (drv is null) return null;
            int attachId = drv.Row.Field<int>(MeasurementDocumentAttach.FieldsName.Id);
            var measurementDocumentAttach = DBContractOne.GetByKey<MeasurementDocumentAttach>(attachId);
            return measurementDocumentAttach;
        }

        /// <summary>
        /// Saves the focused attachment's bytes to a path the user chooses.
        /// </summary>
        private void menuSaveFile_click(object? sender, EventArgs e)
        {
            var measurementDocumentAttach = this.GetSelectedAttach();
            if (measurementDocumentAttach is null)
                throw new Exception("Selecione um documento".i18n());
            var archive = DBContractOne.GetByKey<Archive>(measurementDocumentAttach.ArchiveId);
            if (archive is null)
                throw new Exception("Arquivo não encontrado".i18n());
            // The filter is the localized label followed by the extension. With ExtensionFile
            // ".pdf" it reads Anexo|*.pdf, and the same value is the dialog's default extension.
            string filter = $"{"Anexo|*".i18n()}{measurementDocumentAttach.ExtensionFile}";

            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Filter = filter,
                DefaultExt = measurementDocumentAttach.ExtensionFile,
            };
            // Cancelling the dialog writes nothing and shows no message.
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK) return;
            File.WriteAllBytes(saveFileDialog.FileName, archive.File.ToArray());
            this.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
        }

        /// <summary>
        /// Builds the measurement-document grid from the field list of the attachment query. The
        /// arguments 0 and ApprovalFlowStatusEnum.None are used only to obtain that field list.
        /// </summary>
        private void FormatGridMsrDoc(DBContractOne db)
        {
            try
            {
                this.gridViewMsrDoc.BeginUpdate();
                TableQuery table = MeasurementDocumentAttachService.GetTableQuery(0, ApprovalFlowStatusEnum.None,
                    Connection.Instance.ConnectionParameter.UserName, _classificationService);
                var createFormatGridParam = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementDocumentAttachApprovalStatus>(db, MeasurementDocumentAttach.FieldsName.ApprovalStatus, TableAdapterDomain<MeasurementDocumentAttachApprovalStatusEnum>.FieldsName.ID, TableAdapterDomain<MeasurementDocumentAttachApprovalStatusEnum>.FieldsName.Description);
                var createFormatGridParam2 = Obberel.UI.Helpers.Extentions.GridViewExtension.CreateFormatGridParam<TypeDocument>(db, MeasurementDocument.FieldsName.TypeDocumentId, TypeDocument.FieldsName.Id, new string[]
                {
                    TypeDocument.FieldsName.Description,
                });
                var fields = table.Fields;
                // The Flow Id field is removed before FormatGrid and added back below as a visible
                // column with its own caption, which places it after the formatted fields.
                fields.Remove(fields.FirstOrDefault(c => c.Alias == $"Flow{ApprovalFlow.FieldsName.Id}"));
                this.gridViewMsrDoc.FormatGrid(fields, createFormatGridParam, createFormatGridParam2);
                this.gridViewMsrDoc.Columns.Add(new GridColumn()
                {
                    FieldName = "PendingSeq",
                    Caption = "Pendente terceiro".i18n(),
                    UnboundType = DevExpress.Data.UnboundColumnType.Boolean
                });
                this.gridViewMsrDoc.Columns.AddVisible($"Flow{ApprovalFlow.FieldsName.Id}", $"Flow{ApprovalFlow.FieldsDescription.Id}");
                this.gridViewMsrDoc.Columns[$"Flow{ApprovalFlow.FieldsName.Id}"].Caption = "Fluxo Aprovação".i18n();
                // One helper links the contract and measurement ids, and CardCode opens the
                // business partner.
                var linkedButton = new LinkedButtonHelper();
                linkedButton.SetContract(this.gridViewMsrDoc, Measurement.FieldsName.ContractId);
                linkedButton.SetMeasurement(this.gridViewMsrDoc, MeasurementDocument.FieldsName.MeasurementId);
                gridViewMsrDoc.Columns[Measurement.FieldsName.CardCode]
                    .SetLinkedButton(Obberel.UI.BoLinkedObject.lf_BusinessPartner);
                // Enables checkbox multi-selection on the grid.
                this.gridViewMsrDoc.MultiSelecaoComCheckoBox();
                this.gridViewMsrDoc.CreateMenuExportLocalized();
            }
            finally
            {
                this.gridViewMsrDoc.EndUpdate();
            }
            
        }
        /// <summary>
        /// Formats the line grid and makes ItemCode open the item record.
        /// </summary>
        private void FormatMeasurementLine(DBContractOne db)
        {
            GridViewFormatHelper.FormatMeasurementLine(this.gridViewMsrLine, db, _centerConstHelper);
            gridViewMsrLine.Columns[MeasurementLine.FieldsName.ItemCode]
                .SetLinkedButton(Obberel.UI.BoLinkedObject.lf_Item);
        }
        /// <summary>
        /// Loads measurements for the status last searched on the measurement tab and updates the
        /// status caption using the female wording.
        /// </summary>
        internal void FillMsr(bool showMsgForRegistryNotFound = false)
        {
            FiltersContractApproval filters = GetFilters();
            filters.StatusId = GetLastStatusSearch(TabApprovals.Measurement);
            this.ChangeActiveStatus((MeasurementStatusEnum)filters.StatusId, StatusHelper.MessageGender.Female);
            var approvalStatus = ApprovalFlowStatusEnum.None;
            // The Pending approval filter is applied only when the status is PendingApproved and
            // pendingForUser is set. It is passed with the current user name; otherwise None
            // applies no approval-status filter.
            if (filters.StatusId == (int)MeasurementStatusEnum.PendingApproved && this.pendingForUser)
                approvalStatus = ApprovalFlowStatusEnum.Pending;
            var dataTabaleMsr = MeasurementQueryService.GetByFilter(filters, Program.GetUserName(), approvalStatus, this._dimensionService);
            // The flag decides whether FillDataSource reports that no records were found.
            this.FillDataSource(this.gridViewMsr, dataTabaleMsr, showMsgForRegistryNotFound);
        }
        /// <summary>
        /// Two overloads let the measurement and contract tabs share the same status label, with
        /// wording chosen by gender.
        /// </summary>
        private void ChangeActiveStatus(MeasurementStatusEnum measurementStatusEnum, StatusHelper.MessageGender messageGender = StatusHelper.MessageGender.Male)
        {
            this.staticTextActiveStatus.Text = StatusHelper.StatusFilterDescription.GetDescriptionByStatus(measurementStatusEnum, messageGender);
        }
        private void ChangeActiveStatus(ContractStatusEnum contractStatusEnum, StatusHelper.MessageGender messageGender = StatusHelper.MessageGender.Male)
        {
            this.staticTextActiveStatus.Text = StatusHelper.StatusFilterDescription.GetDescriptionByStatus(contractStatusEnum, messageGender);
        }
        /// <summary>
        /// Loads the focused measurement's lines and approval records. Both grids are cleared first
        /// so that, with no focused row, they stay empty.
        /// </summary>
        private void FillMsrLines()
        {
            DataRow selectedMsr = this.gridViewMsr.GetFocusedDataRow();
            this.dataGridMsrSeq.DataSource = null;
            this.dataGridMsrLine.DataSource = null;
            if (selectedMsr == null) return;
            var msrId = selectedMsr[Measurement.FieldsName.Id].To<int>();
            this.dataGridMsrLine.DataSource = null;
            var msrLines = DBContractOne.GetAll<MeasurementLine>(
                new KeyValuePair<string, object?>(MeasurementLine.FieldsName.MeasurementId, msrId));
            // Lines with a MeasurementTotal of zero are left out. For example, of lines totalling
            // 100, 0 and 40, only the first and last are shown.
            this.dataGridMsrLine.DataSource = msrLines.Where(line => line.MeasurementTotal != 0).ToList();
            var msrAprs = DBContractOne.GetAll<MeasurementApproval>(
                new KeyValuePair<string, object?>(MeasurementApproval.FieldsName.MeasurementId, msrId));
            // Approvals are shown in SeqId order so the sequence reads in approval order.
            if (!msrAprs.IsEmpty()) msrAprs = msrAprs.OrderBy(c => c.SeqId).ToList();
            this.dataGridMsrSeq.DataSource = msrAprs;
        }
        /// <summary>
        /// Reloads the approval flow and lines for the focused measurement. Clearing both grids
        /// first ensures no data from the previous row remains.
        /// </summary>
        private void FillMsrApprovalFlow()
        {
            this.dataGridMsrSeq.DataSource = null;
            this.dataGridMsrLine.DataSource = null;
            // A missing focused row or a null Id cell becomes 0, and zero stops the reload with
            // the grids empty.
            var measurementId = this.gridViewMsr.GetFocusedRowCellValue(Measurement.FieldsName.Id)?.To<int>() ?? 0;
            if (measurementId.IsNullOrZero()) return;
            // The flow is read for the measurement place only, with 0 passed as the second
            // argument.
            var dtApporvalFlow = DBContractOne.CreateObject<ApprovalFlow>().GetDataTableBy(measurementId, 0, ApprovalPlaceEnum.Measurement);
            this.FillDataSource(this.gridViewMsrSeq, dtApporvalFlow, false);
            this.dataGridMsrSeq.DataSource = dtApporvalFlow;
            this.FillMeasurementLines(measurementId);
        }

        /// <summary>
        /// Does the same for the focused measurement document, reading flows recorded for the
        /// MeasurementDocuments place.
        /// </summary>
        private void FillMsrDocApprovalFlow()
        {
            this.dataGridMsrDocSeq.DataSource = null;
            var measurementDocumentAttachId = this.gridViewMsrDoc.GetFocusedRowCellValue(MeasurementDocumentAttach.FieldsName.Id)?.To<int>() ?? 0;
            if (measurementDocumentAttachId.IsNullOrZero()) return;
            var dtApporvalFlow = DBContractOne.CreateObject<ApprovalFlow>().GetDataTableBy(measurementDocumentAttachId, 0, ApprovalPlaceEnum.MeasurementDocuments);
            this.FillDataSource(this.gridViewMsrDocSeq, dtApporvalFlow, false);
            this.dataGridMsrDocSeq.DataSource = dtApporvalFlow;
            // Columns are resized to their content after the new flow is bound.
            this.gridViewMsrDocSeq.BestFitColumns();
        }

    }
}
