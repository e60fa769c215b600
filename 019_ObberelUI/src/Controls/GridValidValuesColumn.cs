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
            ColumnEdit = Combo;
            ValidValues = new GridValidValues(Combo);
        }

        private RepositoryItemImageComboBox Combo { get; } = new RepositoryItemImageComboBox();

        public GridValidValues ValidValues { get; }
    }

    public class GridValidValues
    {
        private readonly RepositoryItemImageComboBox _combo;

        internal GridValidValues(RepositoryItemImageComboBox combo) => _combo = combo;

        public int Count => _combo.Items.Count;

        public void Add(object value, string description) => _combo.Items.Add(new ImageComboBoxItem(description, value));

        public void Clear() => _combo.Items.Clear();
    }
}
