// Stand-in for SAP's HANA client parameter list (Sap.Data.Hana.HanaParameterCollection) used by the ERP code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace Sap.Data.Hana
{
    public sealed class HanaParameterCollection : DbParameterCollection
    {
        private readonly List<HanaParameter> _items = new List<HanaParameter>();

        public new HanaParameter this[int index]
        {
            get => _items[index];
            set => _items[index] = value;
        }

        public new HanaParameter this[string parameterName]
        {
            get => _items[IndexOf(parameterName)];
            set => _items[IndexOf(parameterName)] = value;
        }

        public override int Count => _items.Count;
        public override object SyncRoot => ((ICollection)_items).SyncRoot;

        public HanaParameter Add(HanaParameter value)
        {
            _items.Add(value);
            return value;
        }

        public HanaParameter Add(string parameterName, object value) => Add(new HanaParameter(parameterName, value));

        public HanaParameter Add(string parameterName, HanaDbType dbType) => Add(new HanaParameter(parameterName, dbType));

        public HanaParameter AddWithValue(string parameterName, object value) => Add(parameterName, value);

        public override int Add(object value)
        {
            _items.Add((HanaParameter)value);
            return _items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (var v in values) Add(v);
        }

        public override void Clear() => _items.Clear();
        public override bool Contains(object value) => _items.Contains((HanaParameter)value);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => _items.GetEnumerator();
        public override int IndexOf(object value) => _items.IndexOf((HanaParameter)value);

        public override int IndexOf(string parameterName)
        {
            var bare = (parameterName ?? string.Empty).TrimStart(':', '@', '?');
            return _items.FindIndex(p => string.Equals(p.BareName, bare, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value) => _items.Insert(index, (HanaParameter)value);
        public override void Remove(object value) => _items.Remove((HanaParameter)value);
        public override void RemoveAt(int index) => _items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => _items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => _items[index];
        protected override DbParameter GetParameter(string parameterName) => _items[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => _items[index] = (HanaParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => _items[IndexOf(parameterName)] = (HanaParameter)value;
    }
}
