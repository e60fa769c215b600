/*
 * Handles the spreadsheet import wizard's sheet listing, grid formatting, history display, page
 * navigation and progress feedback. Each list button validates its file box and sheet combo, then
 * reads the chosen sheet into a grid, with the cursor reset in a finally block. Sales information,
 * enterprises and products are read through _sheetService, in reimport or normal mode depending on
 * chkReimport, and the loaded table is kept in a field for the later import. After processing, the
 * history list decides whether the wizard shows the history page or the completion page. Service
 * events drive a wait form that shows progress while documents are processed.
 */
using System.Windows.Forms;
using DataGrid = Obberel.UI.DataGrid;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Exceptions;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Importations;
using ContractOne.DI.Importations.ImportatinSheet;
using ContractOne.UI.Contracts;
using ContractOne.UI.Contracts.Additivies;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.DataAccess.UI.Native;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraWizard;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System.ComponentModel;
using System.Data;

namespace ContractOne.UI.Importation.ImpotationSpreadSheet
{
    public partial class DocumentSheetWizard : Obberel.UI.Form, IFormLanguage
    {
        private void btnLineList_Click(object sender, EventArgs e)
        {
            ListLines();
        }

        /// <summary>
        /// Validation runs before the grid is filled, so a missing file or sheet throws before any
        /// read happens. The error is shown in a message box, and the finally block restores the
        /// default cursor even when validation or reading fails.
        /// </summary>
        private void ListLines()
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                ValidFields(txtFileLine, cboSheetLine);

                FillGridSheetLine();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void btnGrouperItem_Click(object sender, EventArgs e)
        {
            ListGrouperItem();
        }

        /// <summary>
        /// Follows the same validate, fill and restore-cursor sequence as ListLines, using the
        /// grouped-item file box and sheet combo.
        /// </summary>
        private void ListGrouperItem()
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                ValidFields(txtFileGrupedIten, cboSheetGrouperItem);

                FillGridSheetGrouperItem();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void btnEquipment_Click(object sender, EventArgs e)
        {
            ListEquipment();
        }

        /// <summary>
        /// Follows the same validate, fill and restore-cursor sequence as ListLines, using the
        /// equipment file box and sheet combo.
        /// </summary>
        private void ListEquipment()
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                ValidFields(txtFileEquipment, cboSheetEquipment);

                FillGridSheetEquipment();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Despite its name, this turns editing off for every column, so the loaded sheet can be
        /// viewed in the grid but not changed there.
        /// </summary>
        private void SetAllowEdit(GridView view)
        {
            foreach (GridColumn item in view.Columns)
                item.OptionsColumn.AllowEdit = false;
        }

        /// <summary>
        /// The chained assignment sets ReadOnly to true and then gives AllowEdit that same value,
        /// so each named column ends up with AllowEdit = true and ReadOnly = true. The column can
        /// then receive clicks, such as linked buttons, while its value stays unchanged. Every name
        /// in the list must match a column in the view.
        /// </summary>
        private void SetReadOnly(GridView view, List<string> columnNames)
        {
            foreach (var item in columnNames)
                view.Columns[item].OptionsColumn.AllowEdit = view.Columns[item].OptionsColumn.ReadOnly = true;
        }

        /// <summary>
        /// The file is checked before the sheet, so when both are empty only the missing-file
        /// message is raised. A combo whose selected item converts to an empty string counts as
        /// having no sheet. Callers catch the exception and show it, which stops the read.
        /// </summary>
        private void ValidFields(EditTextButton editText, Obberel.UI.ComboBox combo)
        {
            if (Verify.IsNullOrEmpty(editText.Text))
                throw new Exception(LanguageExtension.i18n("Informe o arquivo"));

            if (Verify.IsNull(combo.SelectedItem) || Verify.IsNullOrEmpty(combo.SelectedItem.To<string>()))
                throw new Exception(LanguageExtension.i18n("Informe a planilha"));
        }

        /// <summary>
        /// Each of these checks compares the wizard's currently selected page with one designer
        /// page. The page argument is used only to reach its owning wizard.
        /// </summary>
        public bool IsPageHeader(BaseWizardPage page) => page.Owner.SelectedPage == wizardPageHeader;
        public bool IsPageLine(BaseWizardPage page) => page.Owner.SelectedPage == wizardPageLine;
        public bool IsPageCompletion(BaseWizardPage page) => page.Owner.SelectedPage == completionWizardPage1;
        public bool IsPageHist(BaseWizardPage page) => page.Owner.SelectedPage == wizardPageHist;
        public bool IsPageProcess(BaseWizardPage page) => page.Owner.SelectedPage == wizardPageProcess;

        /// <summary>
        /// Either customer option maps to Customer. Every other state maps to Supplier, including
        /// the case where neither customer option is checked.
        /// </summary>
        ContractTypeEnum GetContractType()
        {
            return (optBtnCustomer.Checked || optBtnCustomerEquipment.Checked) ? ContractTypeEnum.Customer : ContractTypeEnum.Supplier;
        }

        /// <summary>
        /// Formats the history grid from the SheetDataHist metadata, gives the comment column a
        /// memo editor, hides the DocRefType column and adds the localized export menu.
        /// </summary>
        private void FormatDataHist(DBContractOne db)
        {
            viewHist.FormatGrid<SheetDataHist>(db);
            FormatColumnMessage(viewHist);
            viewHist.SetVisible(new List<string> { SheetDataHist.FieldsName.DocRefType }, false);
            viewHist.CreateMenuExportLocalized();
        }

        /// <summary>
        /// The comment column gets a memo editor with AllowEdit on and ReadOnly on. Long messages
        /// can then be opened and read in the editor but not changed.
        /// </summary>
        private void FormatColumnMessage(GridView gridViewReason)
        {
            GridColumn column = gridViewReason.Columns[SheetDataHist.FieldsName.Comment];
            column.ColumnEdit = new RepositoryItemMemoEdit();
            column.OptionsColumn.AllowEdit = true;
            column.OptionsColumn.ReadOnly = true;
        }

        /// <summary>
        /// Formats a grid of imported documents using only the fields from GetDocSheetFields. Four
        /// lookup parameters are built so that the contract type, classification, import status and
        /// approval place columns show descriptions in place of stored IDs. CardCode opens the
        /// customer, and DocEntry opens the contract or additive through ShowContractOrAdditive.
        /// Both columns are then made clickable but read-only with SetReadOnly, so their link
        /// buttons work without allowing the values to be edited.
        /// </summary>
        void FormatDocumentSheet(DBContractOne db, GridView view)
        {
            LinkedButtonHelper linkedButtonHelper = new LinkedButtonHelper();
            var fields = GetDocSheetFields();
            List<string> readOnlyFieldNames = new List<string> { DocumentSheet.FieldsName.DocEntry, DocumentSheet.FieldsName.CardCode };
            var contractTypeDict = GridViewExtensionAdapter.CreateFormatGridParam<ContractType>(db, DocumentSheet.FieldsName.ContractType,
                Obberel.DI.TableAdapterDomain<ContractTypeEnum>.FieldsName.ID, new string[] { Obberel.DI.TableAdapterDomain<ContractTypeEnum>.FieldsName.Description });

            var classDict = GridViewExtension.CreateFormatGridParam<Classification>(db, DocumentSheet.FieldsName.Classification,
                Classification.FieldsName.Id, new string[] { Classification.FieldsName.Name });

            var statusDict = GridViewExtensionAdapter.CreateFormatGridParam<DocumentImportStatus>(db, DocumentSheet.FieldsName.StatusImportId,
                Obberel.DI.TableAdapterDomain<ImportStatusEnum>.FieldsName.ID, new string[] { Obberel.DI.TableAdapterDomain<ImportStatusEnum>.FieldsName.Description });

            var approvalplaceDict = GridViewExtensionAdapter.CreateFormatGridParam<ApprovalPlace>(db, DocumentSheet.FieldsName.PlaceId,
              Obberel.DI.TableAdapterDomain<ApprovalPlaceEnum>.FieldsName.ID, new string[] { Obberel.DI.TableAdapterDomain<ApprovalPlaceEnum>.FieldsName.Description });

            view.FormatGrid(fields, contractTypeDict, classDict, statusDict, approvalplaceDict);
            view.SetLinkedButton(view.Columns[DocumentSheet.FieldsName.CardCode], BoLinkedObject.Customer);
            view.SetLinkedButton(view.Columns[DocumentSheet.FieldsName.DocEntry], ShowContractOrAdditive, false);
            SetReadOnly(view, readOnlyFieldNames);
        }

        /// <summary>
        /// Uses the button editor's parent grid and its main view to find the selected
        /// DocumentSheet row. The row's PlaceId chooses what opens: Contract opens the contract by
        /// DocEntry, and ContractAdditive loads the additive by DocEntry. Any other place value
        /// opens nothing.
        /// </summary>
        private void ShowContractOrAdditive(object sender, ButtonPressedEventArgs e)
        {

            ButtonEdit buttonEdit = sender as ButtonEdit;
            GridView view = ((buttonEdit.Parent as DataGrid).MainView as GridView);

            try
            {
                DocumentSheet documentSheet = view.GetSelected<DocumentSheet>();
                if (documentSheet == null)
                    throw new Exception(LanguageExtension.i18n("Selecione uma linha"));
                if (documentSheet.PlaceId == (int)ApprovalPlaceEnum.Contract)
                    new LinkedButtonHelper().ShowContract(documentSheet.DocEntry);
                else if (documentSheet.PlaceId == (int)ApprovalPlaceEnum.ContractAdditive)
                {
                    ContractAdditive LoadContractAdditive = DBContractOne.GetByKey<ContractAdditive>(documentSheet.DocEntry);
                    // A supplier additive opens in ContractAdditiveForm in view mode. Any other
                    // contract type opens in the customer additive form.
                    if (documentSheet.ContractTypeEnum == ContractTypeEnum.Supplier)
                        new ContractAdditiveForm(LoadContractAdditive, BoFormMode.View).Show();
                    else
                        new ContractAdditiveCustomerForm(LoadContractAdditive).Show();
                }
            }
            catch (Exception ex)
            {
                // Errors here, including having no row selected, go to the status bar and not to a
                // message box.
                SetTextOnStatusBar(ex.Message, BoMessageTime.Medium, BoStatusBarMessageType.Error);
            }
        }

        /// <summary>
        /// Creates a DocumentSheet only to read its column metadata, then keeps 8 fields: DocEntry,
        /// CardCode, CardName, ContractType, Classification, ContractOriginId, StatusImportId and
        /// PlaceId. The kept fields stay in the object's own column order, not the order of the
        /// checks.
        /// </summary>
        private Obberel.DI.TableAdapterFieldCollection GetDocSheetFields()
        {
            DocumentSheet documentSheet = DBContractOne.CreateObject<DocumentSheet>();
            Obberel.DI.TableAdapterFieldCollection newfields = new Obberel.DI.TableAdapterFieldCollection();

            foreach (var field in (List<Obberel.DI.TableAdapterField>)documentSheet.Collumns)
            {
                if (DocumentSheet.FieldsName.DocEntry.Equals(field.Name) || DocumentSheet.FieldsName.CardCode.Equals(field.Name) ||
                    DocumentSheet.FieldsName.CardName.Equals(field.Name) || DocumentSheet.FieldsName.ContractType.Equals(field.Name) ||
                    DocumentSheet.FieldsName.Classification.Equals(field.Name) || DocumentSheet.FieldsName.ContractOriginId.Equals(field.Name) ||
                    DocumentSheet.FieldsName.StatusImportId.Equals(field.Name) || DocumentSheet.FieldsName.PlaceId.Equals(field.Name))
                    newfields.Add(field);
            }

            return newfields;
        }

        /// <summary>
        /// Setting the data source to null before assigning _dataHists makes the grid rebind even
        /// when the same list instance is assigned again. The imported-documents grid is then
        /// filled from the equipment service or the regular service, depending on
        /// _isEquipmentContract.
        /// </summary>
        private void FillDataHist()
        {
            grdHist.DataSource = null;
            grdHist.DataSource = _dataHists;
            viewHist.BestFitColumns();

            if (_isEquipmentContract)
            {
                FillDocSheetEquipment(grdDocSheetImported, grdViewDocSheetImported);
            }
            else
                FillDocSheet(grdDocSheetImported, grdViewDocSheetImported);
        }

        private void FillDocSheet(DataGrid dataGrid, GridView view)
        {
            dataGrid.DataSource = _sheetService.DocumentSheets;
            view.BestFitColumns();
        }

        private void FillDocSheetEquipment(DataGrid dataGrid, GridView view)
        {
            dataGrid.DataSource = _sheetEquipmentService.DocumentSheets;
            view.BestFitColumns();
        }

        /// <summary>
        /// Returns true only when the user answers Yes. A No answer returns false.
        /// </summary>
        private bool UserConfirm(string msg)
        {
            DialogResult result = MessageBox(msg, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
            return result == DialogResult.Yes;
        }

        private void btnReimport_Click(object sender, EventArgs e)
        {
            Reimport();
        }

        /// <summary>
        /// When the user declines, the method returns without changing anything. When the user
        /// accepts, an instruction message is shown, reimport is switched on, chkCleanDataHist is
        /// switched off, and the wizard goes back to the welcome page so the next run reads sheets
        /// in reimport mode.
        /// </summary>
        private void Reimport()
        {
            try
            {
                bool reimport = UserConfirm(LanguageExtension.i18n("Deseja reimportar as linhas com erro?"));

                if (!reimport)
                    return;

                MessageBox(LanguageExtension.i18n("Habilite o parâmetro \"Reimportar linhas com erro\" e corrija as linhas que não foram importadas. Somente as linhas com erro serão importadas!")
                    ,MessageBoxButtons.OK, MessageBoxIcon.Information);

                chkReimport.Checked = true;
                chkCleanDataHist.Checked = false;

                SetPage(welcomeWizardPage1);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        void SetPage(BaseWizardPage page)
        {
            wizardImporter.SelectedPage = page;
        }

        /// <summary>
        /// Loads every SheetDataHist record and removes them one at a time. An empty result removes
        /// nothing.
        /// </summary>
        private void DeleteDataHist()
        {
            List<SheetDataHist> list = DBContractOne.GetAll<SheetDataHist>();

            foreach (var item in list)
                item.Remove();
        }

        /// <summary>
        /// Cancel and Finish both just close the form. Any exception raised while closing is shown
        /// as an error.
        /// </summary>
        private void wizardImporter_CancelClick(object sender, CancelEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void wizardImporter_FinishClick(object sender, CancelEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void wizardImporter_PrevClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            PrevPage(e);
        }
        /// <summary>
        /// From the history or completion page, Back goes straight to the welcome page, not one
        /// page back.
        /// </summary>
        void PrevPage(WizardCommandButtonClickEventArgs e)
        {
            try
            {
                if (IsPageHist(e.Page) || IsPageCompletion(e.Page))
                    SetPage(welcomeWizardPage1);
                if (IsPageProcess(e.Page))
                    SetPage(wizardPageProcess);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// An empty history list means nothing needs to be reported, so the completion page is
        /// shown. Otherwise, the history and imported-document grids are filled before the history
        /// page is selected, so the page opens with data already bound.
        /// </summary>
        void SetPageAfterProcess()
        {
            if (_dataHists.IsEmpty())
                SetPage(completionWizardPage1);
            else
            {
                FillDataHist();
                SetPage(wizardPageHist);
            }
        }

        /// <summary>
        /// Resets the file boxes, sheet combos and grids for the header, line, sales information,
        /// enterprise and product inputs. The line table is cleared only for regular contracts, and
        /// the grouped-item and equipment tables only for equipment contracts. The sales,
        /// enterprise and product tables are null-checked because they are assigned only after
        /// their list buttons have loaded a sheet.
        /// </summary>
        void CleanFieldsAndGrid()
        {
            txtFileHeader.Text = txtFileLine.Text = txtFileSalesInformation.Text = txtFileEnterprise.Text = txtFileProduct.Text = string.Empty;
            cboSheetsHeader.ValidValues.Clear();
            cboSheetLine.ValidValues.Clear();
            cboSheetSalesInformation.ValidValues.Clear();
            cboSheetEnterprise.ValidValues.Clear();
            cboSheetProduct.ValidValues.Clear();
            grdSheetHeader.DataSource = null;
            grdLine.DataSource = null;
            gridEnterprises.DataSource = null;
            gridSalesInformation.DataSource = null;
            gridProduct.DataSource = null;
            _sheetHeader.Clear();
            if (!_isEquipmentContract)
                _sheetLine.Clear();
            else
            {
                _sheetGrupedIten.Clear();
                _sheetEquipment.Clear();
            }

            if (_sheetSalesInformation != null)
                _sheetSalesInformation.Clear();
            if (_sheetEnterprises != null)
                _sheetEnterprises.Clear();
            if (_sheetProducts != null)
                _sheetProducts.Clear();
        }

        /// <summary>
        /// When the folder dialog is cancelled, the method returns with no status message. The
        /// success message appears only after the service call returns, and any exception goes to
        /// the link-click handler, which shows it.
        /// </summary>
        void SaveSheetInDirectory()
        {
            using FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = LanguageExtension.i18n("Selecione a pasta de destino");

            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
                return;

            string directory = folderBrowserDialog.SelectedPath;
            _sheetService.SaveSheetInDirectory(directory);
            SetTextOnStatusBar(LanguageExtension.i18n("Operação realizada com sucesso"), BoMessageTime.Medium, BoStatusBarMessageType.Info);
        }

        /// <summary>
        /// Uses the same folder-dialog flow as SaveSheetInDirectory, but asks _sheetService for the
        /// equipment template.
        /// </summary>
        void SaveSheetEquipmentInDirectory()
        {
            using FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = LanguageExtension.i18n("Selecione a pasta de destino");

            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
                return;

            string directory = folderBrowserDialog.SelectedPath;
            _sheetService.SaveSheetEquipmentInDirectory(directory);
            SetTextOnStatusBar(LanguageExtension.i18n("Operação realizada com sucesso"), BoMessageTime.Medium, BoStatusBarMessageType.Info);
        }

        private void linkLabelCnt_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                SaveSheetInDirectory();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void linkLabelCntEquipment_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                SaveSheetEquipmentInDirectory();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Each call adds another set of subscriptions, so calling it twice on the same service
        /// makes each handler run twice per event.
        /// </summary>
        private void SignEventsFromProgressBar(IImportationSheetService sheetService)
        {
            sheetService.OnProcessDoc += SheetService_OnProcessDoc;
            sheetService.OnStartProcessDoc += SheetService_OnStartProcessDoc;
            sheetService.OnEndProcessDoc += SheetService_OnEndProcessDoc;
        }

        /// <summary>
        /// Shows the reported percentage, converted to a string, as the wait form's description
        /// text.
        /// </summary>
        private void SheetService_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                splashScreenManager1.SetWaitFormDescription(args.Percent.To<string>());

            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// The wait form is shown only when it is not already visible. The caption and progress-bar
        /// visibility are set from the first start event and are not changed again while the form
        /// stays open.
        /// </summary>
        private void SheetService_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                if (!splashScreenManager1.IsSplashFormVisible)
                {
                    splashScreenManager1.ShowWaitForm();
                    splashScreenManager1.SetWaitFormCaption(args.Description);
                    splashScreenManager1.SendCommand(WaitFormCommand.SetPbarVisible, args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void SheetService_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Closing only when the form is visible means repeated end events, or a call with no wait
        /// form open, do nothing.
        /// </summary>
        void CloseWaitForm()
        {
            if (splashScreenManager1.IsSplashFormVisible)
                splashScreenManager1.CloseWaitForm();
        }

        private void btnSalesInformationList_Click(object sender, EventArgs e)
        {
            ListSalesInformation();
        }

        /// <summary>
        /// Follows the same validate, fill and restore-cursor sequence as the other list actions,
        /// using the sales information inputs.
        /// </summary>
        private void ListSalesInformation()
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                ValidFields(txtFileSalesInformation, cboSheetSalesInformation);

                FillGridSalesInformation();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// The grid is cleared first, so a failed read leaves it empty. The selected sheet name is
        /// safe to use here because ValidFields already rejected a null selection.
        /// </summary>
        private void FillGridSalesInformation()
        {
            gridSalesInformation.DataSource = null;
            string filePath = txtFileSalesInformation.Text;
            string sheetName = cboSheetSalesInformation.SelectedItem.ToString();
            DataTable sheetSalesInformation = new DataTable();

            if (chkReimport.Checked)
            {
                // In reimport mode, the IDs of failed documents are fetched and handed to the
                // service before the sheet is read, so that ReimportHeader reads can use them.
                _idsToReimport = _sheetService.GetDocImportIds();
                _sheetService.IdsToReimport = _idsToReimport;

                sheetSalesInformation = _sheetService.GetSpreadsheet(filePath, sheetName, ImportSpreadSheetType.ReimportHeader);
            }
            else
                sheetSalesInformation = _sheetService.GetSpreadsheet(filePath, sheetName, ImportSpreadSheetType.ImportSheet);

            // If the sheet is missing any required sales-information column, this throws before
            // binding. The grid then stays empty and _sheetSalesInformation keeps its previous
            // table.
            _sheetService.ValidSheetColumns(sheetSalesInformation, _sheetService.ContractSalesInformationFields);
            gridSalesInformation.DataSource = sheetSalesInformation;
            SetAllowEdit(viewSalesInformation);
            _sheetSalesInformation = sheetSalesInformation;
        }

        private void btnEnterprisesList_Click(object sender, EventArgs e)
        {
            ListEnterprises();
        }

        private void ListEnterprises()
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                ValidFields(txtFileEnterprise, cboSheetEnterprise);

                FillGridEnterprises();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Enterprises are read the same way as sales information. In reimport mode, the
        /// failed-document IDs are fetched again and handed to the service before the
        /// ReimportHeader read.
        /// </summary>
        private void FillGridEnterprises()
        {
            gridEnterprises.DataSource = null;
            string filePath = txtFileEnterprise.Text;
            string sheetName = cboSheetEnterprise.SelectedItem.ToString();
            DataTable sheetEnterprises = new DataTable();

            if (chkReimport.Checked)
            {
                _idsToReimport = _sheetService.GetDocImportIds();
                _sheetService.IdsToReimport = _idsToReimport;

                sheetEnterprises = _sheetService.GetSpreadsheet(filePath, sheetName, ImportSpreadSheetType.ReimportHeader);
            }
            else
                sheetEnterprises = _sheetService.GetSpreadsheet(filePath, sheetName, ImportSpreadSheetType.ImportSheet);

            // A column check failure leaves the grid unbound and keeps the previous
            // _sheetEnterprises table. ListEnterprises shows the error.
            _sheetService.ValidSheetColumns(sheetEnterprises, _sheetService.ContractEnterprisesFields);
            gridEnterprises.DataSource = sheetEnterprises;
            SetAllowEdit(viewEnterprises);
            _sheetEnterprises = sheetEnterprises;
        }

        private void btnProductList_Click(object sender, EventArgs e)
        {
            ListProducts();
        }

        private void ListProducts()
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                ValidFields(txtFileProduct, cboSheetProduct);

                FillGridProducs();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Products are read like the other sheets, but they are checked against ProductFields. The
        /// table is stored in _sheetProducts only after the column check passes.
        /// </summary>
        private void FillGridProducs()
        {
            gridProduct.DataSource = null;
            string filePath = txtFileProduct.Text;
            string sheetName = cboSheetProduct.SelectedItem.ToString();
            DataTable product = new DataTable();

            // In reimport mode, products are read with ReimportLine (by their document), and no document IDs are
            // fetched here.
            if (chkReimport.Checked)
                product = _sheetService.GetSpreadsheet(filePath, sheetName, ImportSpreadSheetType.ReimportLine);
            else
                product = _sheetService.GetSpreadsheet(filePath, sheetName, ImportSpreadSheetType.ImportSheet);            

            _sheetService.ValidSheetColumns(product, _sheetService.ProductFields);
            gridProduct.DataSource = product;
            SetAllowEdit(viewProduct);
            _sheetProducts = product;
        }
    }
}
