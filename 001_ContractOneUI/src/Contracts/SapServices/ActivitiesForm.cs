/*
 * Shows a contract's activities in a read-only grid and lets the user open linked records from it.
 * The constructor sets up columns, captions and linked buttons first, and only then binds the
 * table it was given. Ticking or unticking the open-only box queries again for the stored contract
 * id and replaces the grid's data source. The cell buttons read hidden code columns of the focused
 * row and pass them to the shared LinkedButtonHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ContractOne.DI.Sbo;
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
    public partial class ActivitiesForm : Form
    {
        /// <summary>
        /// Kept only so FillGrid can run the query again for the same contract when the filter box
        /// changes.
        /// </summary>
        private readonly int _contractId;

        readonly LinkedButtonHelper _linkedButtonHelper = new();

        public ActivitiesForm(int contractId, DataTable activities)
        {
            _contractId = contractId;

            InitializeComponent();

            // Columns are set up before DataSource is assigned, so binding fills the predefined
            // read-only columns.
            FormatGrid();

            gridActivities.DataSource = activities;
        }

        void FillGrid()
        {
            // The box starts unchecked, so the constructor's table is shown until its first
            // change. Checking it passes "N" as the filter argument.
            var checkedOpenOnly = onlyOpen.Checked ? "N" : string.Empty;

            var queryActivities = new SboQuery().GetActivitiesSbo(_contractId, checkedOpenOnly);

            // Assigned only after the query returns, so a failing query leaves the previous rows
            // on screen and its error reaches the handler's catch.
            gridActivities.DataSource = queryActivities;

        }

        /// <summary>
        /// Order matters. Captions, visibility and linked buttons look columns up by field name, so
        /// AddColumnsInGrid must run first. BestFitColumns runs last so widths fit the final
        /// captions.
        /// </summary>
        private void FormatGrid()
        {
            AddColumnsInGrid();

            SetCaption();

            SetLinkedButton();

            viewActivities.OptionsView.ColumnAutoWidth = false;

            viewActivities.CreateMenuExportLocalized();

            viewActivities.BestFitColumns();
        }

        private void SetLinkedButton()
        {

            // Some columns take a BoLinkedObject type directly. The other three use a handler that
            // builds the target from other cells of the focused row.
            viewActivities.Columns["ClgCode"].SetLinkedButton(BoLinkedObject.loActivity);
            viewActivities.Columns["businessPartnerCode"].SetLinkedButton(BoLinkedObject.loBusinessPartner);
            viewActivities.Columns["BusinessPartner"].SetLinkedButton(LinkedButtonBusiness);
            viewActivities.Columns["ContactPersonCode"].SetLinkedButton(BoLinkedObject.loBusinessPartner);
            viewActivities.Columns["ContactPerson"].SetLinkedButton(LinkedButtonContactPerson);
            viewActivities.Columns["DocNum"].SetLinkedButton(LinkedButtonDocument);
        }

        /// <summary>
        /// Every name used here and in SetLinkedButton must be in GetColumnsName, because each
        /// lookup is by field name on the columns added earlier.
        /// </summary>
        private void SetCaption()
        {

            viewActivities.Columns["CntctDate"].Caption = "Data do Sistema";
            viewActivities.Columns["Closed"].Caption = "Fechado";
            viewActivities.Columns["DocNum"].Caption = "Nº do Documento";
            viewActivities.Columns["prevActvty"].Caption = "Atividade Anterior";
            viewActivities.Columns["ClgCode"].Caption = "Número";
            viewActivities.Columns["AttendUser"].Caption = "Processado Por";
            viewActivities.Columns["Status"].Caption = "Status";
            viewActivities.Columns["Recontact"].Caption = "Data de Início";
            viewActivities.Columns["endDate"].Caption = "Data de Vencimento";
            viewActivities.Columns["BeginTime"].Caption = "Hora de Início";
            viewActivities.Columns["CntctSbjct"].Caption = "Assunto";
            viewActivities.Columns["Action"].Caption = "Atividade";
            viewActivities.Columns["CntctType"].Caption = "Tipo";
            viewActivities.Columns["businessPartnerCode"].Caption = "Cód. Parceiro";
            viewActivities.Columns["BusinessPartner"].Caption = "Nome PN";
            viewActivities.Columns["ContactPersonCode"].Caption = "Cód. Pessoa de Contato";
            viewActivities.Columns["ContactPerson"].Caption = "Pessoa de Contato";
            viewActivities.Columns["Details"].Caption = "Observações";
            viewActivities.Columns["Notes"].Caption = "Conteúdo";
            viewActivities.Columns["RecurPat"].Caption = "Recorrência";
            viewActivities.Columns["CloseDate"].Caption = "Data de Encerramento";
            viewActivities.Columns["DocType"].Caption = "Tipo de Doc.";
             
            // These run after AddColumnsInGrid, so these three code columns end up hidden. They
            // stay in the view because the linked-button handlers still read DocType and
            // businessPartnerCode from the focused row.
            viewActivities.Columns["DocType"].Visible = false;
            viewActivities.Columns["businessPartnerCode"].Visible = false;
            viewActivities.Columns["ContactPersonCode"].Visible = false;
        }

        private void AddColumnsInGrid()
        {
            List<string> colums = GetColumnsName();
            foreach (var colum in colums)
            {
                var configColum = new GridColumn() { FieldName = colum };
                viewActivities.Columns.Add(configColum);
                viewActivities.Columns[colum].OptionsColumn.ReadOnly = true;
            }
            // Receives the same list that was just added, so these field names decide the shown
            // set.
            viewActivities.SetVisbleOnly(colums);
        }

        private List<string> GetColumnsName()
        {
            var colums = new List<string>()
            {
                "CntctDate",
                "Closed",
                "DocType",
                "DocNum",
                "prevActvty",
                "ClgCode",
                "AttendUser",
                "Status",
                "Recontact",
                "endDate",
                "BeginTime",
                "CntctSbjct",
                "Action",
                "CntctType",
                "businessPartnerCode",
                "ContactPersonCode",
                "BusinessPartner",
                "ContactPerson",
                "Details",
                "Notes",
                "RecurPat",
                "CloseDate"
            };
            return colums;
        }

        private void LinkedButtonDocument(object sender, ButtonPressedEventArgs e)
        {
            var rowDataView = viewActivities.GetFocusedDataRow();
            // DocNum is passed as the document entry and DocType as the object type. Either one
            // falls back to 0 when the cell indexer gives null.
            var docEntry = rowDataView["DocNum"]?.To<int>() ?? 0;
            var objetctType = rowDataView["DocType"]?.To<int>() ?? 0;

            _linkedButtonHelper.ShowDocument(sender, docEntry, objetctType);
        }

        private void LinkedButtonBusiness(object sender, ButtonPressedEventArgs e)
        {
            var rowDataView = viewActivities.GetFocusedDataRow();
            var businessPartnerCode = (rowDataView["businessPartnerCode"]?.To<string>()) ?? "";

            _linkedButtonHelper.ShowDocument(sender, businessPartnerCode, (int)BoLinkedObject.loBusinessPartner);
        }
        /// <summary>
        /// Reads the row's business partner code, not the contact person code, so this button opens
        /// the partner record, the same as LinkedButtonBusiness.
        /// </summary>
        private void LinkedButtonContactPerson(object sender, ButtonPressedEventArgs e)
        {
            var rowDataView = viewActivities.GetFocusedDataRow();
            var businessPartnerCode = (rowDataView["businessPartnerCode"]?.To<string>()) ?? "";
            
            _linkedButtonHelper.ShowDocument(sender, businessPartnerCode, (int)BoLinkedObject.loBusinessPartner);
        }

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

        /// <summary>
        /// Errors from the query are caught here and shown through ShowMessageError instead of
        /// leaving the event handler.
        /// </summary>
        private void onlyOpen_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                FillGrid();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
    }
}
