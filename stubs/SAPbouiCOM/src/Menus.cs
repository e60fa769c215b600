// Stand-in for the ERP client's UI API (SAPbouiCOM), written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SAPbouiCOM
{
    /// <summary>
    /// A level of the client's menu tree. Application.Menus is the top level; Exists, Item(uid)
    /// and RemoveEx on it look through the whole tree, as menu ids are unique in the client.
    /// </summary>
    public class Menus : IEnumerable
    {
        private readonly Application _application;
        private readonly MenuItem _parent;
        private readonly List<MenuItem> _items = new List<MenuItem>();

        internal Menus(Application application, MenuItem parent)
        {
            _application = application;
            _parent = parent;
        }

        public int Count => _items.Count;

        public MenuItem Item(object index)
        {
            if (index is int position) return _items[position];
            var uid = Convert.ToString(index);
            return (_parent == null ? Find(uid) : _items.FirstOrDefault(m => m.UID == uid))
                ?? throw new ArgumentException($"Menu [{uid}] not found");
        }

        public bool Exists(string uniqueID) => _application.Menus.Find(uniqueID) != null;

        /// <summary>Adds an entry at the position given (past the end: last).</summary>
        public MenuItem Add(string uniqueID, string text, BoMenuType type, int position)
        {
            if (Exists(uniqueID)) throw new InvalidOperationException($"Menu [{uniqueID}] already exists");
            var item = new MenuItem(_application, uniqueID, text, type);
            _items.Insert(position < 0 || position > _items.Count ? _items.Count : position, item);
            _application.Window?.RefreshMenus();
            return item;
        }

        public void RemoveEx(string uniqueID)
        {
            if (!_application.Menus.Remove(uniqueID)) throw new ArgumentException($"Menu [{uniqueID}] not found");
            _application.Window?.RefreshMenus();
        }

        private bool Remove(string uid)
        {
            if (_items.RemoveAll(m => m.UID == uid) > 0) return true;
            return _items.Any(m => m.SubMenus.Remove(uid));
        }

        private MenuItem Find(string uid)
        {
            foreach (var item in _items)
            {
                if (item.UID == uid) return item;
                var found = item.SubMenus.Find(uid);
                if (found != null) return found;
            }
            return null;
        }

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class MenuItem
    {
        private readonly Application _application;

        internal MenuItem(Application application, string uid, string text, BoMenuType type)
        {
            _application = application;
            UID = uid;
            String = text;
            Type = type;
            SubMenus = new Menus(application, this);
        }

        public string UID { get; }
        public string String { get; set; }
        public BoMenuType Type { get; }
        public bool Enabled { get; set; } = true;
        public Menus SubMenus { get; }

        public void Activate() => _application.ActivateMenuItem(UID);
    }
}
