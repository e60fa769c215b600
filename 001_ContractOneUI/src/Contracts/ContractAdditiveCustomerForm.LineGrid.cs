/*
 * Sets up and drives the editable grid of contract additive lines on this form. FormatGridLines
 * builds a lookup parameter for each coded column and wraps gridViewLines around _additive.Lines
 * in a GridViewEditable. It then wires the list and cell events. From then on, cell edits
 * recompute the document total and push usage, warehouse or apportionment changes into the edited
 * line. The editor-showing handler decides for each focused column whether a cell may be edited,
 * and the validating handler rejects bad values. FormatGridLines reads _additive and _contract, so
 * both must be loaded before it is called.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json.Linq;
using Obberel.DI;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.SalesPersons;
using Obberel.DI.B1.Usages;
using Obberel.DI.B1.Warehouses;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Printers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts
{
    public partial class ContractAdditiveCustomerForm : Obberel.UI.Form, IFormLanguage
    {
        private void FormatGridLines(DBContractOne dbC1)
        {
            // Usage, sales person, warehouse and project lookups below are read through this
            // company database, while the other lookups come from dbC1.
            string companyDb = Program.GetCompanyDb();

            // Each parameter pairs a line field name with its lookup source, naming the key field
            // and the display field; all of them are handed together to the GridViewEditable
            // constructor below.
            var usage = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementBy>(dbC1, ContractAdditiveLine.FieldsName.MeasurementById, TableAdapterDomain<MeasurementByEnum>.FieldsName.ID, TableAdapterDomain<MeasurementByEnum>.FieldsName.Description);
            // Units of measure are passed as a ready field-name-to-dictionary pair instead of
            // going through CreateFormatGridParam; the segment column at the same level is built
            // the same way.
            var unidMedida = new KeyValuePair<string, Dictionary<object, string>>(ContractAdditiveLine.FieldsName.MeasureUnitId, new UnitMeasurementService().GetUnits());
            var orign = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(dbC1, ContractAdditiveLine.FieldsName.SourceId, TableAdapterDomain<LineSourceNum>.FieldsName.ID, TableAdapterDomain<LineSourceNum>.FieldsName.Description);
            var usageB1 = companyDb.CreateFormatGridParam<Usage>(ContractAdditiveLine.FieldsName.UsageId, Usage.FieldsName.ID, Usage.FieldsName.Usage);
            var slpCode = companyDb.CreateFormatGridParam<SalesPerson>(ContractAdditiveLine.FieldsName.SlpCode, SalesPerson.FieldsName.SlpCode, SalesPerson.FieldsName.SlpName);
            var whsCode = companyDb.CreateFormatGridParam<Warehouse>(DI.Contracts.Additivies.ContractAdditiveLine.FieldsName.WhsCode, Warehouse.FieldsName.WhsCode, Warehouse.FieldsName.WhsName);
            var source = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(dbC1, ContractAdditiveLine.FieldsName.SourceId, TableAdapterDomain<LineSourceNum>.FieldsName.ID, TableAdapterDomain<LineSourceNum>.FieldsName.Description);
            var billingType = GridViewExtensionAdapter.CreateFormatGridParam<BillingType>(dbC1, ContractAdditiveLine.FieldsName.BillingType, TableAdapterDomain<BillingTypeEnum>.FieldsName.ID, TableAdapterDomain<BillingTypeEnum>.FieldsName.Description);
            var recurrenceType = GridViewExtensionAdapter.CreateFormatGridParam<RecurrenceType>(dbC1, ContractAdditiveLine.FieldsName.RecurrenceType, TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID, TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description);
            // Financial indexes use GridViewExtension rather than the adapter and display the
            // index Symbol instead of a description.
            var financialIndexId = GridViewExtension.CreateFormatGridParam<ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex>(dbC1, ContractAdditiveLine.FieldsName.FinancialIndexId, ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.ID, ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.Symbol);
            var minimumValueTypeId = GridViewExtensionAdapter.CreateFormatGridParam<MinimumValueType>(dbC1, ContractAdditiveLine.FieldsName.MinimumValueTypeId, TableAdapterDomain<MinimumValueTypeEnum>.FieldsName.ID, TableAdapterDomain<MinimumValueTypeEnum>.FieldsName.Description);
            var prjCode = companyDb.CreateFormatGridParam<ProjectCode>(DI.Contracts.Additivies.ContractAdditiveLine.FieldsName.PrjCode, ProjectCode.FieldsName.PrjCode, ProjectCode.FieldsName.PrjName);
            var segment = new KeyValuePair<string, Dictionary<object, string>>(ContractLineAbstract.FieldsName.Segment, ContractSboService.GetUserFieldValuesFromSegment());
            var readjusmentValueType = GridViewExtensionAdapter.CreateFormatGridParam<ReadjustmentValueType>(dbC1, ContractAdditiveLine.FieldsName.ReadjustmentValueType, TableAdapterDomain<ReadjustmentValueTypeEnum>.FieldsName.ID, TableAdapterDomain<ReadjustmentValueTypeEnum>.FieldsName.Description);
            // The calculation type lookup is supplied by the extensions helper rather than built
            // here.
            var calculationTypeId = _extensionsHelper.CalculationTypeExprension();
            var saleReportValueSource = GridViewExtensionAdapter.CreateFormatGridParam<SaleReportValueSource>(dbC1, DI.Contracts.Additivies.ContractAdditiveLine.FieldsName.SaleReportValueSource, TableAdapterDomain<SaleReportValueSourceEnum>.FieldsName.ID, TableAdapterDomain<SaleReportValueSourceEnum>.FieldsName.Description);
            var productPriceSource = GridViewExtensionAdapter.CreateFormatGridParam<ProductPriceSource>(dbC1, DI.Contracts.Additivies.ContractAdditiveLine.FieldsName.ProductPriceSource, TableAdapterDomain<ProductPriceSourceEnum>.FieldsName.ID, TableAdapterDomain<ProductPriceSourceEnum>.FieldsName.Description);
            var guaranteedMinimumType = GridViewExtensionAdapter.CreateFormatGridParam<GuaranteedMinimumType>(dbC1, ContractLineAbstract.FieldsName.GuaranteedMinimumType, TableAdapterDomain<GuaranteedMinimumTypeEnum>.FieldsName.ID, TableAdapterDomain<GuaranteedMinimumTypeEnum>.FieldsName.Description);

            // The grid edits the same _additive.Lines list that RefreshDocTotal sums, so changes
            // made in the grid feed straight into the document total.
            _gridViewEditableLines = new GridViewEditable<ContractAdditiveLine>(gridViewLines, _additive.Lines, usage, unidMedida, orign, usageB1, billingType, recurrenceType, whsCode, financialIndexId, source, minimumValueTypeId, prjCode, segment, slpCode, readjusmentValueType, calculationTypeId, saleReportValueSource, productPriceSource, guaranteedMinimumType);
            // List changes recompute the total, and added lines are flagged as using the default
            // apportionment.
            _gridViewEditableLines.OnChangeList += _gridViewEditableLines_OnChangeList;
            _gridViewEditableLines.OnAddList += _gridViewEditableLines_OnAddList;

            // The hidden-column list is collected here but applied only at the end, after the
            // columns have been configured and best-fitted.
            List<string> InvisibleColumns = GetInvisibleColumns();

            SetEditable();
            // User fields are registered against _gridViewEditableLines, so this call must stay
            // after the editable grid is created.
            SetUserFieldsInGridColumns();
            SetLinkedButtonForLines();

            gridViewLines.BestFitColumns();

            // Notes are limited to 100 characters through a dedicated text editor.
            RepositoryItemTextEdit r = new RepositoryItemTextEdit() { MaxLength = 100 };
            gridViewLines.Columns[ContractAdditiveLine.FieldsName.Notes].ColumnEdit = r;

            // Handlers are attached only after the grid and its columns exist, so setup itself
            // does not trigger them.
            gridViewLines.CellValueChanged += gridViewLines_CellValueChanged;
            gridViewLines.ShowingEditor += gridViewLines_ShowingEditor;
            gridViewLines.ShownEditor += GridViewLines_ShownEditor;
            gridViewLines.ValidatingEditor += GridViewLines_ValidatingEditor;

            FormatStringFromQtdAndPrice();
            // The gross-up percent column is shown with four decimal places.
            GridViewFormatHelper.FormatNumericColumn(gridViewLines, "n4", ContractAdditiveLine.FieldsName.GrossUpPercent);

            GridViewFormatHelper.RemoveColumns(gridViewLines, InvisibleColumns);
        }

        /// <summary>
        /// Runs when an edited value is about to be committed. Any exception thrown by a validation
        /// rule is turned into the editor's error text, and the value is marked invalid so it is
        /// not accepted.
        /// </summary>
        private void GridViewLines_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                GridView grd = sender as GridView;
                if (grd == null) return;

                // The rules are applied to the selected line object, while the candidate value
                // comes from e.Value.
                var line = grd.GetSelected<ContractAdditiveLine>();
                if (line == null) return;

                // The raw editor value is converted to int and cast to the enum; whether it is
                // allowed also depends on whether the contract is a consumer contract.
                if (IsEditingGuaranteedMinimumType(grd))
                    line.ValidGuaranteedMinimumType((GuaranteedMinimumTypeEnum)e.Value.To<int>(), _contract.IsConstumerContract());

                // The percent check works on the event arguments directly.
                if (IsEditingGrossUpPercent(grd))
                    GridViewFormatHelper.ValidPercentValue(e);
            }
            catch (Exception ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        /// <summary>
        /// Turns the additive's line user fields into grid columns bound through the editable grid
        /// wrapper.
        /// </summary>
        private void SetUserFieldsInGridColumns()
        {
            UserFieldsHelper.FormatGrid(_additive.LinesUserFields, gridViewLines, _gridViewEditableLines);
        }

        /// <summary>
        /// Runs before a cell editor opens, and setting e.Cancel keeps the cell from being edited
        /// this time. The checks run in sequence, so a later check on the same column can overwrite
        /// the e.Cancel set by an earlier one.
        /// </summary>
        private void gridViewLines_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ContractAdditiveLine line = gridViewLines.GetSelected<ContractAdditiveLine>();
                if (line == null) return;

                // ReadOnly is a column-wide flag, so it is recomputed for the focused line every
                // time an editor opens. Installments are editable only for billing by contract and
                // only while the form is editable.
                if (gridViewLines.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.InstallmentsTotal)
                {
                    if (line.IsBillingByContract() && CanEditForm)
                        gridViewLines.Columns[ContractAdditiveLine.FieldsName.InstallmentsTotal].OptionsColumn.ReadOnly = false;
                    else
                        gridViewLines.Columns[ContractAdditiveLine.FieldsName.InstallmentsTotal].OptionsColumn.ReadOnly = true;
                }

                //Bloqueia a edição para nota quando o tipo for BillingByMeasuement
                if (gridViewLines.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.InstallmentsTotal)
                    e.Cancel = line.IsBillingByMeasuement() || line.IsBillingByCalculation();

                //Bloqueia a edição para Tipo de Recorrencia quando o tipo for BillingByMeasuement
                if (IsEditingRecurrenceType(gridViewLines))
                    e.Cancel = line.IsBillingByMeasuement();

                // Changing the number of installments needs the user's confirmation. If the user
                // accepts, the line is marked as changed; if not, the edit is cancelled.
                if (IsModifyingQuantityOfInstallment(gridViewLines, line) && CanEditForm)
                {
                    if (UserAccept(line))
                        SetQuantityOfInstallmentsHasChanged(line);
                    else
                        e.Cancel = true;
                }

                // Guaranteed can only be edited on consumer contracts; otherwise the edit is
                // cancelled and the other checks are skipped.
                if (IsEditingGuaranteed(gridViewLines))
                {
                    if (!_additive.IsConstumerContract())
                    {
                        e.Cancel = true;
                        return;
                    }

                    //Não pode alterar linha do tipo Informativo de Venda para garantida
                    if (line.IsCalculationTypeReport())
                    {
                        // A sale-report line cannot be guaranteed, so Guaranteed and
                        // ChargeNegativeBalance are both cleared as well as the edit being
                        // cancelled.
                        SetTextOnStatusBar(LanguageExtension.i18n($"Linha com tipo de cálculo \"Informativo de Venda\" não pode ser \"Garantida\""));
                        line.Guaranteed = false;
                        line.ChargeNegativeBalance = false;
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in a message instead of escaping the grid event.
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Only lines created as new start out with the default apportionment; existing lines added
        /// to the list keep their flag. Errors go to the status bar.
        /// </summary>
        private void _gridViewEditableLines_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                ContractAdditiveLine line = e.item as ContractAdditiveLine;
                if (line == null) return;

                if (line.StateRecord == eState.New)
                    line.IsDefaultApportionment = true;
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// ItemCode opens the linked item object, while the other columns call this form's own
        /// click handlers for billing, apportionment, sale report ranges and limit values.
        /// </summary>
        private void SetLinkedButtonForLines()
        {
            gridViewLines.Columns[DI.Contracts.Additivies.ContractAdditiveLine.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);
            gridViewLines.Columns[ContractAdditiveLine.FieldsName.InstallmentsTotal].SetLinkedButton(BillingLinkedButtonClick, false);
            gridViewLines.Columns[ContractAdditiveLine.FieldsName.ApportionmentEffectiveId].SetLinkedButton(ApportionmentLinkedButtonClick, false);
            gridViewLines.Columns[ContractAdditiveLine.FieldsName.SaleReportValueSource].SetLinkedButton(LnkSaleRepRange_OnClick, false);
            gridViewLines.Columns[ContractAdditiveLine.FieldsName.CalculationTypeId].SetLinkedButton(LnkLimitValue_OnClick, false);
        }

        /// <summary>
        /// Any change to the line list, such as an add or a removal, recomputes the document total.
        /// </summary>
        private void _gridViewEditableLines_OnChangeList(object sender, EventArgs e)
        {
            try
            {
                RefreshDocTotal();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Runs after a cell value has been stored. The total is recomputed first. Usage and
        /// warehouse changes are copied into the line's apportionments. Although both columns are
        /// in the apportionment list, the else-if chain means they never rebuild the default
        /// apportionment; only the other listed columns do.
        /// </summary>
        private void gridViewLines_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                ContractAdditiveLine line = gridViewLines.GetSelected<ContractAdditiveLine>();
                if (line == null) return;

                RefreshDocTotal();
                if (DI.Contracts.Additivies.ContractAdditiveLine.FieldsName.UsageId.Equals(e.Column.FieldName))
                {
                    line.SetUsageInApportionments();
                }
                else if (DI.Contracts.Additivies.ContractAdditiveLine.FieldsName.WhsCode.Equals(e.Column.FieldName))
                {
                    line.SetWhsCodeInApportionments();
                }
                else if (IsColumnOfApportionment(e.Column.FieldName))
                {
                    RefreshDefaultApportionment(line);
                }

                if (e.Column.FieldName == ContractAdditiveLine.FieldsName.BillingType)
                    line.SetFields(line);

                // These checks test the grid's focused column, not e.Column, so they match the
                // column the user edited.
                if (IsEditingReadjustmentValueType(gridViewLines))
                    line.ValidReadjustmentValueType(true);

                if (IsEditingRecurrenceType(gridViewLines))
                    line.CreateInstalment();
                
                if (IsEditingCalculationType(gridViewLines))
                {
                    line.ValidCalculationType(true);
                    // Fields that depend on the calculation type are reset only after the new type
                    // passes validation.
                    line.SetFieldsByCalculationType();
                    
                    // Switching to the sale-report calculation type clears Guaranteed, matching
                    // the rule that is enforced when the editor opens.
                    if (line.IsCalculationTypeReport())
                        UncheckedGuaranteed(line, gridViewLines, e.RowHandle);
                }

                if (IsEditingGuaranteed(gridViewLines) && line.IsCalculationTypeReport())
                    UncheckedGuaranteed(line, gridViewLines, e.RowHandle);

                // A new date term changes when installments fall, so their dates are refreshed.
                if (IsEditingDateTerm(gridViewLines))
                    line.RefreshInstallmentDateTerms();

                if (IsEditingDueDate(gridViewLines))
                {
                    // Prorating from the last installment is on only when the setting is enabled
                    // and the line bills by contract. Only then can the installments be realigned
                    // to the contract end date, and a warning is shown when that realignment
                    // reports a change.
                    line.CalcDaysProratedFromLastInst = _setting.CalcDaysProratedFromLastInst && line.IsBillingByContract();
                    if (line.ShouldCalcCalcDaysProratedFromLastInst())
                        if (_additive.RefreshInstallmentsByDateEnd(_contract.DateEnd.Date, line))
                            SetTextOnStatusBar(LanguageExtension.i18n("A data das parcelas foram reajustadas de acordo com o vencimento base e fim do contrato"), BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Warning);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// With more than one apportionment, all of them are deleted and a single default is
        /// created from the card code and company. With zero or one, the default is refreshed in
        /// place, and each apportionment is marked modified so that the refreshed values count as
        /// changes.
        /// </summary>
        private void RefreshDefaultApportionment(ContractAdditiveLine line)
        {
            if (line.Apportionments.Count > 1)
                line.DeleteApportionmentsAndCreateDefault(txtCardCode.Text, txtCompanyId.EditValue.To<int>());
            else
            {
                // The line is flagged as using the default apportionment only while the form is
                // editable.
                if (CanEditForm)
                    line.IsDefaultApportionment = true;
                line.RefreshDefaultApportionment(txtCardCode.Text, txtCompanyId.EditValue.To<int>());
                line.Apportionments.ForEach(c => c.SetModifyState());
            }
        }

        /// <summary>
        /// Lists the columns whose edits affect apportionment. The list is rebuilt on every call
        /// and matched with exact, case-sensitive equality.
        /// </summary>
        private bool IsColumnOfApportionment(string columnName)
        {
            List<string> cols = new List<string>()
            {
                DI.Contracts.Additivies.ContractAdditiveLine.FieldsName.ItemCode,
                DI.Contracts.Additivies.ContractAdditiveLine.FieldsName.ItemName,
                DI.Contracts.Additivies.ContractAdditiveLine.FieldsName.PriceUnit,
                DI.Contracts.Additivies.ContractAdditiveLine.FieldsName.Quantity,
                DI.Contracts.Additivies.ContractAdditiveLine.FieldsName.UsageId,
                ContractAdditiveLine.FieldsName.BillingType,
                ContractAdditiveLine.FieldsName.RecurrenceType,
                ContractAdditiveLine.FieldsName.InstallmentsTotal,
                ContractAdditiveLine.FieldsName.BirthdayDate,
                ContractAdditiveLine.FieldsName.WhsCode,
            };

            return cols.Exists(c => c == columnName);
        }

        private void RefreshDocTotal()
        {
            // Lines marked Removed are left out of the sum; for example, balances of 100, 50 and a
            // removed 30 give a DocTotal of 150.
            _additive.DocTotal = _additive.Lines.Where(c => c.StateRecord != eState.Removed).Sum(c => c.LineTotalBalance);
            // The new total is pushed to its bound control, since setting the property alone does
            // not refresh the display.
            _bind.FillControl(_additive.Collumns[ContractAdditive.FieldsName.DocTotal]);
        }

        /// <summary>
        /// Field names returned here are removed from the grid once FormatGridLines has finished
        /// configuring it.
        /// </summary>
        private List<string> GetInvisibleColumns()
        {
            List<string> InvisibleColumns = new List<string>()
            {
                ContractAdditiveLine.FieldsName.Id,
                ContractAdditiveLine.FieldsName.ContractAdditiveId,
                ContractAdditiveLine.FieldsName.ContractId,
                ContractAdditiveLine.FieldsName.AdditiveNewQuantityBalance,
                ContractAdditiveLine.FieldsName.AdditivePercent,
                ContractAdditiveLine.FieldsName.AdditiveQuantity,
                ContractAdditiveLine.FieldsName.AdditivePriceUnit,
                ContractAdditiveLine.FieldsName.AdditiveLineTotal,
                ContractAdditiveLine.FieldsName.AdditiveNewQuantityBalance,
                ContractAdditiveLine.FieldsName.AdditiveNewTotalBalance,
                ContractAdditiveLine.FieldsName.TypeId,
                ContractAdditiveLine.FieldsName.MinimumValue,
                ContractAdditiveLine.FieldsName.MinimumValueTypeId,
                ContractAdditiveLine.FieldsName.DateBillingBase,
                ContractAdditiveLine.FieldsName.GuaranteedSeq,
                ContractAdditiveLine.FieldsName.ParticipationPercent,
                ContractAdditiveLine.FieldsName.ByParticipation,
                ContractAdditiveLine.FieldsName.Prorated,
                ContractAdditiveLine.FieldsName.AutomaticBilling,
                ContractAdditiveLine.FieldsName.ProratedBaseValue,
                ContractAdditiveLine.FieldsName.SaleRepRangeType,
                ContractAdditiveLine.FieldsName.SaleReportValueBase,
                ContractAdditiveLine.FieldsName.CondominiumIndexTypeId,
                ContractAdditiveLine.FieldsName.DueDateBaseDay,
                ContractAdditiveLine.FieldsName.DateBillingBaseDay,
            };
            return InvisibleColumns;
        }

        /// <summary>
        /// Binds the company id and name text boxes to a choose-from-list over the company source.
        /// The list shows id, name and company database. RefreshDefaultApportionment later reads
        /// the company id chosen here.
        /// </summary>
        private void FormatCompany()
        {
            CompanySource ct = DBContractOne.CreateObject<CompanySource>();
            TableQuery tq = new TableQuery(ct, false);

            ChooseFromListHelper ch = new ChooseFromListHelper(txtCompanyId, txtCompanyName, tq, CompanySource.FieldsName.Id
                                                               , CompanySource.FieldsName.CompanyName, LanguageExtension.i18n("Empresas"));
            ch.VisbleColumns.Add(CompanySource.FieldsName.Id);
            ch.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            ch.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);
        }

        private void ApportionmentLinkedButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                ContractAdditiveLine line = GetLine();
                // The line is validated before the dialog opens; if validation throws, its message
                // goes to the status bar and the dialog is not shown.
                _additive.ValidateApportionment(line);

                // The dialog is modal, owned by this form and disposed when it closes; it receives
                // the whole additive, not just the line.
                using (Additivies.ContractAdditiveContractAdditiveApportionmentForm frm = new Additivies.ContractAdditiveContractAdditiveApportionmentForm(_additive, true))
                    frm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }
    }
}
