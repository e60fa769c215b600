/*
 * Sets up DevExpress grid columns and choose-from-list pickers for cost-center dimensions numbered
 * 1 to 5, using the DimensionService given to the constructor. The constructor asks the service
 * for all five dimensions at once, so the service must be ready before this helper is built. A
 * fixed naming rule ties each dimension code to a code field and a matching "Name" field. Column
 * formatting, editability, pickers and write-back all rely on that rule, so the grid columns and
 * the line objects must use those exact names. When a picker returns a record, the chosen code and
 * name are written onto a line object through dynamic property assignment, chosen by dimension
 * code.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Sbo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.CenterCosts;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Linq;
using System.Collections.Generic;
using CenterCostCodeFieldName = Obberel.DI.B1.CenterCosts.CenterCostsCode.FieldsName;
using ContractLineAbstractFieldName = ContractOne.DI.Contracts.ContractLineAbstract.FieldsName;
using ContractFieldName = ContractOne.DI.Contracts.Contract.FieldsName;
using ContractOne.Common.Localizations;

namespace ContractOne.UI.Helpers
{
    public class CenterConstHelper
    {
        /// <summary>
        /// Set once in the constructor and used by every member to read dimension data, activity
        /// flags and picker queries.
        /// </summary>
        DimensionService _dimensionsService;

        /// <summary>
        /// Each of the five pairs is built by CreateGridParam from GetCenterConst(n) and the
        /// matching contract field name. Only CreateCenterConstObj assigns them, during
        /// construction.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> ocrCode { get; private set; }
        public KeyValuePair<string, Dictionary<object, string>> ocrCode2 { get; private set; }
        public KeyValuePair<string, Dictionary<object, string>> ocrCode3 { get; private set; }
        public KeyValuePair<string, Dictionary<object, string>> ocrCode4 { get; private set; }
        public KeyValuePair<string, Dictionary<object, string>> ocrCode5 { get; private set; }

        public CenterConstHelper(DimensionService dimensionService)
        {
            _dimensionsService = dimensionService;
            // Runs in the constructor, so the five pairs are filled before any caller can read
            // them; if the service throws here, construction fails.
            CreateCenterConstObj();
        }

        private void CreateCenterConstObj()
        {
            ocrCode = _dimensionsService.GetCenterConst(1).CreateGridParam(ContractFieldName.OcrCode);
            ocrCode2 = _dimensionsService.GetCenterConst(2).CreateGridParam(ContractFieldName.OcrCode2);
            ocrCode3 = _dimensionsService.GetCenterConst(3).CreateGridParam(ContractFieldName.OcrCode3);
            ocrCode4 = _dimensionsService.GetCenterConst(4).CreateGridParam(ContractFieldName.OcrCode4);
            ocrCode5 = _dimensionsService.GetCenterConst(5).CreateGridParam(ContractFieldName.OcrCode5);
        }

        /// <summary>
        /// Sets each code column's caption to the dimension description from GetByKey(n). The view
        /// must already contain all five OcrCode columns under the contract field names.
        /// </summary>
        public void ChageLabelsDimensionsCode(GridView gridViewToChangeDimensionsLabel)
        {
            gridViewToChangeDimensionsLabel.Columns[ContractFieldName.OcrCode].Caption = _dimensionsService.GetByKey(1).DimDesc;
            gridViewToChangeDimensionsLabel.Columns[ContractFieldName.OcrCode2].Caption = _dimensionsService.GetByKey(2).DimDesc;
            gridViewToChangeDimensionsLabel.Columns[ContractFieldName.OcrCode3].Caption = _dimensionsService.GetByKey(3).DimDesc;
            gridViewToChangeDimensionsLabel.Columns[ContractFieldName.OcrCode4].Caption = _dimensionsService.GetByKey(4).DimDesc;
            gridViewToChangeDimensionsLabel.Columns[ContractFieldName.OcrCode5].Caption = _dimensionsService.GetByKey(5).DimDesc;
        }

        /// <summary>
        /// Shows or hides each code column by whether its dimension is active. The columns are
        /// looked up through the line field names, not the contract ones.
        /// </summary>
        public void ChangeVisibilityDimensionsCode(GridView gridView)
        {
            try
            {
                // BeginUpdate batches the five visibility changes into one redraw. EndUpdate sits
                // in finally, so the view is unlocked even if a column lookup throws.
                gridView.BeginUpdate();
                gridView.Columns[ContractLineAbstractFieldName.OcrCode].Visible = _dimensionsService.IsActive(1);
                gridView.Columns[ContractLineAbstractFieldName.OcrCode2].Visible = _dimensionsService.IsActive(2);
                gridView.Columns[ContractLineAbstractFieldName.OcrCode3].Visible = _dimensionsService.IsActive(3);
                gridView.Columns[ContractLineAbstractFieldName.OcrCode4].Visible = _dimensionsService.IsActive(4);
                gridView.Columns[ContractLineAbstractFieldName.OcrCode5].Visible = _dimensionsService.IsActive(5);
            }
            finally
            {
                gridView.EndUpdate();
            }
        }

        /// <summary>
        /// Replaces the five captions with localized text keyed by the field name. If
        /// ChageLabelsDimensionsCode also runs on the same view, whichever runs last decides the
        /// captions.
        /// </summary>
        public void ChageLocalization(GridView gridViewToChangeDimensionsLabel)
        {
            gridViewToChangeDimensionsLabel.Columns[ContractFieldName.OcrCode].Caption = ContractOne.Common.Localizations.LanguageExtension.i18n("OcrCode");
            gridViewToChangeDimensionsLabel.Columns[ContractFieldName.OcrCode2].Caption = ContractOne.Common.Localizations.LanguageExtension.i18n("OcrCode2");
            gridViewToChangeDimensionsLabel.Columns[ContractFieldName.OcrCode3].Caption = ContractOne.Common.Localizations.LanguageExtension.i18n("OcrCode3");
            gridViewToChangeDimensionsLabel.Columns[ContractFieldName.OcrCode4].Caption = ContractOne.Common.Localizations.LanguageExtension.i18n("OcrCode4");
            gridViewToChangeDimensionsLabel.Columns[ContractFieldName.OcrCode5].Caption = ContractOne.Common.Localizations.LanguageExtension.i18n("OcrCode5");
        }

        /// <summary>
        /// Dimension 1 has no suffix: 1 gives "OcrCode" and 3 gives "OcrCode3". The code is not
        /// range-checked, so 0 gives "OcrCode0" and 6 gives "OcrCode6".
        /// </summary>
        public string GetOcrCodeFieldNameByDimCode(Int16 dimCode)
        {
            string dimCodeExt = dimCode == 1 ? "" : $"{dimCode}";
            return $"OcrCode{dimCodeExt}";
        }

        /// <summary>
        /// Appends "Name" to the code field, for example 1 gives "OcrCodeName" and 2 gives
        /// "OcrCode2Name". These match the property names SetFieldOcrCode writes.
        /// </summary>
        public string GetOcrCodeNameFieldNameByCode(Int16 dimCode) => $"{GetOcrCodeFieldNameByDimCode(dimCode)}Name";

        public void FormatDimensions(GridView view, bool allowEdit = true)
        {
            var dimensions = _dimensionsService.Dimensions;
            foreach (var dimCode in _dimensionsService.DimCodes)
            {
                // Single throws if a code in DimCodes has no dimension with that DimCode, or has
                // more than one.
                var dimension = dimensions.Single(d => d.DimCode == dimCode);
                FormateDimension(view, dimension, dimCode, allowEdit);
            }
        }

        /// <summary>
        /// For each dimension, adds a description column, places it just after its code column, and
        /// sets captions and visibility for both. For example, code 2 with DimDesc "Region" gives
        /// column OcrCode2 captioned "Region" and a new column OcrCode2Name captioned "Region -
        /// Desc".
        /// </summary>
        void FormateDimension(GridView view, Dimension dimension, Int16 dimCode, bool allowEdit)
        {
            var fieldName = GetOcrCodeFieldNameByDimCode(dimCode);
            var fieldNameName = GetOcrCodeNameFieldNameByCode(dimCode);
            var fieldDesc = dimension.DimDesc + " - Desc";
            // The name column must be added before the next line, because that line reads its
            // VisibleIndex and the column does not exist until now.
            this.AddDimension(view, fieldNameName, fieldDesc, allowEdit);
            view.Columns[fieldNameName].VisibleIndex = view.Columns[fieldName].VisibleIndex + 1;
            view.Columns[fieldName].Caption = dimension.DimDesc;
            // Both columns take their visibility from the same IsActive check, so a code column
            // and its description are shown or hidden together.
            view.Columns[fieldName].Visible = _dimensionsService.IsActive(dimension);
            view.Columns[fieldNameName].Caption = fieldDesc;
            view.Columns[fieldNameName].Visible = _dimensionsService.IsActive(dimension);
        }

        void AddDimension(GridView view, string fieldName, string fieldDesc, bool allowEdit)
        {
            // A new visible column bound to the given field; allowEdit sets whether cells in it
            // can be edited.
            var columnNameDesc = new GridColumn
            {
                FieldName = fieldName,
                Caption = fieldDesc,
                Visible = true,
                OptionsColumn =
                    {
                        AllowEdit = allowEdit
                    }
            };
            view.Columns.Add(columnNameDesc);
        }

        /// <summary>
        /// Binds a cost-center picker for one dimension to a code box and a name box. It uses the
        /// dimension's query, with OcrCode as the code column and OcrName as the description, and
        /// shows only those two columns. This overload attaches no write-back handler.
        /// </summary>
        public void CreateChooseDimension(Int16 dimCode, EditText txtCode, EditTextButton txtName)
        {
            var tableQuery = _dimensionsService.GetCenterConstQuery(dimCode);
            var chooseFromListHelperOcrCode = new ChooseFromListHelper(txtCode, txtName
                , tableQuery, CenterCostCodeFieldName.OcrCode, CenterCostCodeFieldName.OcrName, LanguageExtension.i18n("Procurando Centros de Custo"));
            chooseFromListHelperOcrCode.VisbleColumns.Add(CenterCostCodeFieldName.OcrCode);
            chooseFromListHelperOcrCode.VisbleColumns.Add(CenterCostCodeFieldName.OcrName);
        }

        public void CreateChooseDimension<T>(Int16 dimCode, EditText txtCode, EditTextButton txtName, T adapter) where T : TableAdapter, new()
        {
            var tableQuery = _dimensionsService.GetCenterConstQuery(dimCode);
            var chooseFromListHelperOcrCode = new ChooseFromListHelper(txtCode, txtName
                , tableQuery, CenterCostCodeFieldName.OcrCode, CenterCostCodeFieldName.OcrName, LanguageExtension.i18n("Procurando Centros de Custo"));
            chooseFromListHelperOcrCode.VisbleColumns.Add(CenterCostCodeFieldName.OcrCode);
            chooseFromListHelperOcrCode.VisbleColumns.Add(CenterCostCodeFieldName.OcrName);
            // Unlike the overload above, each record the picker returns is copied into adapter's
            // code and name fields for this dimension.
            chooseFromListHelperOcrCode.AfterTryGetRecord += (sender, e) => SetFieldOcrCode(dimCode, adapter, e);
        }

        /// <summary>
        /// Attaches one grid picker per code in DimCodes. The view must already have the OcrCode{n}
        /// and OcrCode{n}Name columns, which FormatDimensions adds.
        /// </summary>
        public void CreateChooseDimensions<T>(GridView view, GridViewEditable<T> gridEditLine)
            where T : TableAdapter, new()
        {
            foreach (var dimCode in _dimensionsService.DimCodes)
                this.CreateChooseDimension(dimCode, view, gridEditLine);
        }

        void CreateChooseDimension<T>(Int16 dimCode, GridView view, GridViewEditable<T> gridEditLine)
            where T : TableAdapter, new()
        {
            var ocrCodeFieldName = GetOcrCodeFieldNameByDimCode(dimCode);
            var ocrCodeNameFieldName = GetOcrCodeNameFieldNameByCode(dimCode);
            var tableQuery = _dimensionsService.GetCenterConstQuery(dimCode);
            // The picker is bound to the grid's code and name columns for this dimension rather
            // than to text boxes.
            var chooseFromListHelper = new ChooseFromListHelper(view.Columns[ocrCodeFieldName], view.Columns[ocrCodeNameFieldName]
                , tableQuery, CenterCostCodeFieldName.OcrCode, CenterCostCodeFieldName.OcrName, LanguageExtension.i18n("Procurando Centros de Custo"));
            chooseFromListHelper.VisbleColumns.Add(CenterCostCodeFieldName.OcrCode);
            chooseFromListHelper.VisbleColumns.Add(CenterCostCodeFieldName.OcrName);

            chooseFromListHelper.AfterTryGetRecord += (sender, e) =>
            {
                try
                {
                    // The handler acts on the currently selected row, read as T; if no row is
                    // selected, nothing is written.
                    var line = view.GetSelected<T>();
                    if (line == null)
                        return;
                    SetFieldOcrCode(dimCode, line, e);
                    // After writing, the line is added to gridEditLine.Lines only if it is not
                    // already there, so repeated picks on one row add it once. A null gridEditLine
                    // skips this step.
                    if (gridEditLine != null && !gridEditLine.Lines.Contains(line))
                        gridEditLine.Lines.Add(line);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            };
        }

        /// <summary>
        /// Chooses which pair of properties to fill from dimCode, for example 3 sets OcrCode3 and
        /// OcrCode3Name from the record's OcrCode and OcrName values. The dynamic casts are
        /// resolved at runtime, so T must expose those settable properties or the assignment
        /// throws. Codes outside 1 to 5 change nothing.
        /// </summary>
        void SetFieldOcrCode<T>(Int16 dimCode, T obj, ChooseFromListEventArgs e)
        {
            switch (dimCode)
            {
                case 1:
                    {
                        ((dynamic)obj).OcrCode = e.Record[CenterCostCodeFieldName.OcrCode].ToString();
                        ((dynamic)obj).OcrCodeName = e.Record[CenterCostCodeFieldName.OcrName].ToString();
                        break;
                    }
                case 2:
                    {
                        ((dynamic)obj).OcrCode2 = e.Record[CenterCostCodeFieldName.OcrCode].ToString();
                        ((dynamic)obj).OcrCode2Name = e.Record[CenterCostCodeFieldName.OcrName].ToString();
                        break;
                    }
                case 3:
                    {
                        ((dynamic)obj).OcrCode3 = e.Record[CenterCostCodeFieldName.OcrCode].ToString();
                        ((dynamic)obj).OcrCode3Name = e.Record[CenterCostCodeFieldName.OcrName].ToString();
                        break;
                    }
                case 4:
                    {
                        ((dynamic)obj).OcrCode4 = e.Record[CenterCostCodeFieldName.OcrCode].ToString();
                        ((dynamic)obj).OcrCode4Name = e.Record[CenterCostCodeFieldName.OcrName].ToString();
                        break;
                    }
                case 5:
                    {
                        ((dynamic)obj).OcrCode5 = e.Record[CenterCostCodeFieldName.OcrCode].ToString();
                        ((dynamic)obj).OcrCode5Name = e.Record[CenterCostCodeFieldName.OcrName].ToString();
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets whether the description columns of every dimension in DimCodes can be edited. The
        /// default false makes them read-only, and those columns must already exist, as added by
        /// FormatDimensions.
        /// </summary>
        public void SetEditableDimensionsName(GridView view, bool edit = false)
        {
            foreach (var dimCode in _dimensionsService.DimCodes)
            {
                var fieldNameOcrCodeName = GetOcrCodeNameFieldNameByCode(dimCode);
                view.Columns[fieldNameOcrCodeName].OptionsColumn.AllowEdit = edit;
            }
        }
    }
}
