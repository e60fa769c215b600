/*
 * Builds lookup tables for settings by reflection. Each public static field of Setting.FieldsName
 * supplies a key from its string value, and the field's name locates the matching Setting property
 * and Setting.FieldsDescription entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ContractOne.DI.Settings
{
    public static class ParameterFieldMap
    {
        public static Dictionary<string, PropertyInfo> GetProperties()
        {
            // A field named X with the value "Y" yields the key "Y", mapped to Setting.X, or to
            // null when Setting has no property X. Two fields with the same value make
            // ToDictionary throw.
            return GetFields().ToDictionary(field => (string)field.GetValue(null), field => typeof(Setting).GetProperty(field.Name));
        }

        public static Dictionary<string, System.Type> GetTypes()
        {
            // Drops the null entries from GetProperties, so keys without a Setting property are
            // absent here.
            return GetProperties().Where(field => field.Value != null).ToDictionary(field => field.Key, field => field.Value.PropertyType);
        }

        public static Dictionary<string, string> GetDescriptions()
        {
            // The ?. yields null when FieldsDescription has no field of the same name.
            return GetFields().ToDictionary(field => (string)field.GetValue(null), field => (string)typeof(Setting.FieldsDescription).GetField(field.Name)?.GetValue(null));
        }

        private static FieldInfo[] GetFields() => typeof(Setting.FieldsName).GetFields(BindingFlags.Static | BindingFlags.Public);
    }
}
