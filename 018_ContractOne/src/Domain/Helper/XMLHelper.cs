/*
 * Builds XML text by hand: single elements with escaped content, bare open and close tags, and a
 * <row> element filled from an object's public properties by reflection. GetXMLProperties relies
 * on two private helpers. One skips properties carrying an attribute named XmlIgnoreAttribute, and
 * the other takes the element name from an XmlElementAttribute's first constructor argument.
 */
using System.Reflection;
using System.Text;

namespace ContractOne.Domain.Helper
{
    public static class XMLHelper
    {
        /// <summary>
        /// A header string only; no method here adds it to its output.
        /// </summary>
        public static readonly string InitXMLFile = "<?xml version=\"1.0\" encoding=\"UTF-16\"?>";

        /// <summary>
        /// A null value throws.
        /// </summary>
        public static string GetXMLTag(string name, object value)
        {
            return $"<{name}>{System.Security.SecurityElement.Escape(value.ToString())}</{name}>";
        }

        public static string OpenTag(string name)
        {
            return "<" + name + ">";
        }

        public static string CloseTag(string name)
        {
            return "</" + name + ">";
        }

        public static string GetXMLTagIFHasValue(string name, object value)
        {
            // Null values, or values whose ToString is empty, produce no element at all, so
            // optional fields vanish instead of appearing as empty tags.
            if (value == null || string.IsNullOrEmpty(value.ToString())) { return string.Empty; }
            return $"<{name}>{System.Security.SecurityElement.Escape(value.ToString())}</{name}>";
        }

        public static string GetXMLProperties(object obj)
        {
            var _xmlProps = new StringBuilder();

            _xmlProps.Append(XMLHelper.OpenTag("row"));
            var propsNames = obj.GetType().GetProperties();
            foreach (var prop in propsNames)
            {
                if (AreIgnored(prop)) { continue; }
                // Values are read through reflection and escaped by GetXMLTagIFHasValue.
                var nodeText = XMLHelper.GetXMLTagIFHasValue(GetPropertyName(prop), prop.GetValue(obj));
                if (!string.IsNullOrEmpty(nodeText)) {
                    // Each child is followed by a newline, but the opening <row> is not.
                    _xmlProps.AppendLine(nodeText); 
                }
            }

            _xmlProps.AppendLine(XMLHelper.CloseTag("row"));
            return _xmlProps.ToString();
        }

        private static string GetPropertyName(PropertyInfo prop)
        {
            var propName = prop.Name;

            var customAttributes = prop.GetCustomAttributesData();
            if (!customAttributes.Any()) { return propName; }

            // Attributes are matched by simple type name, so any namespace's XmlElementAttribute
            // counts.
            var xmlElement = customAttributes.FirstOrDefault(x => x.AttributeType.Name.Equals("XmlElementAttribute"));
            if (xmlElement == null) { return propName; }

            // [XmlElement("Code")] on a property Id names the element Code.
            propName = xmlElement.ConstructorArguments.FirstOrDefault().Value.ToString();

            return propName;
        }

        private static bool AreIgnored(PropertyInfo prop)
        {
            var customAttributes = prop.GetCustomAttributesData();
            if (!customAttributes.Any()) { return false; }

            var atIgnore = customAttributes.FirstOrDefault(x => x.AttributeType.Name.Equals("XmlIgnoreAttribute"));
            if (atIgnore == null) { return false; }

            return true;
        }
    }
}
