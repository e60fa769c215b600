// Stand-in for the ERP client's UI API (SAPbouiCOM), written from its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SAPbouiCOM
{
    public delegate void _IButtonEvents_ClickAfterEventHandler(object sboObject, SBOItemEventArg pVal);

    internal static class Controls
    {
        internal static object Create(BoFormItemTypes type, Item item, List<ValidValue> validValues = null)
        {
            switch (type)
            {
                case BoFormItemTypes.it_BUTTON: return new Button(item);
                case BoFormItemTypes.it_MATRIX: return new Matrix(item);
                case BoFormItemTypes.it_COMBO_BOX: return new ComboBox(item, validValues);
                case BoFormItemTypes.it_CHECK_BOX: return new CheckBox(item);
                // Any other type, it_STATIC included, gets an EditText in this stub, unlike the
                // client, where a static item's Specific is a StaticText.
                default: return new EditText(item);
            }
        }
    }

    /// <summary>
    /// A text field. Value is the stored value (dates as yyyyMMdd, numbers invariant); String is
    /// the text as shown (dates and numbers in the current culture). Setting either sets both.
    /// </summary>
    public class EditText
    {
        private string _value = string.Empty;

        internal EditText(Item item) => Item = item;

        public Item Item { get; }

        /// <summary>Told after each change of the value (a matrix cell tells its matrix).</summary>
        internal Action Changed;

        public string Value
        {
            get => _value;
            set { _value = value ?? string.Empty; Changed?.Invoke(); }
        }

        public string String
        {
            get
            {
                if (_value.Length == 8 && DateTime.TryParseExact(_value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                    return date.ToShortDateString();
                return _value;
            }
            set
            {
                value ??= string.Empty;
                if (DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out var date) && !decimal.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out _))
                    _value = date.ToString("yyyyMMdd");
                else if (decimal.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out var number))
                    _value = number.ToString(CultureInfo.InvariantCulture);
                else
                    _value = value;
                Changed?.Invoke();
            }
        }
    }

    public class Button
    {
        internal Button(Item item) => Item = item;

        public Item Item { get; }
        public string Caption { get; set; }

        public event _IButtonEvents_ClickAfterEventHandler ClickAfter;

        internal void OnClickAfter(Form form)
        {
            ClickAfter?.Invoke(this, new SBOItemEventArg { FormUID = form.UniqueID, ItemUID = Item.UniqueID, EventType = BoEventTypes.et_ITEM_PRESSED, ActionSuccess = true });
        }
    }

    public class CheckBox
    {
        internal CheckBox(Item item) => Item = item;

        public Item Item { get; }
        public bool Checked { get; set; }
    }

    public class ValidValue
    {
        public string Value { get; set; }
        public string Description { get; set; }
    }

    /// <summary>A drop-down list of valid values; Selected is the chosen one. A matrix column's cells share the column's values.</summary>
    public class ComboBox
    {
        internal ComboBox(Item item, List<ValidValue> validValues = null)
        {
            Item = item;
            ValidValues = validValues ?? new List<ValidValue>();
        }

        public Item Item { get; }
        /// <summary>
        /// The valid values are a plain list here, filled with Add(new ValidValue { ... }), unlike
        /// the client's ValidValues collection, whose Add takes the value and the description as
        /// two strings.
        /// </summary>
        public List<ValidValue> ValidValues { get; }
        public ValidValue Selected { get; private set; }
        public string Value => Selected?.Value ?? string.Empty;

        public void Select(object index, BoSearchKey searchKey = BoSearchKey.psk_ByValue)
        {
            var key = Convert.ToString(index, CultureInfo.InvariantCulture);
            switch (searchKey)
            {
                case BoSearchKey.psk_Index:
                    var position = Convert.ToInt32(index, CultureInfo.InvariantCulture);
                    if (position < 0 || position >= ValidValues.Count) throw new ArgumentOutOfRangeException(nameof(index));
                    Selected = ValidValues[position];
                    break;
                case BoSearchKey.psk_ByDescription:
                    Selected = ValidValues.FirstOrDefault(v => v.Description == key) ?? throw new ArgumentException($"Value [{key}] not found");
                    break;
                default:
                    Selected = ValidValues.FirstOrDefault(v => v.Value == key) ?? throw new ArgumentException($"Value [{key}] not found");
                    break;
            }
        }
    }

    /// <summary>
    /// A grid of rows (numbered from 1) under typed columns; each cell holds a control of its
    /// column's type.
    /// </summary>
    public class Matrix
    {
        internal Matrix(Item item)
        {
            Item = item;
            Columns = new Columns(this);
        }

        public Item Item { get; }
        public Columns Columns { get; }
        public int RowCount { get; private set; }

        /// <summary>An entry matrix keeps a blank row at its end: filling the last row adds the next one.</summary>
        internal bool AddsBlankRow { get; set; }

        internal void OnCellChanged(int rowIndex, EditText cell)
        {
            if (AddsBlankRow && rowIndex == RowCount - 1 && cell.Value.Length > 0) AddRow();
        }

        /// <summary>Adds rows after the row given (-1: at the end).</summary>
        public void AddRow(int rowCount = 1, int position = -1)
        {
            var at = position < 0 || position > RowCount ? RowCount : position;
            foreach (var column in Columns.All) column.InsertCells(at, rowCount);
            RowCount += rowCount;
        }

        public void DeleteRow(int row)
        {
            if (row < 1 || row > RowCount) throw new ArgumentOutOfRangeException(nameof(row));
            foreach (var column in Columns.All) column.RemoveCell(row - 1);
            RowCount--;
        }
    }

    public class Columns
    {
        private readonly Matrix _matrix;
        private readonly List<Column> _columns = new List<Column>();

        internal Columns(Matrix matrix) => _matrix = matrix;

        internal IEnumerable<Column> All => _columns;

        public int Count => _columns.Count;

        public Column Item(object index)
        {
            if (index is int position) return _columns[position];
            var uid = Convert.ToString(index);
            return _columns.FirstOrDefault(c => c.UniqueID == uid) ?? throw new ArgumentException($"Column [{uid}] not found");
        }

        public Column Add(string uniqueID, BoFormItemTypes type)
        {
            var column = new Column(_matrix, uniqueID, type);
            column.InsertCells(0, _matrix.RowCount);
            _columns.Add(column);
            return column;
        }
    }

    public class Column
    {
        private readonly Matrix _matrix;
        private readonly List<Cell> _cells = new List<Cell>();

        internal Column(Matrix matrix, string uid, BoFormItemTypes type)
        {
            _matrix = matrix;
            UniqueID = uid;
            Type = type;
            Cells = new Cells(_cells);
        }

        public string UniqueID { get; }
        public BoFormItemTypes Type { get; }
        public string TitleObject { get; set; }
        public Cells Cells { get; }

        /// <summary>The values of the column's combo boxes, shared by all its cells.</summary>
        public List<ValidValue> ValidValues { get; } = new List<ValidValue>();

        internal void InsertCells(int at, int count)
        {
            for (var i = 0; i < count; i++)
            {
                var cell = new Cell(Controls.Create(Type, _matrix.Item, ValidValues));
                if (cell.Specific is EditText text) text.Changed = () => _matrix.OnCellChanged(_cells.IndexOf(cell), text);
                _cells.Insert(at, cell);
            }
        }

        internal void RemoveCell(int index) => _cells.RemoveAt(index);
    }

    public class Cells
    {
        private readonly List<Cell> _cells;

        internal Cells(List<Cell> cells) => _cells = cells;

        public int Count => _cells.Count;

        /// <summary>The cell of a row, numbered from 1.</summary>
        public Cell Item(object row) => _cells[Convert.ToInt32(row) - 1];
    }

    public class Cell
    {
        internal Cell(object specific) => Specific = specific;

        public object Specific { get; }
    }
}
