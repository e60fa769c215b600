/*
 * Handles the contract manager form's navigation-bar commands and the contract grid's events. The
 * status links and the search box reload the contract grid through FillContract, passing the
 * current connection's user name. New, edit, cancel, activate and lock act on the contract whose
 * row is focused in gridViewContract: the row gives an id, and _contractQry loads the Contract for
 * that id. ShowContract opens a ContractForm without blocking. When that form closes with OK, it
 * reloads the grid filtered by the saved contract's id and moves focus back to that row. Each
 * handler catches exceptions and reports them through the base form's ShowMessageError.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraNavBar;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using Obberel.UI;
using DataGrid = Obberel.UI.DataGrid;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Windows.Forms;
using TableAdapterDateTime = ContractOne.DI.Helpers.AdapterHelper.TableAdapterDateTime;

namespace ContractOne.UI.Contracts
{
    public partial class ContractManagerForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Passes ContractStatusEnum.None with the current user name. The active, pending and
        /// disapproved links below differ only in the status value they pass.
        /// </summary>
        private void navBarItemContractAll_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillContract(ContractStatusEnum.None, Connection.Instance.ConnectionParameter.UserName);
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        private void navBarItemContractActive_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillContract(ContractStatusEnum.Active, Connection.Instance.ConnectionParameter.UserName);
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        private void navBarItemContractPending_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillContract(ContractStatusEnum.PendenteAprovacao, Connection.Instance.ConnectionParameter.UserName);
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        private void navBarItemContractRepproval_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillContract(ContractStatusEnum.Disapproved, Connection.Instance.ConnectionParameter.UserName);
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }


        private void navBarItemContractNew_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // The new contract gets its DateStart from DataBaseAdapter.GetServerDate before
                // the form opens, so the form starts with that date filled in.
                var contract = DBContractOne.CreateObject<Contract>();
                contract.DateStart = DataBaseAdapter.GetServerDate();
                ShowContract(contract, BoFormMode.New);
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        private void navBarItemContractEdit_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.ContractEdit, PermissionType.Search, true);
                var contract = this.GetContractSelected();
                // The wait cursor is set after the null check, so a null return leaves it as it
                // is. The default cursor is restored only on the later paths and in the catch.
                if (contract == null) return;
                SetCursor(Cursors.WaitCursor);
                // Fills the contract loaded by GetContractSelected, together with its lines. A
                // false result leaves the form closed and puts a not-found message in the status
                // bar instead.
                if (_contractQry.FillContractAndLinesBySettingParams(contract))
                {
                    ShowContract(contract, BoFormMode.Update);
                }
                else
                {
                    base.SetTextOnStatusBar(LanguageExtension.i18n("Contrato não encontrado"), BoMessageTime.Medium, BoStatusBarMessageType.Error);
                }
                // Both branches reach this line, so the cursor is reset whether or not the
                // contract was found.
                SetCursor(Cursors.Default);
            }
            catch (Exception ex)
            {
                SetCursor(Cursors.Default);
                base.ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Reads the focused row's id through GetContractIdSelected and loads the matching contract
        /// with _contractQry.GetContractById. Callers treat a null result as nothing to act on and
        /// return early.
        /// </summary>
        private Contract GetContractSelected(bool showException = true)
        {
            int contractId = GetContractIdSelected();
            if (decimal.Zero.Equals(contractId))
            {
                if (showException) base.SetTextOnStatusBar(LanguageExtension.i18n("Por favor, selecione um contrato."), BoMessageTime.Medium, BoStatusBarMessageType.Error);
                return null;
            }
            return _contractQry.GetContractById(contractId);
        }
        private int GetContractIdSelected()
        {
            // Returns 0 when the grid has no focused data row. Otherwise it reads the row's Id
            // column with Field<int>, so a DBNull in that column throws instead of giving 0.
            DataRow dataRow = this.gridViewContract.GetFocusedDataRow();
            if (dataRow == null) return 0;
            return dataRow.Field<int>(Contract.FieldsName.Id);
        }

        /// <summary>
        /// Unlike the contract grid, an empty selection here throws by default. A 0 is returned
        /// only when showException is false.
        /// </summary>
        private int GetContractLineIdSelected(bool showException = true)
        {
            DataRow dataRow = this.gridViewContractLines.GetFocusedDataRow();
            if (dataRow == null)
            {
                if (showException) throw new Exception(LanguageExtension.i18n("Nenhuma linha selecionada"));
                return 0;
            }
            return dataRow.Field<int>(ContractOne.DI.Contracts.ContractLineAbstract.FieldsName.Id);
        }

        private void navBarItemContractCancel_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.ContractCancel, PermissionType.Search, true);
                var contract = this.GetContractSelected();
                if (contract == null) return;
                DialogResult confirm = base.MessageBox(LanguageExtension.i18n("Deseja cancelar o contrato selecionado?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (confirm != DialogResult.Yes) return;
                // The grid is reloaded with the status the contract holds after Cancel, so the
                // list that now holds the cancelled contract is shown.
                contract.Cancel();
                FillContract(contract.ContractStatusEnum, Connection.Instance.ConnectionParameter.UserName);
                base.ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A draft is always opened as New, and its StateRecord is set to New, whatever mode the
        /// caller asked for. The closing handler captures this adjusted formMode.
        /// </summary>
        public void ShowContract(Contract contract, BoFormMode formMode)
        {
            if (contract.IsDraft())
            {
                contract.StateRecord = eState.New;
                formMode = BoFormMode.New;
            }

            var form = new ContractForm(contract, formMode);
            // Show returns at once, so the method returns before the user is done. The grid
            // refresh happens later in the FormClosed handler, not after this call.
            form.Show();
            form.FormClosed += (s, e1) =>
            {
                // Nothing is refreshed if the contract form was not confirmed with OK, or if this
                // manager form was disposed while the contract form was still open.
                if (form.DialogResult != DialogResult.OK || this.IsDisposed) return;
                this.gridViewContract.Focus();
                if (BoFormMode.New == formMode || BoFormMode.Update == formMode)
                {
                    // For contract id 42, the grid is reloaded with "42" as the search text. The
                    // Id column is then focused and an incremental search for "42" runs in it,
                    // which moves focus onto that contract's row.
                    FillContract(ContractStatusEnum.None, Connection.Instance.ConnectionParameter.UserName, contract.Id.ToString());
                    this.gridViewContract.FocusedColumn = this.gridViewContract.Columns[Contract.FieldsName.Id];
                    gridViewContract.StartIncrementalSearch(contract.Id.ToString());
                    // Only a newly created contract refreshes the sub grids here. For an update,
                    // the sub grids are left as they were.
                    if (BoFormMode.New == formMode)
                        FillContractSubGrids(true);
                }

            };
        }
        /// <summary>
        /// Every change of the focused contract row refreshes the sub grids, and an error is shown
        /// instead of being thrown out of the grid event.
        /// </summary>
        private void gridViewContract_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillContractSubGrids(true);
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        private void FillApprovalFlows(DataGrid grid, int docId, ApprovalPlaceEnum place)
        {
            // The repository result is assigned to DataSource as returned. The second argument is
            // always 0 in this method and in FillApprovalFlowsDisagreement.
            grid.DataSource = _approvalFlowRepository.GetApprovalFlowsAsync(docId, 0, place);
        }
        private void FillApprovalFlowsDisagreement(int docId, ApprovalPlaceEnum place)
        {
            // Clearing the DataSource first makes the grid drop its current binding before the new
            // result is attached.
            this.viewDisagreementApproval.GridControl.DataSource = null;
            this.viewDisagreementApproval.GridControl.DataSource = _approvalFlowRepository.GetApprovalFlowsAsync(docId, 0, place);
        }
        private void FillContractLines(Contract contract)
        {
            this.dataGridContractLines.DataSource = null;
            this.dataGridContractLines.DataSource = _contractQry.GetContractLinesDataAndAdditiveField(contract.Id, _dimensionService, _userFieldHelper);
            // Currency formatting runs after the rebind, using ApprovalPlaceEnum.Contract and the
            // same contract.
            FormatCurrenciesIngrid(ApprovalPlaceEnum.Contract, contract);
        }
        /// <summary>
        /// For each contract line, it copies every public property into an ExpandoObject by
        /// reflection. It then adds a DateAdd value read from the ContractAdditive record whose Id
        /// equals the line's ContractAdditiveId. This runs one query per line, and an empty list
        /// returns an empty result.
        /// </summary>
        private dynamic FillAdditiveColumnsOnContractLines(List<ContractLine> contractLines)
        {
            dynamic result = contractLines;
            List<dynamic> listJsonNames = new List<dynamic>();
            for (int i = 0; i < contractLines.Count; i++)
            {
                dynamic ExpandoObject = new ExpandoObject();
                IDictionary<string, Object> FieldRow = (IDictionary<string, Object>)ExpandoObject;
                foreach (var property in result[i].GetType().GetProperties())
                {
                    FieldRow.Add(property.Name, property.GetValue(result[i])); //adicionando os campos a serem utilizados nas regras;
                }

                var contractAdditive = DBContractOne.CreateObject<ContractAdditive>();
                TableQuery query = new TableQuery(contractAdditive, true, "T0");
                WhereCollection where = query.Where;
                TableAdapterFieldCollection fields = new TableAdapterFieldCollection();
                where.Add(new QueryParam(contractAdditive.Collumns[ContractAdditive.FieldsName.Id], eCondition.Equal, result[i].ContractAdditiveId));
                fields.Add(contractAdditive.Collumns[ContractAdditive.FieldsName.DateAdd]);
                query.Fields.AddRange(fields);
                // The alias returns the selected DateAdd column under TableAdapterDateTime's
                // DateTimeColumn name, which FillCollection<TableAdapterDateTime> reads below.
                contractAdditive.Collumns[ContractAdditive.FieldsName.DateAdd].Alias = TableAdapterDateTime.FieldsName.DateTimeColumn;

                var obj = contractAdditive.FillCollection<TableAdapterDateTime>(query);
                // DateAdd becomes null when no additive record matches the line's
                // ContractAdditiveId.
                ExpandoObject.DateAdd = obj.FirstOrDefault()?.DateTimeColumn;

                listJsonNames.Add(ExpandoObject);
            }
            return listJsonNames;
        }
        private void editTextSearch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter searches all statuses for the typed text and then calls
                // FillContractSubGrids with false, unlike the focus-change handler, which passes
                // true.
                if (e.KeyCode == Keys.Enter)
                {
                    FillContract(ContractStatusEnum.None, Connection.Instance.ConnectionParameter.UserName, editTextSearch.Text);
                    FillContractSubGrids(false);
                }
                // The Down key moves input focus from the search box into the contract grid.
                if (e.KeyCode == Keys.Down) this.dataGridContract.Select();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        private void navBarItemContractActivate_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                var contract = GetContractSelected();
                if (contract == null) return;
                // Reloads the contract by key before the customer and sales-document checks, so
                // those checks use the values it holds after the reload.
                contract.GetByKey();
                var msgConfirm = LanguageExtension.i18n("Deseja ativar o contrato selecionado?");
                // For a customer contract tied to a sales document, the confirmation adds a second
                // line naming that document by its DocEntrySbo.
                if (contract.IsConstumerContract() && contract.IsDocumentSale())
                    msgConfirm = LanguageExtension.i18n("Deseja ativar o contrato selecionado?{0}Essa ação irá fechar as linhas do Pedido/Cotação de venda [{1}] cujos itens não controlam estoque.", Environment.NewLine, contract.DocEntrySbo);

                DialogResult confirm = base.MessageBox(msgConfirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (confirm != DialogResult.Yes) return;
                contract.Active();
                // Reloads using the status the contract holds after Active, which shows the list
                // the activated contract now belongs to.
                FillContract(contract.ContractStatusEnum, Connection.Instance.ConnectionParameter.UserName);
                base.ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }

        private void navBarItemContractLock_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                BlockOrUnlockContract();
            }
            catch (Exception ex)
            {
                SetCursor(Cursors.Default);
                base.ShowMessageError(ex);
            }
            finally
            {
                // The finally block restores the default cursor on every path. The reset in catch
                // makes the error message appear with the normal cursor.
                SetCursor(Cursors.Default);
            }
        }
    }

}
