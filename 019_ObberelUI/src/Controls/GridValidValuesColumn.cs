using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace Obberel.UI
{
    /// <summary>A grid column that shows the description of the valid value its cell holds.</summary>
    public class GridValidValuesColumn : GridColumn
    {
        public GridValidValuesColumn()
        {
            ColumnEdit = LookUp;
            ValidValues = new GridValidValues(LookUp);
        }

        /// <summary>A look-up editor over the valid values (the dimension helper reads the column's editor as one).</summary>
        private RepositoryItemLookUpEdit LookUp { get; } = new RepositoryItemLookUpEdit();

        public GridValidValues ValidValues { get; }
    }

    public class GridValidValues
    {
        private readonly List<GridValidValue> _values = new List<GridValidValue>();

        internal GridValidValues(RepositoryItemLookUpEdit lookUp)
        {
            lookUp.DataSource = _values;
            lookUp.ValueMember = nameof(GridValidValue.Value);
            lookUp.DisplayMember = nameof(GridValidValue.Description);
        }

        public int Count => _values.Count;

        public void Add(object value, string description) => _values.Add(new GridValidValue { Value = value, Description = description });

        public void Clear() => _values.Clear();
    }

    /// <summary>One valid value of a GridValidValuesColumn: the value stored and its description.</summary>
    public class GridValidValue
    {
        public object Value { get; set; }
        public string Description { get; set; }
    }
}
