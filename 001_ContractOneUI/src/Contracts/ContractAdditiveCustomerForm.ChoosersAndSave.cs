/*
 * Handles the line grid and saving of a contract additive form. Picking an item in the grid's
 * chooser fills the selected ContractAdditiveLine with its unit, warehouse, price, installments
 * and apportionment, and adds the line to _gridViewEditableLines. Column editability follows
 * CanEditForm and comes from SetEditable, FormatDimensions and SetCenterCostEdit. Saving goes
 * through cmdOK_Click: it copies the bound controls into the shared _additive, then inserts or
 * updates it based on its StateRecord. The installments and quotation dialogs are modeless and act
 * on _additive and the grid only when they close.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.Warehouses;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;



namespace ContractOne.UI.Contracts
{
    public partial class ContractAdditiveCustomerForm : Form, IFormLanguage
    {
        #region ControlEvents
        /// <summary>
        /// Only customer contracts can have installments; other contracts throw here, and the catch
        /// shows the message on the status bar.
        /// </summary>
        private void BillingLinkedButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                if (!_additive.IsConstumerContract())
                {
                    throw new Exception("Apenas contratos para clientes podem ser parcelados.".i18n());
                }
                var row = GetLine();
                if (row == null)
                {
                    return;
                }

                // EditingValue is what is currently typed in the cell, which the row may not hold
                // yet. Example: the row has 12, the user types 6, so the row takes 6 and
                // installments are rebuilt before the dialog opens. If the count is unchanged and
                // still zero, it is raised to 1 so the dialog has at least one installment.
                if (row.InstallmentsTotal != this.gridViewLines.EditingValue.To<int>())
                {
                    row.InstallmentsTotal = this.gridViewLines.EditingValue.To<int>();
                    RefreshInstallments();
                }
                else if (row.InstallmentsTotal == 0m)
                {
                    row.InstallmentsTotal = 1;
                    RefreshInstallments();
                }

                var formInstallments = new Contracts.Additivies.ContractAdditiveInstallmentsForm(row, _additive);
                // The dialog is modeless, so this method returns at once. The handler below
                // refreshes the grid only when the dialog closes with OK.
                formInstallments.Show();
                formInstallments.FormClosed += (s, e1) =>
                {
                    if (formInstallments.DialogResult != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }

                    dataGridLines.RefreshDataSource();
                };
            }
            catch (Exception exception)
            {
                SetTextOnStatusBar(exception.Message);
            }
        }

        /// <summary>
        /// Rebuilds the selected line's installments after the count changes. The two asserts run
        /// first and can throw into the caller's catch. The billing date is then set again from the
        /// rebuilt installments using the line's BillingMonth and BillingDay.
        /// </summary>
        private void RefreshInstallments()
        {
            var row = GetLine();
            if (row == null)
            {
                return;
            }

            row.AssertRecurrenceType();
            row.AssertInstallmentsQuantityForSingleInstallment();
            var reajustDate = row.RefreshInstallments();
            row.SetDateBillingFromInstallments(row.BillingMonth, row.BillingDay);
            // RefreshInstallments returns true when installment dates were moved. That case gets
            // only a warning, not an error.
            if (reajustDate)
            {
                SetTextOnStatusBar("A data das parcelas foram reajustadas de acordo com o vencimento base".i18n(), BoMessageTime.waitShort, BoStatusBarMessageType.smt_Warning);
            }
        }

        /// <summary>
        /// Returns the grid's selected row as a ContractAdditiveLine. Callers treat null as
        /// "nothing selected" and do nothing.
        /// </summary>
        private ContractAdditiveLine GetLine()
        {
            return gridViewLines.GetSelected<ContractAdditiveLine>();

        }
        #endregion

        #region FormatingMethods

        /// <summary>
        /// Formats the dimension columns, then builds their choosers from _gridViewEditableLines.
        /// Edit rights for the code columns and their name columns are applied last.
        /// </summary>
        private void FormatDimensions()
        {
            var editable = CanEditForm;
            _centerConstHelper.FormatDimensions(gridViewLines, editable);
            _centerConstHelper.CreateChooseDimensions(gridViewLines, _gridViewEditableLines);
            SetCenterCostEdit(editable);
        }

        /// <summary>
        /// The five code columns and their five name columns always share one editable flag. The
        /// name columns are looked up by literal string, so these strings must match the grid's
        /// column names or the lookup fails.
        /// </summary>
        private void SetCenterCostEdit(bool editable)
        {
            var ocrCode1 = gridViewLines.Columns[ContractAdditiveLine.FieldsName.OcrCode].OptionsColumn;
            var ocrCode2 = gridViewLines.Columns[ContractAdditiveLine.FieldsName.OcrCode2].OptionsColumn;
            var ocrCode3 = gridViewLines.Columns[ContractAdditiveLine.FieldsName.OcrCode3].OptionsColumn;
            var ocrCode4 = gridViewLines.Columns[ContractAdditiveLine.FieldsName.OcrCode4].OptionsColumn;
            var ocrCode5 = gridViewLines.Columns[ContractAdditiveLine.FieldsName.OcrCode5].OptionsColumn;
            ocrCode1.AllowEdit = ocrCode2.AllowEdit = ocrCode3.AllowEdit = ocrCode4.AllowEdit = ocrCode5.AllowEdit = editable;

            var ocrCode1Name = gridViewLines.Columns["OcrCodeName"].OptionsColumn;
            var ocrCode2Name = gridViewLines.Columns["OcrCode2Name"].OptionsColumn;
            var ocrCode3Name = gridViewLines.Columns["OcrCode3Name"].OptionsColumn;
            var ocrCode4Name = gridViewLines.Columns["OcrCode4Name"].OptionsColumn;
            var ocrCode5Name = gridViewLines.Columns["OcrCode5Name"].OptionsColumn;
            ocrCode1Name.AllowEdit = ocrCode2Name.AllowEdit = ocrCode3Name.AllowEdit = ocrCode4Name.AllowEdit = ocrCode5Name.AllowEdit = editable;
        }

        /// <summary>
        /// Builds the item lookup on the ItemCode/ItemName columns. It queries items (T0)
        /// left-joined to item groups (T1) on the group code, so an item without a matching group
        /// still appears. Only items that are valid and sellable are listed. After a pick,
        /// ChooseItem_AfterTryGetRecord fills the rest of the line.
        /// </summary>
        private void FormatServiceChooseItem()
        {
            var companyDb = Program.GetCompanyDb();
            var ocitem = new Item(companyDb);
            var ocitemgroup = new ItemGroup(companyDb);
            var query = new TableQuery(ocitem, true, "T0");
            var queryGroup = new TableQuery(ocitemgroup, false, "T1");
            // The group name comes from the joined table, so it is added as an extra field and
            // shown by its raw name "ItmsGrpNam".
            query.Fields.Add(ocitemgroup.Collumns["ItmsGrpNam"]);
            ocitemgroup.Collumns["ItmsGrpNam"].Description = "Nome Grupo de Itens".i18n();

            query.Joins.Add(new Join(queryGroup, new WhereCollection(new QueryParam(ocitem.Collumns[Item.FieldsName.ItmsGrpCod])
            {
                Value1Column = new QueryParam(ocitemgroup.Collumns["ItmsGrpCod"])
            }))
            {
                RelationShip = eJoinRelationShip.LeftJoin
            });

            query.Where.Add(new QueryParam(ocitem.Collumns[Item.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.Yes)));
            query.Where.Add(new QueryParam(ocitem.Collumns[Item.FieldsName.SellItem], "Y"));

            var chooseItem = new ChooseFromListHelper(gridViewLines.Columns[ContractAdditiveLine.FieldsName.ItemCode],
                gridViewLines.Columns[ContractAdditiveLine.FieldsName.ItemName],
                query,
                Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Itens".i18n());
            chooseItem.VisbleColumns.Add(Item.FieldsName.ItemCode);
            chooseItem.VisbleColumns.Add(Item.FieldsName.ItemName);
            chooseItem.VisbleColumns.Add(Item.FieldsName.ItmsGrpCod);
            chooseItem.VisbleColumns.Add("ItmsGrpNam");
            chooseItem.AfterTryGetRecord += ChooseItem_AfterTryGetRecord;
        }

        /// <summary>
        /// Fills the selected line from the picked item. Unit and warehouse are set before the
        /// price, and the price uses the contract and the settings. Installments and apportionment
        /// are recalculated after that, and FillAll then pushes the changes to the grid. Any
        /// exception sets e.Cancel so the chooser rejects the pick.
        /// </summary>
        private void ChooseItem_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var companyDb = Program.GetCompanyDb();
                var Setting = ContractOne.DI.Settings.Setting.GetSetting();
                var contract = GetContractById(_additive.ContractId);
                var row = gridViewLines.GetSelected<ContractAdditiveLine>();
                row.ItemCode = e.Record[Item.FieldsName.ItemCode].ToString();
                row.ItemName = e.Record[Item.FieldsName.ItemName].ToString();
                row.SourceEnum = LineSourceNum.Additive;
                row.TaxRate = 100m;
                row.TypeEnum = _additive.TypeEnum;
                FillMeasureUnitId(e, row);
                FillWhsCode(e, row);
                // The Contains check stops a row from being added twice when another item is
                // picked on the same row. IsDefaultApportionment is set only the first time the
                // row is added.
                if (!_gridViewEditableLines.Lines.Contains(row))
                {
                    _gridViewEditableLines.Lines.Add(row);
                    row.IsDefaultApportionment = true;
                }
                row.SetPriceUnitWithPriceList(companyDb, contract, Setting);
                row.RefreshInstallmentsItem();
                RefreshDefaultApportionment(row);
                _gridViewEditableLines.FillAll();
                gridViewLines.BestFitColumns();
            }
            catch (Exception exception)
            {
                e.Cancel = true;
                SetTextOnStatusBar(exception.Message);
            }
        }

        /// <summary>
        /// Errors are shown on the status bar and not rethrown, so a unit lookup failure does not
        /// cancel the item pick.
        /// </summary>
        private void FillMeasureUnitId(ChooseFromListEventArgs e, ContractAdditiveLine row)
        {
            try
            {
                var itemCode = e.Record[Item.FieldsName.ItemCode].To<string>();
                var isCustomerContract = _additive.IsConstumerContract();

                row.MeasureUnitId = _unitService.GetUnitIfNotManual(itemCode, isCustomerContract);
            }
            catch (Exception exception)
            {
                SetTextOnStatusBar(exception.Message);
            }
        }

        /// <summary>
        /// Uses the item's default warehouse unless it is empty or, in multi-branch mode, belongs
        /// to another branch than the additive's company. In either of those cases the company's
        /// business place default warehouse is used. If neither applies, WhsCode is left as it was.
        /// Example: multi-branch, item warehouse in branch 2, company in branch 1, so the mismatch
        /// picks the business place default.
        /// </summary>
        private void FillWhsCode(ChooseFromListEventArgs e, ContractAdditiveLine row)
        {
            var companyDb = Program.GetCompanyDb();
            var company = DBContractOne.GetByKey<CompanySource>(_additive.CompanyId, "Empresa".i18n());
            var dfltWHv = e.Record[Item.FieldsName.DfltWH].ToString();
            var warehouse = new Warehouse(companyDb);
            warehouse.GetByKey(dfltWHv);
            var mismatch = Setting.IsMultiBranch() && warehouse != null && !warehouse.BPLid.Equals(company.BusinessPlaceId);
            if (e.Record[Item.FieldsName.DfltWH] != null && !string.IsNullOrEmpty(e.Record[Item.FieldsName.DfltWH].ToString()) && !mismatch)
            {
                row.WhsCode = dfltWHv;
            }
            else
            {
                var businessPlace = new Obberel.DI.B1.BusinessPlaces.BusinessPlace(companyDb);
                if (businessPlace.GetByKey(company.BusinessPlaceId) && !string.IsNullOrEmpty(businessPlace.DflWhs))
                {
                    row.WhsCode = businessPlace.DflWhs;
                }
            }
        }

        /// <summary>
        /// Sets up the contract lookup that fills txtContractId and txtAlternateNumber. The list
        /// comes from Contract.GetQuery with the current user name. The company fields are disabled
        /// so they cannot be typed in by hand.
        /// </summary>
        private void FormatContract()
        {
            _linkedButtonHelper.SetContract(lnkContract, txtContractId);
            txtCompanyId.Enabled = false;
            txtCompanyName.Enabled = false;

            var contract = DBContractOne.CreateObject<Contract>();

            var query = Contract.GetQuery(contract, Program.GetUserName(), true);

            var chooseFromList = new ChooseFromListHelper(txtContractId, txtAlternateNumber, query, Contract.FieldsName.Id, Contract.FieldsName.AlternateNumber, "Procurar por Parceiros de Negócios".i18n());
            chooseFromList.VisbleColumns.Add(Contract.FieldsName.Id);
            chooseFromList.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
            chooseFromList.VisbleColumns.Add(Contract.FieldsName.CardCode);
            chooseFromList.VisbleColumns.Add(Contract.FieldsName.CardName);
            chooseFromList.VisbleColumns.Add(Contract.FieldsName.DocTotal);
        }

        #endregion

        /// <summary>
        /// In view mode nothing is saved and the form closes with OK. Otherwise the bound controls
        /// are copied into _additive first, so the checks and the save see the latest edits.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {

            try
            {
                if (FormMode == BoFormMode.fm_VIEW_MODE)
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                    return;
                }

                _bind.FillClass(_additive);

                switch (_additive.StateRecord)
                {
                    // Insert path, in this order. SetOnlySelectedLinesOnAdditive runs first, so
                    // the checks after it see the additive as it leaves it. Product availability
                    // is validated. Lines and docs are marked for insert. Note lengths are
                    // checked. Then the additive is added inside a transaction.
                    case eState.Insert:

                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        SetOnlySelectedLinesOnAdditive();
                        _additive.ValidAvailableProduct();
                        ChangeStateRecordForNewLines(_additive);
                        ValidSizeNotes();
                        using (var trans = TransManager.GetTrans())
                        {
                            _additiveService.AddAdditive(_additive);
                            // Complete runs only after AddAdditive returns, so an exception from
                            // the service skips it and jumps to the catch.
                            trans.Complete();
                        }
                        SetFormMode(BoFormMode.fm_VIEW_MODE);
                        ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                        break;
                    // Nothing has changed, so the form just closes with OK.
                    case eState.None:
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                        break;
                    // A deleted additive is not saved here, and the form stays open.
                    case eState.Deleted:
                        break;
                    // Update path: it validates availability, then updates the additive and its
                    // lines in a transaction. Unlike insert, it closes without setting
                    // DialogResult.
                    default:
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        _additive.ValidAvailableProduct();
                        using (var trans = TransManager.GetTrans())
                        {
                            _additiveService.UpdateAdditiveAndLines(_additive);
                            trans.Complete();
                        }
                        SetFormMode(BoFormMode.fm_VIEW_MODE);
                        Close();
                        break;
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception exception)
            {
                // The cursor is reset here as well, so a failed save does not leave the wait
                // cursor showing.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Throws at the first line whose notes exceed 100 characters. For example, 100 characters
        /// pass and 101 fail. No partial save happens because this runs before the transaction.
        /// </summary>
        private void ValidSizeNotes()
        {
            foreach (var line in _additive.Lines)
            {
                if (line.Notes.Length > 100)
                {
                    throw new Exception("O campo notas não pode ultrapassar 100 caracteres.".i18n());
                }
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            catch (Exception exception)
            {
                SetTextOnStatusBar(exception.Message);
            }
        }

        /// <summary>
        /// The long list is passed to SetEditableOnly when the form is editable. Otherwise every
        /// column is locked. The required columns are then made editable even on a locked form. The
        /// ReadOnly lines after that override this: ItemCode, ItemName, InstallmentsTotal and
        /// CalculationTypeId follow canEdit, and ApportionmentEffectiveId and SaleReportValueSource
        /// are always read-only.
        /// </summary>
        private void SetEditable()
        {
            var notEditingColumns = new List<string>()
                {
                  ContractAdditiveLine.FieldsName.ItemCode,
                  ContractAdditiveLine.FieldsName.ItemName,
                  ContractAdditiveLine.FieldsName.MeasureUnitId,
                  ContractAdditiveLine.FieldsName.Quantity,
                  ContractAdditiveLine.FieldsName.PriceUnit,
                  ContractAdditiveLine.FieldsName.TaxRate,
                  ContractAdditiveLine.FieldsName.UsageId,
                  ContractAdditiveLine.FieldsName.MeasurementById,
                  ContractAdditiveLine.FieldsName.BillingType,
                  ContractAdditiveLine.FieldsName.DueDate,
                  ContractAdditiveLine.FieldsName.BirthdayDate,
                  ContractAdditiveLine.FieldsName.RecurrenceType,
                  ContractAdditiveLine.FieldsName.WhsCode,
                  ContractAdditiveLine.FieldsName.OcrCode,
                  ContractAdditiveLine.FieldsName.OcrCode2,
                  ContractAdditiveLine.FieldsName.OcrCode3,
                  ContractAdditiveLine.FieldsName.OcrCode4,
                  ContractAdditiveLine.FieldsName.OcrCode5,
                  ContractAdditiveLine.FieldsName.FinancialIndexId,
                  ContractAdditiveLine.FieldsName.PrjCode,
                  ContractAdditiveLine.FieldsName.SlpCode,
                  ContractAdditiveLine.FieldsName.ReadjustmentValueType,
                  ContractAdditiveLine.FieldsName.CalculationTypeId,
                  ContractAdditiveLine.FieldsName.ReferenceDate,
                  ContractAdditiveLine.FieldsName.Guaranteed,  
                  ContractAdditiveLine.FieldsName.ChargeNegativeBalance,
                  ContractAdditiveLine.FieldsName.ProductPriceSource,
                  ContractAdditiveLine.FieldsName.GuaranteedMinimumType,
                  ContractAdditiveLine.FieldsName.GrossUpPercent,
                  ContractAdditiveLine.FieldsName.Notes

                };
            var canEdit = CanEditForm;
            if (canEdit)
            {
                gridViewLines.SetEditableOnly(notEditingColumns);
            }
            else
            {
                gridViewLines.SetAllEditable(false);
            }
            var requiredColumns = new List<string>()
            {
                  ContractAdditiveLine.FieldsName.InstallmentsTotal,
                  ContractAdditiveLine.FieldsName.ItemCode,
                  ContractAdditiveLine.FieldsName.ApportionmentEffectiveId
                  ,ContractAdditiveLine.FieldsName.Segment
            };
            // This must run before the ReadOnly settings below. Calling it after them would not
            // reapply the locks those settings add on top of editability.
            gridViewLines.SetEditable(requiredColumns, true);
            gridViewLines.Columns[ContractAdditiveLine.FieldsName.ApportionmentEffectiveId].OptionsColumn.ReadOnly = true;
            gridViewLines.Columns[ContractAdditiveLine.FieldsName.ItemCode].OptionsColumn.ReadOnly = !canEdit;
            gridViewLines.Columns[ContractAdditiveLine.FieldsName.ItemName].OptionsColumn.ReadOnly = !canEdit;
            gridViewLines.Columns[ContractAdditiveLine.FieldsName.InstallmentsTotal].OptionsColumn.ReadOnly = !canEdit;
            gridViewLines.Columns[ContractLineAbstract.FieldsName.SaleReportValueSource].OptionsColumn.ReadOnly = true;
            gridViewLines.Columns[ContractLineAbstract.FieldsName.CalculationTypeId].OptionsColumn.ReadOnly = !canEdit;
        }
        /// <summary>
        /// The suggestion and readjustment columns show only when the additive is approved and at
        /// least one line has Readjustment set. Otherwise they are all hidden.
        /// </summary>
        private void SetSuggestValuesVisible()
        {
            var suggestedColumns = new List<string>()
                {
                    ContractAdditiveLine.FieldsName.SuggestedPercentage,
                    ContractAdditiveLine.FieldsName.SuggestedReadJustment,
                    ContractAdditiveLine.FieldsName.Readjustment,
                    ContractAdditiveLine.FieldsName.PercentageApplied,
                };
            var visibleByStatus = _additive.IsAproved() && _additive.Lines.Exists(c => c.Readjustment);
            foreach (var suggestedColumn in suggestedColumns)
            {
                gridViewLines.Columns[suggestedColumn].Visible = visibleByStatus;
            }
        }

        /// <summary>
        /// Copies the controls into _additive and marks it as modified, so a later save takes the
        /// update path rather than None.
        /// </summary>
        private void FillClass()
        {
            _bind.FillClass(_additive);
            _additive.SetModifyState();
        }

        /// <summary>
        /// FillClass runs first so the form's edits are in _additive before the quotation fills it.
        /// The selector is modeless. When it closes without a document, nothing happens. With a
        /// document, the additive is filled from it, and the grid, doc entry and total are
        /// refreshed, with errors sent to the status bar.
        /// </summary>
        private void ShowSelectQuotationForm(BoObjectTypes boObjectTypes)
        {
            FillClass();
            var contract = GetContractById(_additive.ContractId);
            var formSelect = new SelectQuotationForm(contract, boObjectTypes);
            formSelect.Show();

            formSelect.Closed += (o, e) =>
            {
                if (formSelect.Document == null)
                {
                    return;
                }

                try
                {
                    _additive.FillByQuotation(formSelect.Document.DocEntry, boObjectTypes, _sboRepository);
                    _gridViewEditableLines.FillAll();
                    txtDocEntry.EditValue = _additive.DocEntrySbo;
                    RefreshDocTotal();
                }
                catch (Exception exception)
                {
                    SetTextOnStatusBar(exception.Message);
                }
            };
        }

        /// <summary>
        /// Does nothing if the mode is unchanged. Otherwise the OK button's text is updated for the
        /// new mode before FormMode is stored.
        /// </summary>
        private void SetFormMode(BoFormMode pBoFormMode)
        {
            if (FormMode == pBoFormMode)
            {
                return;
            }
            SetTextButton(cmdOK, pBoFormMode);
            SetTextButtonTranslation(cmdOK, pBoFormMode);
            this.FormMode = pBoFormMode;
        }
        /// <summary>
        /// Builds a new ContractQuery on every call and returns whatever it loads for the id, with
        /// no caching.
        /// </summary>
        private Contract GetContractById(int contractId)
        {
            var q = new ContractQuery();
            var conttract = q.GetContractById(contractId);
            return conttract;
        }


        /// <summary>
        /// Applies only when the additive itself is being inserted. Every line and doc not already
        /// Insert or Deleted is switched to Insert, so they are saved as new records with the
        /// additive. Example: lines in states None, Update and Deleted become Insert, Insert and
        /// Deleted.
        /// </summary>
        private void ChangeStateRecordForNewLines(ContractAdditive additive)
        {
            if (additive.StateRecord != eState.Insert)
            {
                return;
            }
            foreach (var line in additive.Lines.Where(c => c.StateRecord != eState.Insert && c.StateRecord != eState.Deleted))
            {
                line.StateRecord = eState.Insert;
            }
            foreach (var doc in additive.Docs.Where(c => c.StateRecord != eState.Insert && c.StateRecord != eState.Deleted))
            {
                doc.StateRecord = eState.Insert;
            }
        }
    }
}
