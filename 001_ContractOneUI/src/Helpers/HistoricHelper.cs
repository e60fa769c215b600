/*
 * Formats a DevExpress GridView to show history rows of table adapter type T, then loads those
 * rows for a referenced document. It also looks up the latest history row for an approval line.
 * FormatGrid should run before FillControlsBy, so the columns, date format and preview text exist
 * when data arrives.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Historics;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.UI.Helpers
{
    public class HistoricHelper<T> where T : TableAdapter, new()
    {
        private readonly GridView _gridView;
        /// <summary>
        /// Name of the T column that FillControlsBy matches against the document id.
        /// </summary>
        private string _fieldNameReferenceId;

        public HistoricHelper(GridView gridView, string fieldNameReferenceId)
        {
            this._gridView = gridView;
            this._fieldNameReferenceId = fieldNameReferenceId;
        }

        public void FormatGrid()
        {
            // This throwaway T instance only supplies column metadata.
            var histTable = new T();
            // Shows the source id column as the HistSource description matched by ID, instead of
            // the raw number.
            var sourceColumnFormat = GridViewExtension.CreateFormatGridParam<HistSource>(new DBContractOne(), HistoricAbstract.FieldsName.SourceId, TableAdapterDomain<HistSourceEnum>.FieldsName.ID, new[] { TableAdapterDomain<HistSourceEnum>.FieldsName.Description });

            var fields = new TableAdapterFieldCollection
            {
                histTable.Collumns[HistoricAbstract.FieldsName.Id],
                histTable.Collumns[HistoricAbstract.FieldsName.DateAdd],
                histTable.Collumns[HistoricAbstract.FieldsName.UserName],
                histTable.Collumns[HistoricAbstract.FieldsName.MachineName],
                histTable.Collumns[HistoricAbstract.FieldsName.Hist],
                histTable.Collumns[HistoricAbstract.FieldsName.SourceId]
            };

            var columnFieldsFormat = new[] { sourceColumnFormat };
            _gridView.FormatGrid(fields, columnFieldsFormat);
            _gridView.Columns[HistoricAbstract.FieldsName.DateAdd].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
            // Only date, user, machine and source are visible columns. The Hist text appears under
            // each row as preview text instead.
            _gridView.SetVisbleOnly(new List<string>() { HistoricAbstract.FieldsName.DateAdd, HistoricAbstract.FieldsName.UserName, HistoricAbstract.FieldsName.MachineName, HistoricAbstract.FieldsName.SourceId });

            _gridView.OptionsView.ShowPreview = true;
            _gridView.OptionsView.ShowPreviewRowLines = DefaultBoolean.True;
            _gridView.PreviewFieldName = HistoricAbstract.FieldsName.Hist;
        }

        public void FillControlsBy(int docId)
        {
            try
            {
                // The grid stays locked during the query and rebind, and the finally block unlocks
                // it even if the query throws.
                this._gridView.BeginUpdate();
                var historics = DBContractOne.GetAll<T>(new KeyValuePair<string, object>(this._fieldNameReferenceId, docId));
                this._gridView.GridControl.DataSource = null;
                this._gridView.GridControl.DataSource = historics;
            }
            finally
            {
                this._gridView.EndUpdate();
            }
        }

        /// <summary>
        /// Returns the last row matching the line and the source's integer value. When nothing
        /// matches it returns a new empty T, so callers never receive null.
        /// </summary>
        internal T GetByLineFromAproval(HistSourceEnum sourceId, int lineId)
        {
            List<T> list = DBContractOne.GetAll<T>(new KeyValuePair<string, object>(HistoricAbstract.FieldsName.LineId, lineId), new KeyValuePair<string, object>(HistoricAbstract.FieldsName.SourceId, sourceId.To<int>()));
            T val = list.LastOrDefault();
            if (val == null)
            {
                val = new T();
            }

            return val;
        }
    }
}
