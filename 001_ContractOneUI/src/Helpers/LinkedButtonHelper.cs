/*
 * Wires "open the linked record" buttons so that clicking one opens the record behind the value
 * shown next to it. There are two kinds of wiring. For a LinkedButton paired with an EditText, the
 * click reads the editor's current value as an integer id, and the button is shown only while that
 * editor holds a value. For a grid column, SetLinkedButton attaches a handler that reads the id
 * from the focused row. Both kinds hand the id to a private Show method, which loads the entity
 * through DBContractOne and opens its form non-modally.
 */
using System;
using ContractOne.DI;
using ContractOne.DI.Factory;
using ContractOne.DI.Budget;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.ContractModifications;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Supply;
using ContractOne.DI.Supply.Quotations;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments;
using ContractOne.UI.Budget;
using ContractOne.UI.Contracts;
using ContractOne.UI.Contracts.Additivies;
using ContractOne.UI.Supply;
using ContractOne.UI.Undertakings;
using ContractOne.UI.Undertakings.Products.ExpenseApportionments;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System.Data;
using ContractOne.DI.Measurements;
using Obberel.DI;
using ContractOne.Common.Localizations;
using ContractOne.UI.Settings.DefaultReasons;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using ContractOne.UI.Measurements;
using ContractOne.Common.Enums;

namespace ContractOne.UI.Helpers
{
    /// <summary>
    /// Holds no fields; every Set method only subscribes handlers, so the same instance can wire
    /// any number of controls and each wiring stays alive with the controls it was attached to.
    /// </summary>
    public class LinkedButtonHelper
    {
        /// <summary>
        /// The editor is read when the button is clicked, not when this runs, so the id opened is
        /// whatever the editor holds at that moment.
        /// </summary>
        internal void SetContract(LinkedButton linkedButton, EditText editText)
        {
            linkedButton.Click += (sender, args) => ShowContract(editText.EditValue.To<int>());
            // Visibility is set once now and again on each EditValueChanged, so the button is
            // hidden whenever the editor is cleared to null.
            linkedButton.Visible = editText.EditValue != null;
            editText.EditValueChanged += (o, e) =>
            {
                linkedButton.Visible = editText.EditValue != null;
            };
        }

        /// <summary>
        /// Puts the button on the column named by contractFieldName; that column's cells are
        /// expected to contain contract ids.
        /// </summary>
        internal void SetContract(DevExpress.XtraGrid.Views.Grid.GridView requestView, string contractFieldName)
        {
            requestView.Columns[contractFieldName].SetLinkedButton((a, b) =>
            {
                try
                {
                    // FocusedValue is the focused cell's value, which is the contract id when the
                    // button in that column was pressed; conversion or load errors go to the
                    // hosting form's error message.
                    var contractId = requestView.FocusedValue.To<int>();
                    ShowContract(contractId);
                }
                catch (Exception exception)
                {
                    (requestView.GridControl.FindForm() as Obberel.UI.Form).ShowMessageError(exception);
                }
            });
        }

        internal void SetContractAdditive(DevExpress.XtraGrid.Views.Grid.GridView requestView, string contractAdditiveIdFieldName)
        {
            requestView.Columns[contractAdditiveIdFieldName].SetLinkedButton((a, b) =>
            {
                try
                {
                    var contractAddId = requestView.FocusedValue.To<int>();
                    ShowContractAdditive(contractAddId);
                }
                catch (Exception exception)
                {
                    (requestView.GridControl.FindForm() as Obberel.UI.Form).ShowMessageError(exception);
                }
            });
        }

        /// <summary>
        /// Picks one of three forms for an additive; if the key finds nothing, nothing opens and no
        /// message is shown.
        /// </summary>
        private void ShowContractAdditive(int contractAddId)
        {
            var contractAdditive = DBContractOne.GetByKey<ContractAdditive>(contractAddId);
            if (contractAdditive == null)
                return;

            // The distribution value readjustment check comes first, so such an additive opens its
            // own form even if it would also qualify for the provider form.
            if (contractAdditive.IsProcessDistributionValueReadjustment())
                new ContractAdditiveDistributionValueReadjustmentForm(contractAdditive).Show();
            else
            {
                // Provider additives open read-only in OK mode with ContractAdditiveForm; all
                // remaining additives use the customer form.
                if (contractAdditive.ShouldOpenAdditiveProvider())
                    new ContractAdditiveForm(contractAdditive, BoFormMode.fm_OK_MODE).Show();
                else
                    new ContractAdditiveCustomerForm(contractAdditive).Show();
            }
        }

        /// <summary>
        /// Opens an empty batch form; it takes no id and needs no prior wiring.
        /// </summary>
        public void ShowContractAdditiveBatch()
        {
            new ContractAdditiveBatchForm().Show();
        }

        /// <summary>
        /// Public entry point that other screens can call with a known contract id; every error is
        /// caught and reported through Program.ShowMessageError.
        /// </summary>
        public void ShowContract(int contractId)
        {
            try
            {
                var contractQuery = new ContractQuery();
                // A blank contract is created and given only the id;
                // FillContractAndLinesBySettingParams then loads the header and lines into that
                // same object and returns whether it found the contract.
                var contract = DBContractOne.CreateObject<Contract>();
                contract.Id = contractId;
                // On false the user gets only a status bar text, not a dialog, and no form is
                // opened.
                if (contractQuery.FillContractAndLinesBySettingParams(contract))
                {
                    var form = new ContractForm(contract, BoFormMode.fm_OK_MODE);
                    form.Show();
                }
                else
                    Application.GetInstance().SetTextOnStatusBar("Contrato não encontrado".i18n());
            }
            catch (Exception e)
            {
                Program.ShowMessageError(e);
            }
        }

        /// <summary>
        /// Same editor-driven wiring as SetContract, but the click opens a pattern through
        /// ShowPattern.
        /// </summary>
        internal void SetPattern(LinkedButton linkedButton, EditText editText)
        {
            linkedButton.Click += (sender, args) => ShowPattern(editText.EditValue.To<int>());
            linkedButton.Visible = editText.EditValue != null;
            editText.EditValueChanged += (o, e) =>
            {
                linkedButton.Visible = editText.EditValue != null;
            };
        }

        /// <summary>
        /// Has no try/catch of its own, so an exception from loading or building the form
        /// propagates out of the button's Click handler.
        /// </summary>
        private void ShowPattern(int patternId)
        {
            var pattern = DBContractOne.GetByKey<Pattern>(patternId, "Contrato".i18n());
            var patternForm = new PatternForm(pattern);
            patternForm.Show();
        }

        /// <summary>
        /// Same editor-driven wiring, opening a budget; visibility follows the editor's value.
        /// </summary>
        internal void SetBudget(LinkedButton linkedButton, EditText editText)
        {
            linkedButton.Click += (sender, args) => ShowBudget(editText.EditValue.To<int>());
            linkedButton.Visible = editText.EditValue != null;
            editText.EditValueChanged += (o, e) =>
            {
                linkedButton.Visible = editText.EditValue != null;
            };
        }

        /// <summary>
        /// Loads the budget by key and opens BudgetForm with it, without a form mode argument.
        /// </summary>
        private void ShowBudget(int budgetId)
        {
            var budget = DBContractOne.GetByKey<DI.Budget.Budget>(budgetId, "Contrato".i18n());
            var budgetForm = new BudgetForm(budget);
            budgetForm.Show();
        }

        /// <summary>
        /// Grid wiring for purchase requests: the focused cell's value is taken as the request id.
        /// </summary>
        internal void SetRequest(DevExpress.XtraGrid.Views.Grid.GridView gridView, string fieldName)
        {
            gridView.Columns[fieldName].SetLinkedButton((a, b) =>
            {
                try
                {
                    var linkedObject = gridView.FocusedValue.To<int>();
                    ShowRequest(linkedObject);
                }
                catch (Exception exception)
                {
                    (gridView.GridControl.FindForm() as Obberel.UI.Form).ShowMessageError(exception);
                }
            });
        }

        /// <summary>
        /// Opens the request read-only in OK mode; errors are shown through
        /// Program.ShowMessageError rather than through the grid's form.
        /// </summary>
        private void ShowRequest(int requestId)
        {
            try
            {
                var request = DBContractOne.GetByKey<RequestPurchase>(requestId, "Requisição".i18n());
                var form = new RequestForm(request, BoFormMode.fm_OK_MODE);
                form.Show();
            }
            catch (Exception e)
            {
                Program.ShowMessageError(e);
            }
        }

        /// <summary>
        /// Shared by both SetUndertaking overloads; note that UndertakingForm takes the mode first
        /// and the entity second.
        /// </summary>
        private void ShowUndertaking(int undertakingId)
        {
            try
            {
                var undertaking = DBContractOne.GetByKey<Undertaking>(undertakingId, "Empreendimento".i18n());
                var form = new UndertakingForm(BoFormMode.fm_OK_MODE, undertaking);
                form.Show();
            }
            catch (Exception e)
            {
                Program.ShowMessageError(e);
            }
        }

        /// <summary>
        /// Opens the expense apportionment in OK mode without any error handling here; the grid
        /// overload catches for it, the editor overload does not.
        /// </summary>
        private void ShowExpApportionment(int expAppId)
        {
            var expApp = DBContractOne.GetByKey<ExpenseApportionment>(expAppId);
            var expAppForm = new ExpenseApportionmentEditForm(expApp, BoFormMode.fm_OK_MODE);
            expAppForm.Show();
        }

        /// <summary>
        /// Unlike the other Show methods, nothing is loaded here: the id goes straight to
        /// DefaultReasonForm, which opens in edit mode.
        /// </summary>
        private void ShowDefaultReason(int defReasonId)
        {
            var form = new DefaultReasonForm(BoFormMode.fm_EDIT_MODE, defReasonId);
            form.Show();
        }

        /// <summary>
        /// Loads a contract modification and its lines, then opens it in edit mode; a missing
        /// header ends the method silently.
        /// </summary>
        private void ShowContractModification(int id)
        {
            var contractModification = DBContractOne.GetByKey<ContractModification>(id);
            if (contractModification == null)
                return;
            // The lines are fetched in a separate query filtered on ContractModificationId equal
            // to id and assigned before the form is built, so the form receives header and lines
            // together.
            contractModification.Lines = DBContractOne.GetAll<ContractModificationLine>(
                new System.Collections.Generic.KeyValuePair<string, object>(ContractModificationLine.FieldsName.ContractModificationId, id));
            var form = new ContractModificationForm(contractModification, BoFormMode.fm_EDIT_MODE);

            form.Show();
        }

        /// <summary>
        /// Quotation wiring for an editor; unlike the other editor overloads, the click is wrapped
        /// in try/catch and shows errors through the form that contains the button.
        /// </summary>
        internal void SetQuotation(LinkedButton linkedButton, EditText quoationIdEdit)
        {
            linkedButton.Click += (sender, args) => {
                try
                {
                    ShowQuotation(quoationIdEdit.EditValue.To<int>());
                }
                catch (Exception e)
                {
                    (linkedButton.FindForm() as Obberel.UI.Form).ShowMessageError(e);
                }
            };
            // Visibility starts from the current value and is kept in step by the EditValueChanged
            // handler below.
            linkedButton.Visible = quoationIdEdit.EditValue != null;
            quoationIdEdit.EditValueChanged += (o, e) => {
                linkedButton.Visible = quoationIdEdit.EditValue != null;
            };
        }

        /// <summary>
        /// Shared by both SetQuotation overloads; loads the quotation, sets its record state, then
        /// opens QuotationForm.
        /// </summary>
        private void ShowQuotation(int quotationId)
        {
            try
            {
                var quotation = DBContractOne.GetByKey<ContractOne.DI.Supply.Quotations.Quotation>(quotationId, "Cotação".i18n());
                // The state is assigned before the form is constructed, so QuotationForm receives
                // it already set: srOpen while IsNotFinalized returns true, otherwise srClosed.
                quotation.StateRecord = quotation.IsNotFinalized(quotation) ? eState.srOpen : eState.srClosed;
                var form = new QuotationForm(quotation);
                form.Show();
            }
            catch (Exception e)
            {
                Program.ShowMessageError(e);
            }
        }

        /// <summary>
        /// Grid overload for quotations; the focused cell's value is the quotation id.
        /// </summary>
        internal void SetQuotation(DevExpress.XtraGrid.Views.Grid.GridView gridView, string fieldName)
        {
            gridView.Columns[fieldName].SetLinkedButton((a, b) =>
            {
                try
                {
                    var linkedObject = gridView.FocusedValue.To<int>();
                    ShowQuotation(linkedObject);
                }
                catch (Exception exception)
                {
                    (gridView.GridControl.FindForm() as Obberel.UI.Form).ShowMessageError(exception);
                }
            });
        }

        /// <summary>
        /// Editor wiring for measurements; the click has no try/catch here, but ShowMeasurement
        /// catches its own errors.
        /// </summary>
        internal void SetMeasurement(LinkedButton linkedButton, EditText editText)
        {
            linkedButton.Click += (sender, args) => ShowMeasurement(editText.EditValue.To<int>());
            linkedButton.Visible = editText.EditValue != null;
            editText.EditValueChanged += (o, e) =>
            {
                linkedButton.Visible = editText.EditValue != null;
            };
        }

        /// <summary>
        /// Grid overload where the button column itself holds the measurement id.
        /// </summary>
        internal void SetMeasurement(DevExpress.XtraGrid.Views.Grid.GridView gridViewMsr, string measurementFieldName)
        {
            gridViewMsr.Columns[measurementFieldName].SetLinkedButton((a, b) =>
            {
                try
                {
                    var measurementId = gridViewMsr.FocusedValue.To<int>();
                    ShowMeasurement(measurementId);
                }
                catch (Exception exception)
                {
                    (gridViewMsr.GridControl.FindForm() as Obberel.UI.Form).ShowMessageError(exception);
                }
            });
        }

        /// <summary>
        /// Variant for grids whose button column shows something other than the id: the id is read
        /// from the focused DataRow's column named by MeasurementID. For example, with a button on
        /// a number column and MeasurementID set to an id column holding 42, measurement 42 opens.
        /// </summary>
        internal void SetMeasurement(DevExpress.XtraGrid.Views.Grid.GridView gridViewMsr, string measurementFieldName, string MeasurementID)
        {
            gridViewMsr.Columns[measurementFieldName].SetLinkedButton((a, b) =>
            {
                try
                {
                    // GetFocusedDataRow works only when the grid is bound to DataRow-backed data;
                    // any failure lands in the catch below.
                    DataRow activeRowSelected = gridViewMsr.GetFocusedDataRow();
                    int IdMedicao = activeRowSelected[MeasurementID].To<int>();
                    ShowMeasurement(IdMedicao);
                }
                catch (Exception exception)
                {
                    (gridViewMsr.GridControl.FindForm() as Obberel.UI.Form).ShowMessageError(exception);
                }
            });          
        }

        /// <summary>
        /// Public so other screens can open a measurement directly; it opens in edit mode, and load
        /// errors are reported through Program.ShowMessageError.
        /// </summary>
        public void ShowMeasurement(int measurementId)
        {
            try
            {
                var measurement = DBContractOne.GetByKey<Measurement>(measurementId, "Medição".i18n());
                var measurementForm = new MeasurementForm(measurement, BoFormMode.fm_EDIT_MODE);
                measurementForm.Show();
            }
            catch (Exception e)
            {
                Program.ShowMessageError(e);
            }
        }

        /// <summary>
        /// Editor wiring for contract disagreements; the click is not wrapped in try/catch, so
        /// errors from ShowDisagreement surface from the handler.
        /// </summary>
        internal void SetDisagreement(LinkedButton linkedButton, EditText editText)
        {
            linkedButton.Click += (sender, args) => ShowDisagreement(editText.EditValue.To<int>());
            linkedButton.Visible = editText.EditValue != null;
            editText.EditValueChanged += (o, e) =>
            {
                linkedButton.Visible = editText.EditValue != null;
            };
        }

        /// <summary>
        /// Grid overload for disagreements, reading the id from the focused cell.
        /// </summary>
        internal void SetDisagreement(DevExpress.XtraGrid.Views.Grid.GridView requestView, string fieldName)
        {
            requestView.Columns[fieldName].SetLinkedButton((a, b) =>
            {
                try
                {
                    var linkedObject = requestView.FocusedValue.To<int>();
                    ShowDisagreement(linkedObject);
                }
                catch (Exception exception)
                {
                    (requestView.GridControl.FindForm() as Obberel.UI.Form).ShowMessageError(exception);
                }
            });
        }

        /// <summary>
        /// Two loads are needed: the disagreement by key, then its contract through ContractQuery
        /// using the disagreement's ContractId, because the form choice depends on the contract.
        /// </summary>
        private void ShowDisagreement(int disagreementId)
        {
            var disagreementContract = DBContractOne.GetByKey<DisagreementContract>(disagreementId, "distrato");
            var contract = new ContractQuery().GetContractById(disagreementContract.ContractId);

            // Provider contracts open DisagreementContractForm, which is given the whole contract
            // plus the disagreement.
            if (contract.IsProviderContract())
            {
                var disagreementContractForm = new DisagreementContractForm(contract, BoFormMode.fm_EDIT_MODE, disagreementContract);
                disagreementContractForm.Show();
            }
            else
            {
                // Customer contracts get a form that takes the disagreement and only the
                // contract's Currency.
                var disagreementContractCustomerForm = new DisagreementContractCustomerForm(disagreementContract, BoFormMode.fm_EDIT_MODE, contract.Currency);
                disagreementContractCustomerForm.Show();
            }
        }

        /// <summary>
        /// Asks the application to perform a linked button action; linkedObjectId is cast to
        /// BoLinkedObject, and documentCode is sent as the sole element of Values.
        /// </summary>
        public void ShowDocument(object sender, object documentCode, int linkedObjectId)
        {
            var app = Application.GetInstance();
            try
            {
                // Any failure appears only as status bar text, not as an error dialog.
                app.PeformLinkedButton(sender, new Obberel.UI.LinkedButtonEventArgs
                {
                    LinkedObjectType = (Obberel.UI.BoLinkedObject)linkedObjectId,
                    Values = new System.Collections.Generic.List<object> { documentCode }
                });
            }
            catch (Exception e)
            {
                app.SetTextOnStatusBar(e.Message);
            }
        }

        /// <summary>
        /// Each click assigns LinkedObjectType from linkedObjectId to the button; the button's own
        /// behaviour, not this helper, decides what is then opened.
        /// </summary>
        internal void SetDocument(LinkedButton linkedButton, EditText editText, int linkedObjectId)
        {
            linkedButton.Click += (sender, args) =>
            {
                try
                {
                    linkedButton.LinkedObjectType = (BoLinkedObject)linkedObjectId;
                }
                catch (Exception e)
                {
                    Program.ShowMessageError(e);
                }
            };
            // Visibility follows the editor in the same way as the other editor overloads.
            linkedButton.Visible = editText.EditValue != null;
            editText.EditValueChanged += (o, e) =>
            {
                linkedButton.Visible = editText.EditValue != null;
            };
        }

        /// <summary>
        /// Puts a button on the Contract.FieldsName.BlockingReason column that opens the block
        /// history of the focused row's contract.
        /// </summary>
        public void SetBlockHist(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            var app = Obberel.UI.Application.GetInstance();
            try
            {
                view.Columns[Contract.FieldsName.BlockingReason].SetLinkedButton((sender, args) =>
                {
                    var contractId = view.GetFocusedRowCellValue(Contract.FieldsName.Id);
                    // The id comes from the row's Contract.FieldsName.Id cell, not from the
                    // clicked column; a null cell passes 0, so a row without an id still opens the
                    // form with 0.
                    var contractBlockHistForm = new ContractBlockHistForm(contractId?.To<int>() ?? 0);
                    contractBlockHistForm.Show();
                });
            }
            catch (Exception e)
            {
                app.SetTextOnStatusBar(e.Message);
            }
        }

        /// <summary>
        /// Same as the overload above, but the named column supplies both the button and the
        /// contract id.
        /// </summary>
        public void SetBlockHist(DevExpress.XtraGrid.Views.Grid.GridView view, string fieldName)
        {
            var app = Obberel.UI.Application.GetInstance();
            try
            {
                view.Columns[fieldName].SetLinkedButton((sender, args) =>
                {
                    // Here the clicked column itself holds the id; a null value falls back to 0 in
                    // the same way.
                    var contractId = view.GetFocusedRowCellValue(fieldName);
                    var contractBlockHistForm = new ContractBlockHistForm(contractId?.To<int>() ?? 0);
                    contractBlockHistForm.Show();
                });
            }
            catch (Exception e)
            {
                app.SetTextOnStatusBar(e.Message);
            }
        }

        /// <summary>
        /// Editor wiring for undertakings; ShowUndertaking catches its own errors.
        /// </summary>
        internal void SetUndertaking(LinkedButton linkedButton, EditText editText)
        {
            linkedButton.Click += (sender, args) => ShowUndertaking(editText.EditValue.To<int>());
            linkedButton.Visible = editText.EditValue != null;
            editText.EditValueChanged += (o, e) =>
            {
                linkedButton.Visible = editText.EditValue != null;
            };
        }

        /// <summary>
        /// Grid overload for undertakings, reading the id from the focused cell.
        /// </summary>
        internal void SetUndertaking(DevExpress.XtraGrid.Views.Grid.GridView view, string undertakingFieldName)
        {
            view.Columns[undertakingFieldName].SetLinkedButton((a, b) =>
            {
                try
                {
                    var undertakingId = view.FocusedValue.To<int>();
                    ShowUndertaking(undertakingId);
                }
                catch (Exception exception)
                {
                    (view.GridControl.FindForm() as Obberel.UI.Form).ShowMessageError(exception);
                }
            });
        }

        /// <summary>
        /// Editor wiring for expense apportionments; the click has no error handling because
        /// neither this handler nor ShowExpApportionment catches.
        /// </summary>
        internal void SetExpApportionment(LinkedButton linkedButton, EditText editText)
        {
            linkedButton.Click += (sender, args) => ShowExpApportionment(editText.EditValue.To<int>());
            linkedButton.Visible = editText.EditValue != null;
            editText.EditValueChanged += (o, e) =>
            {
                linkedButton.Visible = editText.EditValue != null;
            };
        }

        /// <summary>
        /// Grid overload; exceptions from ShowExpApportionment are caught here and shown by the
        /// grid's form.
        /// </summary>
        internal void SetExpApportionment(DevExpress.XtraGrid.Views.Grid.GridView view, string expAppFieldName)
        {
            view.Columns[expAppFieldName].SetLinkedButton((a, b) =>
            {
                try
                {
                    var expAppId = view.FocusedValue.To<int>();
                    ShowExpApportionment(expAppId);
                }
                catch (Exception exception)
                {
                    (view.GridControl.FindForm() as Obberel.UI.Form).ShowMessageError(exception);
                }
            });
        }

        /// <summary>
        /// Grid overload for default reasons; the id is passed straight to the form without loading
        /// anything first.
        /// </summary>
        internal void SetDefaultReason(DevExpress.XtraGrid.Views.Grid.GridView view, string fieldName)
        {
            view.Columns[fieldName].SetLinkedButton((a, b) =>
            {
                try
                {
                    var defReasonId = view.FocusedValue.To<int>();
                    ShowDefaultReason(defReasonId);
                }
                catch (Exception exception)
                {
                    (view.GridControl.FindForm() as Obberel.UI.Form).ShowMessageError(exception);
                }
            });
        }

        /// <summary>
        /// Editor wiring for default reasons; visibility follows the editor's value.
        /// </summary>
        internal void SetDefaultReason(LinkedButton linkedButton, EditText editText)
        {
            linkedButton.Click += (sender, args) => ShowDefaultReason(editText.EditValue.To<int>());
            linkedButton.Visible = editText.EditValue != null;
            editText.EditValueChanged += (o, e) =>
            {
                linkedButton.Visible = editText.EditValue != null;
            };
        }

        /// <summary>
        /// Grid overload for contract modifications, reading the id from the focused cell.
        /// </summary>
        internal void SetContractModification(DevExpress.XtraGrid.Views.Grid.GridView view, string fieldName)
        {
            view.Columns[fieldName].SetLinkedButton((a, b) =>
            {
                try
                {
                    var id = view.FocusedValue.To<int>();
                    ShowContractModification(id);
                }
                catch (Exception exception)
                {
                    (view.GridControl.FindForm() as Obberel.UI.Form).ShowMessageError(exception);
                }
            });
        }

        /// <summary>
        /// Editor wiring for contract modifications; if the key finds no header, nothing opens.
        /// </summary>
        internal void SetContractModification(LinkedButton linkedButton, EditText editText)
        {
            linkedButton.Click += (sender, args) => ShowContractModification(editText.EditValue.To<int>());
            linkedButton.Visible = editText.EditValue != null;
            editText.EditValueChanged += (o, e) =>
            {
                linkedButton.Visible = editText.EditValue != null;
            };
        }

        /// <summary>
        /// Maps a SAPbobsCOM document object type to the matching BoLinkedObject; for example
        /// oOrders gives SalesOrder and oPurchaseQuotations gives PurchaseQuotation.
        /// </summary>
        public Obberel.UI.BoLinkedObject GetBoLinkedObjectToDocMarketing(SAPbobsCOM.BoObjectTypes objectTypes)
        {
            switch (objectTypes)
            {
                case SAPbobsCOM.BoObjectTypes.oQuotations:
                    return Obberel.UI.BoLinkedObject.SalesQuotation;
                case SAPbobsCOM.BoObjectTypes.oOrders:
                    return Obberel.UI.BoLinkedObject.SalesOrder;
                case SAPbobsCOM.BoObjectTypes.oPurchaseQuotations:
                    return Obberel.UI.BoLinkedObject.PurchaseQuotation;
                case SAPbobsCOM.BoObjectTypes.oPurchaseOrders:
                    return Obberel.UI.BoLinkedObject.PurchaseOrder;
                case SAPbobsCOM.BoObjectTypes.oPurchaseRequest:
                    return Obberel.UI.BoLinkedObject.PurchaseRequest;
            }

            // Every type without a case falls through to the value -1 cast to BoLinkedObject, so
            // callers can recognise an unmapped type.
            return (Obberel.UI.BoLinkedObject)(-1);
        }
    }
}
