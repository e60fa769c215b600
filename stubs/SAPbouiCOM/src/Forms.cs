// Stand-in for the ERP client's UI API (SAPbouiCOM), written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SAPbouiCOM
{
    /// <summary>The client's open forms, found by unique id or by type and instance count.</summary>
    public class Forms : IEnumerable
    {
        private readonly Application _application;
        private readonly List<Form> _forms = new List<Form>();
        private int _nextId;

        internal Forms(Application application) => _application = application;

        public int Count => _forms.Count;

        public Form Item(object index)
        {
            if (index is int position) return _forms[position];
            var uid = Convert.ToString(index);
            return _forms.FirstOrDefault(f => f.UniqueID == uid) ?? throw new ArgumentException($"Form [{uid}] not found");
        }

        public Form GetFormByTypeAndCount(int type, int count)
        {
            return _forms.FirstOrDefault(f => f.Type == type && f.TypeCount == count)
                ?? throw new ArgumentException($"Form type [{type}] count [{count}] not found");
        }

        /// <summary>The count is the instance number, as in GetFormByTypeAndCount; 0 takes the first open one.</summary>
        public Form GetForm(string type, int count)
        {
            var forms = _forms.Where(f => f.Type.ToString() == type).ToList();
            if (forms.Count == 0) throw new ArgumentException($"Form type [{type}] not found");
            return count <= 0 ? forms[0] : forms.FirstOrDefault(f => f.TypeCount == count) ?? throw new ArgumentException($"Form type [{type}] count [{count}] not found");
        }

        internal Form Add(int type, string uid)
        {
            var count = _forms.Where(f => f.Type == type).Select(f => f.TypeCount).DefaultIfEmpty(0).Max() + 1;
            var form = new Form(_application, string.IsNullOrEmpty(uid) ? "F_" + (++_nextId) : uid, type, count);
            _forms.Add(form);
            return form;
        }

        internal void Remove(Form form) => _forms.Remove(form);

        public IEnumerator GetEnumerator() => _forms.GetEnumerator();
    }

    public class Form
    {
        private readonly Application _application;
        private int _freeze;

        internal Form(Application application, string uid, int type, int typeCount)
        {
            _application = application;
            UniqueID = uid;
            Type = type;
            TypeCount = typeCount;
            Items = new Items(this);
        }

        internal Application Application => _application;
        public string UniqueID { get; }
        public int Type { get; }
        public int TypeCount { get; }
        public string Title { get; set; }

        /// <summary>The key of the record the form was opened on (OpenForm).</summary>
        public string ObjectKey { get; internal set; }
        public Items Items { get; }
        public bool Frozen => _freeze > 0;

        /// <summary>Freeze(true) holds redrawing until the matching Freeze(false).</summary>
        public void Freeze(bool newVal) => _freeze = newVal ? _freeze + 1 : Math.Max(0, _freeze - 1);

        /// <summary>Closes the form: its close and unload are raised as item events.</summary>
        public void Close()
        {
            if (!RaiseEvent(BoEventTypes.et_FORM_CLOSE, null)) return;
            RaiseEvent(BoEventTypes.et_FORM_UNLOAD, null);
            _application.Forms.Remove(this);
        }

        /// <summary>Raises the event before the action and, unless a handler stops it, after it.</summary>
        internal bool RaiseEvent(BoEventTypes type, string itemUID)
        {
            var before = new ItemEvent { FormUID = UniqueID, FormType = Type, FormTypeCount = TypeCount, EventType = type, ItemUID = itemUID, BeforeAction = true };
            if (!_application.RaiseItemEvent(UniqueID, before)) return false;
            _application.RaiseItemEvent(UniqueID, new ItemEvent { FormUID = UniqueID, FormType = Type, FormTypeCount = TypeCount, EventType = type, ItemUID = itemUID, ActionSuccess = true });
            return true;
        }
    }

    public class Items : IEnumerable
    {
        private readonly Form _form;
        private readonly List<Item> _items = new List<Item>();

        internal Items(Form form) => _form = form;

        public int Count => _items.Count;

        public Item Item(object index)
        {
            if (index is int position) return _items[position];
            var uid = Convert.ToString(index);
            return _items.FirstOrDefault(i => i.UniqueID == uid) ?? throw new ArgumentException($"Item [{uid}] not found");
        }

        public Item Add(string uniqueID, BoFormItemTypes type)
        {
            if (_items.Any(i => i.UniqueID == uniqueID)) throw new InvalidOperationException($"Item [{uniqueID}] already exists");
            var item = new Item(_form, uniqueID, type);
            _items.Add(item);
            return item;
        }

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    /// <summary>An item of a form; Specific is the control of its type (EditText, Button, Matrix...).</summary>
    public class Item
    {
        private readonly Form _form;

        internal Item(Form form, string uid, BoFormItemTypes type)
        {
            _form = form;
            UniqueID = uid;
            Type = type;
            Specific = Controls.Create(type, this);
        }

        public string UniqueID { get; }
        public BoFormItemTypes Type { get; }
        public object Specific { get; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        /// <summary>Presses the item: raised as an item event; a button then runs its ClickAfter.</summary>
        public void Click()
        {
            if (!Enabled) return;
            if (!_form.RaiseEvent(BoEventTypes.et_ITEM_PRESSED, UniqueID)) return;
            (Specific as Button)?.OnClickAfter(_form);
        }

        /// <summary>Redraws the item; nothing is drawn while its form is frozen.</summary>
        public void Refresh() { }
    }
}
