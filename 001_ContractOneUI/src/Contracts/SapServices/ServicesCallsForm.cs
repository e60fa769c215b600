/*
 * Shows a given table of service calls in a read-only grid, with buttons that open the linked
 * call, partner and item records. The constructor sets up columns, captions and linked buttons
 * before binding the table, and nothing in the form reloads it afterwards. The partner-name button
 * reads the hidden customerCode cell of the focused row and passes it to the LinkedButtonHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using Obberel.Framework;
using Obberel.UI;
using static Obberel.UI.Helpers.Extentions.GridViewExtension;
using Obberel.UI.Helpers.Extentions;


namespace ContractOne.UI.Contracts.SapServices
{
    public partial class ServicesCallsForm : Form
    {
        readonly LinkedButtonHelper _linkedButtonHelper = new();

        public ServicesCallsForm(DataTable servicesCall)
        {
            InitializeComponent();

            FormatGrid();

            // Binding after FormatGrid means the predefined read-only columns receive the data.
            FillGrid(servicesCall);
        }

        private void FillGrid(DataTable servicesCall)
        {
            gridServices.DataSource = servicesCall;
        }

        /// <summary>
        /// AddColumnsInGrid must run first because the later steps look columns up by field name.
        /// BestFitColumns runs last so widths fit the final captions.
        /// </summary>
        private void FormatGrid()
        {
            AddColumnsInGrid();

            SetCaption();

            SetLinkedButton();

            viewServices.OptionsView.ColumnAutoWidth = false;

            viewServices.CreateMenuExportLocalized();

            viewServices.BestFitColumns();
        }

        private void SetLinkedButton()
        {
            // callID, customerCode and itemCode take a BoLinkedObject type directly. custmrName
            // uses a handler because the name cell alone does not hold the partner code.
            viewServices.Columns["callID"].SetLinkedButton(BoLinkedObject.loServiceCall);
            viewServices.Columns["customerCode"].SetLinkedButton(BoLinkedObject.loBusinessPartner);
            viewServices.Columns["custmrName"].SetLinkedButton(LinkedButtonBusiness);
            viewServices.Columns["itemCode"].SetLinkedButton(BoLinkedObject.loItem);
        }

        private void SetCaption()
        {
            viewServices.Columns["callID"].Caption = "Id da Chamada";
            viewServices.Columns["StatusName"].Caption = "Status";
            viewServices.Columns["createDate"].Caption = "Data de Criação";
            viewServices.Columns["customerCode"].Caption = "Cód. Parceiro";
            viewServices.Columns["custmrName"].Caption = "Nome PN";
            viewServices.Columns["subject"].Caption = "Assunto";
            viewServices.Columns["ProblemTyp"].Caption = "Tipo Problema";
            viewServices.Columns["ProSubType"].Caption = "Subtipo do Problema";
            viewServices.Columns["CallType"].Caption = "Tipo";
            viewServices.Columns["itemCode"].Caption = "Cód. Item";
            viewServices.Columns["itemName"].Caption = "Item";
            viewServices.Columns["manufSN"].Caption = "Nº Série Fabricante";
            viewServices.Columns["internalSN"].Caption = "Nº Série";
            viewServices.Columns["Assignee"].Caption = "Processador";
            viewServices.Columns["Priority"].Caption = "Prioridade";

            // Hidden after SetVisbleOnly has run. It is still kept in the view because
            // LinkedButtonBusiness reads it from the focused row.
            viewServices.Columns["customerCode"].Visible = false;
        }

        private void AddColumnsInGrid()
        {
            List<string> colums = GetColumnsName();
            foreach (var colum in colums)
            {
                var configColum = new GridColumn() { FieldName = colum };
                viewServices.Columns.Add(configColum);
                viewServices.Columns[colum].OptionsColumn.ReadOnly = true;
            }
            // Gets the same list that was just added, so these field names decide the shown set.
            viewServices.SetVisbleOnly(colums);
        }

        private List<string> GetColumnsName()
        {
            var colums = new List<string>()
            {
                "callID",
                "StatusName",
                "createDate",
                "customerCode",
                "custmrName",
                "subject",
                "ProblemTyp",
                "ProSubType",
                "CallType",
                "itemCode",
                "itemName",
                "manufSN",
                "internalSN",
                "Assignee",
                "Priority"
            };
            return colums;
        }

        private void LinkedButtonBusiness(object sender, ButtonPressedEventArgs e)
        {
            var rowDataView = viewServices.GetFocusedDataRow();
            // The code comes from customerCode, not from the clicked name cell. A null cell falls
            // back to an empty string.
            var businessPartnerCode = (rowDataView["customerCode"]?.To<string>()) ?? "";

            _linkedButtonHelper.ShowDocument(sender, businessPartnerCode, (int)BoLinkedObject.loBusinessPartner);
        }

        /// <summary>
        /// Any exception from closing is shown through ShowMessageError rather than leaving the
        /// click handler.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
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
    }
}
