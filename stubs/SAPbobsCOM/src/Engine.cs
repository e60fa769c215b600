// Stand-in for the ERP's DI API (SAPbobsCOM), written from its callers: the objects behind the interfaces.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace SAPbobsCOM
{
    /// <summary>Hands every call on an interface to the object that does the work (property reads and writes by name, methods by name).</summary>
    public class DiProxy : DispatchProxy
    {
        internal DiObject Target;

        internal static T Create<T>(DiObject target)
        {
            var proxy = Create<T, DiProxy>();
            ((DiProxy)(object)proxy).Target = target;
            return proxy;
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            try
            {
                return Target.Call(method, args);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                throw ex.InnerException;
            }
        }
    }

    /// <summary>Property values by name; child objects (lines, user fields...) made on first read.</summary>
    internal class DiObject
    {
        internal readonly Company Company;
        internal Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, object> _children = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal DiObject(Company company) => Company = company;

        internal object Call(MethodInfo method, object[] args)
        {
            var name = method.Name;
            if (name.StartsWith("get_", StringComparison.Ordinal) && args.Length == 0)
            {
                var property = name.Substring(4);
                if (!Data.IsValue(method.ReturnType))
                {
                    if (!_children.TryGetValue(property, out var child)) _children[property] = child = Child(property, method.ReturnType);
                    return child;
                }
                return Data.To(Get(property), method.ReturnType);
            }
            if (name.StartsWith("set_", StringComparison.Ordinal) && args.Length == 1)
            {
                Set(name.Substring(4), args[0]);
                return null;
            }
            var result = Invoke(name, args, method.ReturnType);
            return method.ReturnType == typeof(void) ? null : Data.To(result, method.ReturnType);
        }

        /// <summary>Column (or value) name a property stands for.</summary>
        internal virtual string Column(string property) => property;

        internal virtual object Get(string property) => Values.TryGetValue(Column(property), out var value) ? value : null;

        internal virtual void Set(string property, object value) => Values[Column(property)] = value;

        internal virtual object Child(string property, Type type)
        {
            if (type == typeof(UserFields)) return DiProxy.Create<UserFields>(new UserFieldsObject(this));
            if (typeof(DiLines).IsAssignableFrom(type)) return Data.Create(type, new LineSet(Company));
            return Data.Create(type, new DiObject(Company));
        }

        /// <summary>
        /// A method that the object does not route itself throws NotSupportedException here, where
        /// the DI API object would carry it out.
        /// </summary>
        internal virtual object Invoke(string name, object[] args, Type returnType)
            => throw new NotSupportedException($"{GetType().Name}.{name} is not available in this stand-in");

        internal void ClearChildren() => _children.Clear();
    }

    /// <summary>Conversions between the callers' types and the database's.</summary>
    internal static class Data
    {
        internal static bool IsValue(Type type)
            => type.IsValueType || type == typeof(string) || type == typeof(object);

        internal static object Create(Type type, DiObject target)
        {
            var create = typeof(DiProxy).GetMethod(nameof(DiProxy.Create), BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(type);
            return create.Invoke(null, new object[] { target });
        }

        internal static object To(object value, Type type)
        {
            if (type == typeof(object)) return value;
            if (value == null || value == DBNull.Value)
                return type == typeof(string) ? string.Empty : type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            var text = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (type.IsEnum)
            {
                if (type == typeof(BoYesNoEnum) && (text == "Y" || text == "N")) return text == "Y" ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
                if (type == typeof(BoStatus) && text.Length == 1) return text == "O" ? BoStatus.bost_Open : BoStatus.bost_Close;
                if (type == typeof(BoDocumentTypes) && text.Length == 1) return text == "S" ? BoDocumentTypes.dDocument_Service : BoDocumentTypes.dDocument_Items;
                if (long.TryParse(text, out var number)) return Enum.ToObject(type, number);
                return Enum.Parse(type, text, true);
            }
            if (type == typeof(DateTime))
            {
                if (text.Length == 8 && DateTime.TryParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)) return date;
                return value is IConvertible ? Convert.ToDateTime(value, CultureInfo.InvariantCulture) : DateTime.Parse(text, CultureInfo.InvariantCulture);
            }
            if (type == typeof(string)) return value is DateTime d ? d.ToString("yyyyMMdd") : text;
            if (value is Enum) value = Convert.ToInt64(value);
            if (value is string s && s.Length == 0) return Activator.CreateInstance(type);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>A value as the company tables keep it (Y/N flags, O/C status, object codes as text).</summary>
        internal static object ToDb(object value)
        {
            switch (value)
            {
                case BoYesNoEnum yn: return yn == BoYesNoEnum.tYES ? "Y" : "N";
                case BoStatus status: return status == BoStatus.bost_Open ? "O" : "C";
                case BoDocumentTypes docType: return docType == BoDocumentTypes.dDocument_Service ? "S" : "I";
                case BoObjectTypes objType: return ((int)objType).ToString(CultureInfo.InvariantCulture);
                case Enum other: return Convert.ToInt32(other, CultureInfo.InvariantCulture);
                default: return value;
            }
        }

        internal static string Quote(string name) => "\"" + name.Replace("\"", string.Empty) + "\"";
    }

    /// <summary>The user fields of an object: its U_ values (or those of its current line).</summary>
    internal sealed class UserFieldsObject : DiObject
    {
        internal readonly DiObject Owner;
        internal UserFieldsObject(DiObject owner) : base(owner.Company) => Owner = owner;
        internal override object Child(string property, Type type) => DiProxy.Create<Fields>(new FieldsObject(Owner));
    }

    /// <summary>Fields by name (or position) over an object's values.</summary>
    internal sealed class FieldsObject : DiObject
    {
        private readonly DiObject _owner;
        internal FieldsObject(DiObject owner) : base(owner.Company) => _owner = owner;

        /// <summary>
        /// Count is the number of every value the owner holds, not only its user-defined fields as
        /// in the DI API. For the same reason, an Item position below indexes all of those values.
        /// </summary>
        internal override object Get(string property) => property == "Count" ? _owner.Values.Count : null;

        internal override object Invoke(string name, object[] args, Type returnType)
        {
            if (name != "Item") return base.Invoke(name, args, returnType);
            var key = args[0] is string text ? text : _owner.Values.Keys.ElementAt(Convert.ToInt32(args[0]));
            return DiProxy.Create<Field>(new FieldObject(_owner, key));
        }
    }

    internal sealed class FieldObject : DiObject
    {
        private readonly DiObject _owner;
        private readonly string _name;
        internal FieldObject(DiObject owner, string name) : base(owner.Company) { _owner = owner; _name = name; }

        /// <summary>
        /// Only Name is answered apart from the value: any other property of the field reads its
        /// value, and any write stores the value.
        /// </summary>
        internal override object Get(string property)
            => property == "Name" ? _name : _owner.Values.TryGetValue(_name, out var value) && value != DBNull.Value ? value : null;

        internal override void Set(string property, object value) => _owner.Values[_name] = value;
    }

    /// <summary>Lines with a cursor: the properties read and write the current line; a new collection holds one empty line.</summary>
    internal class LineSet : DiObject
    {
        internal readonly List<Dictionary<string, object>> Rows = new List<Dictionary<string, object>>();
        internal readonly List<Dictionary<string, object>> ChildSets = new List<Dictionary<string, object>>();
        internal int Current;
        internal readonly Dictionary<string, string> Map;

        internal LineSet(Company company, Dictionary<string, string> map = null) : base(company)
        {
            Map = map;
            AddRow();
        }

        internal override string Column(string property) => Map != null && Map.TryGetValue(property, out var column) ? column : property;

        internal void AddRow()
        {
            Rows.Add(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
            ChildSets.Add(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
            Current = Rows.Count - 1;
            Values = Rows[Current];
        }

        internal void Load(IEnumerable<Dictionary<string, object>> rows)
        {
            Rows.Clear();
            ChildSets.Clear();
            foreach (var row in rows)
            {
                Rows.Add(row);
                ChildSets.Add(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
            }
            if (Rows.Count == 0) AddRow();
            Move(0);
        }

        /// <summary>Lines holding something (a new collection's first line stays empty until written).</summary>
        internal IEnumerable<Dictionary<string, object>> Filled => Rows.Where(r => r.Count > 0);

        private void Move(int line)
        {
            if (line < 0 || line >= Rows.Count) throw new ArgumentOutOfRangeException(nameof(line), $"Line {line} does not exist");
            Current = line;
            Values = Rows[line];
        }

        /// <summary>
        /// A new line set reports a Count of 0 until some line holds a value. The DI API counts the
        /// new object's one line from the start.
        /// </summary>
        internal override object Get(string property)
            => property == "Count" ? Filled.Count() == 0 ? 0 : Rows.Count : base.Get(property);

        internal override object Child(string property, Type type)
        {
            // sub-collections (serial numbers, batches, withholding taxes) and user fields belong to the current line
            return Data.Create(type, new LineChild(this, property, type));
        }

        internal override object Invoke(string name, object[] args, Type returnType)
        {
            switch (name)
            {
                case "SetCurrentLine": Move(Convert.ToInt32(args[0])); return null;
                // With one empty line, Add does nothing, so the first line is written in place. In
                // the DI API, Add always appends a line, so calling it before filling the first
                // line leaves an empty line in front.
                case "Add": if (Rows[Current].Count > 0 || Rows.Count > 1) AddRow(); return 0;
                case "Delete": Rows.RemoveAt(Current); ChildSets.RemoveAt(Current); if (Rows.Count == 0) AddRow(); Move(Math.Min(Current, Rows.Count - 1)); return null;
                default: return base.Invoke(name, args, returnType);
            }
        }
    }

    /// <summary>A child of the current line of a line set, made per line.</summary>
    internal sealed class LineChild : DiObject
    {
        private readonly LineSet _set;
        private readonly string _property;
        private readonly Type _type;

        internal LineChild(LineSet set, string property, Type type) : base(set.Company) { _set = set; _property = property; _type = type; }

        private DiObject Target
        {
            get
            {
                var children = _set.ChildSets[_set.Current];
                if (!children.TryGetValue(_property, out var child))
                    children[_property] = child = _type == typeof(UserFields) ? new UserFieldsObject(_set) : typeof(DiLines).IsAssignableFrom(_type) ? new LineSet(_set.Company) : new DiObject(_set.Company);
                return (DiObject)child;
            }
        }

        internal override object Get(string property) => Target is UserFieldsObject ? null : Target.Get(property);
        internal override void Set(string property, object value) => Target.Set(property, value);
        internal override object Child(string property, Type type)
            => Target is UserFieldsObject ? DiProxy.Create<Fields>(new FieldsObject(_set)) : Target.Child(property, type);
        internal override object Invoke(string name, object[] args, Type returnType) => Target.Invoke(name, args, returnType);
    }
}
