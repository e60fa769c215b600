/*
 * Sets up the dimension columns of a DevExpress grid from the five cost dimensions returned by
 * DimensionService. Each dimension has a code column and a name column. Both are named by a
 * caller-given prefix plus a Contract field name, so one helper serves any grid whose columns
 * carry that prefix. ChageLabelsDimensionsCode copies each dimension's description into the column
 * captions. ChangeVisibilityDimensionsCode shows or hides each code/name pair together, and
 * ChangeDimensionNameIndex moves every name column right after its code column. Each method
 * fetches the five dimensions again, so nothing is cached between calls.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Sbo;
using DevExpress.XtraGrid.Views.Grid;

namespace ContractOne.UI.Helpers.ContractAnalysisHelper
{
    public class CenterConstHelperContractAnaylis
    {
        public KeyValuePair<string, Dictionary<object, string>> ocrCode { get; private set; }
        public KeyValuePair<string, Dictionary<object, string>> ocrCode2 { get; private set; }
        public KeyValuePair<string, Dictionary<object, string>> ocrCode3 { get; private set; }
        public KeyValuePair<string, Dictionary<object, string>> ocrCode4 { get; private set; }
        public KeyValuePair<string, Dictionary<object, string>> ocrCode5 { get; private set; }
        public string CompanyDb { get; private set; }

        /// <summary>
        /// Static, so creating any new instance overwrites the prefix seen by all other instances.
        /// </summary>
        private static string _prefix;
        private DimensionService _dimensionService;

        /// <summary>
        /// Keeps the company database name and the prefix, and creates the dimension service that
        /// all three grid methods read from.
        /// </summary>
        public CenterConstHelperContractAnaylis(string companyDB, string prefix)
        {
            CompanyDb = companyDB;
            _prefix = prefix;
            _dimensionService = new DimensionService();
        }

        public void ChageLabelsDimensionsCode(GridView gridViewToChangeDimensionsLabel, string prefix)
        {

            // Dimensions are looked up by keys 1 to 5, which line up in that order with OcrCode
            // through OcrCode5.
            var firstDimension = _dimensionService.GetByKey(1);
            var secondDimension = _dimensionService.GetByKey(2);
            var thirdDimension = _dimensionService.GetByKey(3);
            var fourthDimension = _dimensionService.GetByKey(4);
            var fifthDimension = _dimensionService.GetByKey(5);

            // The Columns string indexer gives null for an unknown field name, so every prefixed
            // code and name column must exist in the view or this line throws.
            gridViewToChangeDimensionsLabel.Columns[prefix + Contract.FieldsName.OcrCode].Caption = firstDimension.DimDesc;
            gridViewToChangeDimensionsLabel.Columns[prefix + Contract.FieldsName.OcrCode2].Caption = secondDimension.DimDesc;
            gridViewToChangeDimensionsLabel.Columns[prefix + Contract.FieldsName.OcrCode3].Caption = thirdDimension.DimDesc;
            gridViewToChangeDimensionsLabel.Columns[prefix + Contract.FieldsName.OcrCode4].Caption = fourthDimension.DimDesc;
            gridViewToChangeDimensionsLabel.Columns[prefix + Contract.FieldsName.OcrCode5].Caption = fifthDimension.DimDesc;

            // Name columns reuse the dimension description with a suffix, e.g. a description of
            // Region gives the caption "Region - Desc".
            gridViewToChangeDimensionsLabel.Columns[prefix + Contract.FieldsName.OcrCodeName].Caption = firstDimension.DimDesc + " - Desc";
            gridViewToChangeDimensionsLabel.Columns[prefix + Contract.FieldsName.OcrCode2Name].Caption = secondDimension.DimDesc + " - Desc";
            gridViewToChangeDimensionsLabel.Columns[prefix + Contract.FieldsName.OcrCode3Name].Caption = thirdDimension.DimDesc + " - Desc";
            gridViewToChangeDimensionsLabel.Columns[prefix + Contract.FieldsName.OcrCode4Name].Caption = fourthDimension.DimDesc + " - Desc";
            gridViewToChangeDimensionsLabel.Columns[prefix + Contract.FieldsName.OcrCode5Name].Caption = fifthDimension.DimDesc + " - Desc";
        }

        public void ChangeVisibilityDimensionsCode(GridView gridView, string prefix)
        {
            var firstDimension = _dimensionService.GetByKey(1);
            var secondDimension = _dimensionService.GetByKey(2);
            var thirdDimension = _dimensionService.GetByKey(3);
            var fourthDimension = _dimensionService.GetByKey(4);
            var fifthDimension = _dimensionService.GetByKey(5);

            // The chained assignment gives the code column and its name column the same value, so
            // a pair is always shown or hidden as one, following IsActive for that dimension.
            gridView.Columns[prefix + Contract.FieldsName.OcrCode].Visible =
                gridView.Columns[prefix + Contract.FieldsName.OcrCodeName].Visible = _dimensionService.IsActive(firstDimension);

            gridView.Columns[prefix + Contract.FieldsName.OcrCode2].Visible =
                gridView.Columns[prefix + Contract.FieldsName.OcrCode2Name].Visible = _dimensionService.IsActive(secondDimension);

            gridView.Columns[prefix + Contract.FieldsName.OcrCode3].Visible =
                gridView.Columns[prefix + Contract.FieldsName.OcrCode3Name].Visible = _dimensionService.IsActive(thirdDimension);

            gridView.Columns[prefix + Contract.FieldsName.OcrCode4].Visible =
                gridView.Columns[prefix + Contract.FieldsName.OcrCode4Name].Visible = _dimensionService.IsActive(fourthDimension);

            gridView.Columns[prefix + Contract.FieldsName.OcrCode5].Visible =
                gridView.Columns[prefix + Contract.FieldsName.OcrCode5Name].Visible = _dimensionService.IsActive(fifthDimension);
        }

        public void ChangeDimensionNameIndex(GridView gridView, string prefix)
        {
            // Each name column takes the slot right after its code column; e.g. a code column at
            // index 3 puts its name column at 4, and the grid shifts later columns along. A hidden
            // code column reports -1, so its name column is set to 0, which places it first.
            gridView.Columns[prefix + Contract.FieldsName.OcrCodeName].VisibleIndex = gridView.Columns[prefix + Contract.FieldsName.OcrCode].VisibleIndex + 1;
            gridView.Columns[prefix + Contract.FieldsName.OcrCode2Name].VisibleIndex = gridView.Columns[prefix + Contract.FieldsName.OcrCode2].VisibleIndex + 1;
            gridView.Columns[prefix + Contract.FieldsName.OcrCode3Name].VisibleIndex = gridView.Columns[prefix + Contract.FieldsName.OcrCode3].VisibleIndex + 1;
            gridView.Columns[prefix + Contract.FieldsName.OcrCode4Name].VisibleIndex = gridView.Columns[prefix + Contract.FieldsName.OcrCode4].VisibleIndex + 1;
            gridView.Columns[prefix + Contract.FieldsName.OcrCode5Name].VisibleIndex = gridView.Columns[prefix + Contract.FieldsName.OcrCode5].VisibleIndex + 1;
        }

    }
}
