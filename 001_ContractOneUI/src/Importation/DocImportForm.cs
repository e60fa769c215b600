/*
 * Shows one DocumentImport in a form. The constructor loads the document's lines and fills the
 * status combo. It then formats the line grid, maps header fields to their controls through
 * _binds, copies the document's values into those controls and finally binds the grid to the
 * lines. The OK button only closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ContractOne.DI.Importations;
using ContractOne.UI.ExtentionsUI;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using ContractOne.DI.Contracts.Billings;
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.UI.Extensions;

namespace ContractOne.UI.Importation
{
    public partial class DocImportForm : Obberel.UI.Form
    {
        DocumentImport _docImp;
        /// <summary>
        /// Maps a DocumentImport field name to the control that shows it; Dictionary.Add rejects
        /// duplicate keys, so each field can be bound only once.
        /// </summary>
        Dictionary<string, System.Windows.Forms.Control> _binds = new Dictionary<string, System.Windows.Forms.Control>();

        public DocImportForm(DocumentImport docImport)
        {
            InitializeComponent();
            _docImp = docImport;
            // Loads the lines before the grid is bound to _docImp.Lines further down.
            _docImp.FillLines();

            DBContractOne db = new DBContractOne();

            // The combo gets its ID/description pairs before FillControls writes StatusImportId
            // into it.
            comboBoxStatus.FillValuesBy<DocumentImportStatus>(db, TableAdapterDomain<ImportStatusEnum>.FieldsName.ID, TableAdapterDomain<ImportStatusEnum>.FieldsName.Description);

            FormatLines(db);
            SetBinds();
            _binds.SetDataSourceInformation(_docImp);
            _binds.FillControls(_docImp);

            dataGridLines.DataSource  =  _docImp.Lines;
            gridViewLines.BestFitColumns();
        }

        /// <summary>
        /// Calling this a second time throws an ArgumentException, because each key is already
        /// present in _binds.
        /// </summary>
        void SetBinds()
        {
            _binds.Add(DocumentImport.FieldsName.CardCode, editTextCardCode);
            _binds.Add(DocumentImport.FieldsName.CardName, editTextButtonCardName);
            _binds.Add(DocumentImport.FieldsName.DocDate, editDateTimeDocDate);
            _binds.Add(DocumentImport.FieldsName.Comments, editMemoComments);
            _binds.Add(DocumentImport.FieldsName.StatusImportId, comboBoxStatus);
            _binds.Add(DocumentImport.FieldsName.DocTotal, editTextDocTotal);
            _binds.SetDataSourceInformation(_docImp);
        }

        void FormatLines (DBContractOne  db)
        {
            // Each lookup column pairs a domain table's ID with its Description; both are handed
            // to FormatGrid below.
            var columnBillingType = gridViewLines
                .CreateFormatGridParam<BillingType>
                (db, ContractOne.DI.Importations.DocumentImportLine.FieldsName.BillingType, TableAdapterDomain<BillingTypeEnum>.FieldsName.ID, TableAdapterDomain<BillingTypeEnum>.FieldsName.Description);

            var columnRecurenceType = gridViewLines
                .CreateFormatGridParam<RecurrenceType>
                (db, ContractOne.DI.Importations.DocumentImportLine.FieldsName.RecurrenceType, TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID, TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description);

            gridViewLines.FormatGrid<DocumentImportLine>(db, columnBillingType, columnRecurenceType);

            // Only the ten listed fields stay visible in the line grid.
            gridViewLines.SetVisbleOnly(new List<string>() 
            {
                DocumentImportLine.FieldsName.ItemCode,
                DocumentImportLine.FieldsName.Description,
                DocumentImportLine.FieldsName.Quantity,
                DocumentImportLine.FieldsName.PriceUnit,
                DocumentImportLine.FieldsName.LineTotal,
                DocumentImportLine.FieldsName.BillingType,
                DocumentImportLine.FieldsName.RecurrenceType,
                DocumentImportLine.FieldsName.InstallmentsTotal,
                DocumentImportLine.FieldsName.DueDateBase,
                DocumentImportLine.FieldsName.BirthdayDate
            });

            // ItemCode cannot be edited in the grid; its cells act as a link to the item.
            gridViewLines.Columns[DocumentImportLine.FieldsName.ItemCode].OptionsColumn.ReadOnly  =  true;

            // The grid footer, turned on in the designer, shows the sum of LineTotal with two
            // decimals and the count of ItemCode rows with none.
            SetSummary
                (gridViewLines, DocumentImportLine.FieldsName.LineTotal, DevExpress.Data.SummaryItemType.Sum, "{0:n2}");

            SetSummary
                (gridViewLines, DocumentImportLine.FieldsName.ItemCode, DevExpress.Data.SummaryItemType.Count, "{0:n0}");

            gridViewLines.Columns[ContractOne.DI.Importations.DocumentImportLine.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Item);
        }

        void SetSummary(DevExpress.XtraGrid.Views.Grid.GridView view, string columnName, DevExpress.Data.SummaryItemType type, string format)
        {
            view.Columns[columnName].SummaryItem.SummaryType = type;
            view.Columns[columnName].SummaryItem.DisplayFormat = format;
        }

        /// <summary>
        /// Any exception raised while closing is caught and shown through ShowMessageError instead
        /// of escaping the click handler.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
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
