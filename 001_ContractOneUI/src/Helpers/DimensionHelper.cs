/*
 * Links the five cost-center dimensions, ids 1 to 5 stored in fields OcrCode to OcrCode5, to form
 * controls and grids, reading captions, active flags and allowed values from DimensionService. Two
 * dictionaries keyed by dimension id hold the bindings: a label with a combo box, or a grid
 * column. Bindings are registered first, through BindBy or BindColumnBy; UpdateCenterConst then
 * fills every bound control, SetFixedFor locks one dimension to a value, and SetValueBy copies
 * combo selections into a new line. The grid-view methods at the end work by column names directly
 * and need no binding.
 */
using ContractOne.DI.Sbo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.CenterCosts;
using Obberel.Framework;
using ContractOne.Common.Extentions;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Helpers
{
    public class DimensionHelper
    {
        private DimensionService _dimensionsService;
        /// <summary>
        /// Label and combo box per dimension id; one pair per id, enforced by BindBy.
        /// </summary>
        private readonly Dictionary<short, Tuple<StaticText, ComboBox>> _dimentioBind =
            new Dictionary<short, Tuple<StaticText, ComboBox>>();

        /// <summary>
        /// Grid column per dimension id, filled by BindBy or RecreateColumn; independent of the
        /// combo bindings, so one id may appear in both.
        /// </summary>
        private readonly Dictionary<short, GridColumn> _dimentioColumnBind = new Dictionary<short, GridColumn>();

        public DimensionHelper(DimensionService dimensionService)
        {
            _dimensionsService = dimensionService;
        }

        public KeyValuePair<string, Dictionary<object, string>> CreateParamForDimension(short dimentionId, string fieldName)
        {
            var dimentionConstList = _dimensionsService.GetCenterConst(dimentionId);
            return dimentionConstList.CreateGridParam(fieldName);
        }

        /// <summary>
        /// Throws if the id already has a label and combo, so a binding can't be replaced on the
        /// same helper.
        /// </summary>
        public void BindBy(short dimentionId, StaticText staticText, ComboBox comboBox)
        {
            if (_dimentioBind.ContainsKey(dimentionId))
                throw new Exception("Dimensão {0} informada já existente no vínculo.".Fmt(dimentionId));

            _dimentioBind.Add(dimentionId, new Tuple<StaticText, ComboBox>(staticText, comboBox));
        }

        public void BindBy(short dimentionId, GridColumn gridColumn)
        {
            if (_dimentioColumnBind.ContainsKey(dimentionId))
                throw new Exception("Dimensão {0} informada já existente no vínculo.".Fmt(dimentionId));

            _dimentioColumnBind.Add(dimentionId, gridColumn);
        }

        public void UpdateCenterConst(bool addNoSelected = false)
        {
            SetForComboBox(addNoSelected);
            SetForGrid(addNoSelected);
        }

        /// <summary>
        /// Each bound column needs a lookup editor, else this throws with the id and field name;
        /// its valid values are then reloaded. With addNoSelected an empty key labelled "Não
        /// Selecionado" is appended after the loaded values, so it shows last.
        /// </summary>
        private void SetForGrid(bool addNoSelected)
        {
            foreach (var item in _dimentioColumnBind)
            {
                var gridView = item.Value;

                var repositoryEdit = gridView.ColumnEdit as RepositoryItemLookUpEdit;
                if (repositoryEdit == null)
                    throw new Exception("Não foi atribuído valores válidos a dimensão [{0}] da coluna [{1}]".Fmt(item.Key, gridView.FieldName));

                var validValueColumn = gridView as GridValidValuesColumn;
                SetValidValueFor(item.Key, validValueColumn);

                if (addNoSelected)
                    validValueColumn.ValidValues.Add(string.Empty, "Não Selecionado");
            }
        }

        private void SetValidValueFor(short dimensionId, GridValidValuesColumn validValue)
        {
            // Clearing first keeps repeated UpdateCenterConst or SetFixedFor calls from stacking
            // duplicate entries; the caption is also reset to the plain description, dropping any
            // earlier " (*)".
            validValue.ValidValues.Clear();

            validValue.Caption = _dimensionsService.GetByKey(dimensionId).DimDesc;

            foreach (var item in _dimensionsService.GetCenterConst(dimensionId))
                validValue.ValidValues.Add(item.Key, item.Value);
        }

        private void SetForComboBox(bool addNoSelected)
        {
            foreach (var item in _dimentioBind)
            {
                var staticText = item.Value.Item1;
                var comboBox = item.Value.Item2;

                // Label and combo share visibility from the service's active flag for the id, so
                // an inactive dimension hides both.
                staticText.Text = _dimensionsService.GetByKey(item.Key).DimDesc;
                staticText.Visible = comboBox.Visible =
                    _dimensionsService.IsActive(item.Key);

                comboBox.FillValues(_dimensionsService.GetCenterConst(item.Key), 0);

                if (addNoSelected)
                    comboBox.ValidValues.Add(string.Empty, "Não Selecionado");
            }
        }

        public void SetFixedFor(short dimensionId, string fixedValue)
        {
            if (!_dimentioBind.ContainsKey(dimensionId))
                throw new Exception("Dimensão {0} não tem vínculo de controle.".Fmt(dimensionId));

            var staticText = _dimentioBind[dimensionId].Item1;
            var comboBox = _dimentioBind[dimensionId].Item2;

            staticText.Text = _dimensionsService.GetByKey(dimensionId).DimDesc;

            // The caption was reset to the description above, so repeated calls don't stack "
            // (*)". A blank value only makes the combo editable again and keeps its current
            // selection; any other value is selected and locked, e.g. DimDesc "Projeto" and "P01"
            // give label "Projeto (*)" with P01 read-only.
            if (string.IsNullOrWhiteSpace(fixedValue))
            {
                comboBox.Properties.ReadOnly = false;
                return;
            }

            staticText.Text = $"{staticText.Text} (*)";
            comboBox.Select(fixedValue);
            comboBox.Properties.ReadOnly = true;
            return;
        }

        public void SetFixedFor<TT>(short dimensionId, string fixedValue, IList<TT> tableForOccurenes) where TT : TableAdapter
        {
            // When any combo is bound, the combo overload runs first and throws unless this
            // dimension has a combo too; after that the dimension must also have a bound column.
            if (!_dimentioBind.IsEmpty())
                SetFixedFor(dimensionId, fixedValue);

            if (!_dimentioColumnBind.ContainsKey(dimensionId))
                throw new Exception("Dimensão {0} não tem vínculado para a colunas.".Fmt(dimensionId));

            var validValueColumn = _dimentioColumnBind[dimensionId] as GridValidValuesColumn;
            SetValidValueFor(dimensionId, validValueColumn);

            if (string.IsNullOrWhiteSpace(fixedValue))
            {
                validValueColumn.OptionsColumn.ReadOnly = false;
                return;
            }

            validValueColumn.Caption = validValueColumn.Caption + " (*)";
            validValueColumn.OptionsColumn.ReadOnly = true;
            // With a fixed value, every row whose StateRecord isn't eState.Free gets it written
            // into the column's field, so existing lines match the locked value.
            foreach (var occurence in tableForOccurenes.Where(c => c.StateRecord != eState.Free))
                occurence.Collumns[validValueColumn.FieldName].Value = fixedValue;
        }

        /// <summary>
        /// Five entries in id order, each pairing a dimension's field name with its allowed values
        /// as built by CreateGridParam.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>>[] GetDimensionList()
        {
            var result = new List<KeyValuePair<string, Dictionary<object, string>>>();
            result.Add(CreateParamForDimension(1, "OcrCode"));
            result.Add(CreateParamForDimension(2, "OcrCode2"));
            result.Add(CreateParamForDimension(3, "OcrCode3"));
            result.Add(CreateParamForDimension(4, "OcrCode4"));
            result.Add(CreateParamForDimension(5, "OcrCode5"));
            return result.ToArray();
        }

        internal void BindColumnBy(GridView lineView)
        {
            RecreateColumn(lineView, 1, "OcrCode");
            RecreateColumn(lineView, 2, "OcrCode2");
            RecreateColumn(lineView, 3, "OcrCode3");
            RecreateColumn(lineView, 4, "OcrCode4");
            RecreateColumn(lineView, 5, "OcrCode5");
        }

        /// <summary>
        /// Swaps the view's existing column for a GridValidValuesColumn that can show the
        /// dimension's values. Only FieldName, Name and Caption carry over; position, width and
        /// other settings of the old column are not copied, and the new one is shown and not
        /// editable. Registering uses Dictionary.Add, so calling BindColumnBy twice, or after
        /// BindBy for the same id, throws.
        /// </summary>
        private void RecreateColumn(GridView lineView, short dimensionId, string fieldName)
        {
            var centerCostForSel = lineView.Columns.ColumnByFieldName(fieldName);
            lineView.Columns.Remove(centerCostForSel);
            var newCenterCostSel = new GridValidValuesColumn();
            newCenterCostSel.FieldName = centerCostForSel.FieldName;
            newCenterCostSel.Name = centerCostForSel.Name;
            newCenterCostSel.Caption = centerCostForSel.Caption;
            newCenterCostSel.OptionsColumn.AllowEdit = false;
            newCenterCostSel.ColumnEdit.NullText = string.Empty;
            lineView.Columns.Add(newCenterCostSel);
            newCenterCostSel.Visible = true;
            _dimentioColumnBind.Add(dimensionId, newCenterCostSel);
        }

        internal void SetValueBy<TT>(TT newLine) where TT : TableAdapter
        {
            SetValueBy("OcrCode", 1, newLine);
            SetValueBy("OcrCode2", 2, newLine);
            SetValueBy("OcrCode3", 3, newLine);
            SetValueBy("OcrCode4", 4, newLine);
            SetValueBy("OcrCode5", 5, newLine);
        }

        /// <summary>
        /// Needs a combo bound for the id, else the dictionary lookup throws; no selection writes
        /// an empty string, otherwise the selected value's text.
        /// </summary>
        private void SetValueBy<TT>(string fieldName, short dimentionId, TT newLine) where TT : TableAdapter
        {
            ComboBox comboSel = _dimentioBind[dimentionId].Item2;
            newLine.Collumns[fieldName].Value = comboSel.Selected == null ? string.Empty : comboSel.Selected.Value.ToString();
        }

        /// <summary>
        /// Visibility is set before name columns are repositioned, so a hidden code column sends
        /// its name column to -1 too.
        /// </summary>
        public void FormatDimensionsWithDescription(GridView view, bool changeDimensionIndex)
        {
            this.ChageLabelsDimensionsCode(view);
            this.ChangeVisibilityDimensionsCode(view);
            if (changeDimensionIndex)
                this.ChangeDimensionNameIndex(view);
        }

        /// <summary>
        /// The view must have all ten columns, OcrCode to OcrCode5 and their Name counterparts;
        /// name captions add " - Desc", so "Projeto" becomes "Projeto - Desc".
        /// </summary>
        public void ChageLabelsDimensionsCode(GridView view)
        {
            var dimension1 = _dimensionsService.GetByKey(1);
            var dimension2 = _dimensionsService.GetByKey(2);
            var dimension3 = _dimensionsService.GetByKey(3);
            var dimension4 = _dimensionsService.GetByKey(4);
            var dimension5 = _dimensionsService.GetByKey(5);

            view.Columns["OcrCode"].Caption = dimension1.DimDesc;
            view.Columns["OcrCode2"].Caption = dimension2.DimDesc;
            view.Columns["OcrCode3"].Caption = dimension3.DimDesc;
            view.Columns["OcrCode4"].Caption = dimension4.DimDesc;
            view.Columns["OcrCode5"].Caption = dimension5.DimDesc;

            view.Columns["OcrCodeName"].Caption = dimension1.DimDesc + " - Desc";
            view.Columns["OcrCode2Name"].Caption = dimension2.DimDesc + " - Desc";
            view.Columns["OcrCode3Name"].Caption = dimension3.DimDesc + " - Desc";
            view.Columns["OcrCode4Name"].Caption = dimension4.DimDesc + " - Desc";
            view.Columns["OcrCode5Name"].Caption = dimension5.DimDesc + " - Desc";

        }

        public void ChangeVisibilityDimensionsCode(GridView view)
        {
            var dimension1 = _dimensionsService.GetByKey(1);
            var dimension2 = _dimensionsService.GetByKey(2);
            var dimension3 = _dimensionsService.GetByKey(3);
            var dimension4 = _dimensionsService.GetByKey(4);
            var dimension5 = _dimensionsService.GetByKey(5);

            // Code and description columns of a dimension are shown or hidden together.
            view.Columns["OcrCode"].Visible = view.Columns["OcrCodeName"].Visible = _dimensionsService.IsActive(dimension1);
            view.Columns["OcrCode2"].Visible = view.Columns["OcrCode2Name"].Visible = _dimensionsService.IsActive(dimension2);
            view.Columns["OcrCode3"].Visible = view.Columns["OcrCode3Name"].Visible = _dimensionsService.IsActive(dimension3);
            view.Columns["OcrCode4"].Visible = view.Columns["OcrCode4Name"].Visible = _dimensionsService.IsActive(dimension4);
            view.Columns["OcrCode5"].Visible = view.Columns["OcrCode5Name"].Visible = _dimensionsService.IsActive(dimension5);
        }

        /// <summary>
        /// Places each description column right after its code column: OcrCode at visible index 3
        /// puts OcrCodeName at 4, while a hidden code column (index below 0) hides its description
        /// with -1.
        /// </summary>
        public void ChangeDimensionNameIndex(GridView view)
        {
            view.Columns["OcrCodeName"].VisibleIndex = view.Columns["OcrCode"].VisibleIndex < 0 ? -1 : view.Columns["OcrCode"].VisibleIndex + 1;
            view.Columns["OcrCode2Name"].VisibleIndex = view.Columns["OcrCode2"].VisibleIndex < 0 ? -1 : view.Columns["OcrCode2"].VisibleIndex + 1;
            view.Columns["OcrCode3Name"].VisibleIndex = view.Columns["OcrCode3"].VisibleIndex < 0 ? -1 : view.Columns["OcrCode3"].VisibleIndex + 1;
            view.Columns["OcrCode4Name"].VisibleIndex = view.Columns["OcrCode4"].VisibleIndex < 0 ? -1 : view.Columns["OcrCode4"].VisibleIndex + 1;
            view.Columns["OcrCode5Name"].VisibleIndex = view.Columns["OcrCode5"].VisibleIndex < 0 ? -1 : view.Columns["OcrCode5"].VisibleIndex + 1;
        }
    }
}
