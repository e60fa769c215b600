/*
 * A named, described boolean setting whose value may be null; the protected constructor is for
 * derived types, and the public one fills all three properties.
 */
namespace ContractOne.Web.Models.Setting.FieldsSetting
{
    public class FieldsBooleanSettings
    {
        protected FieldsBooleanSettings()
        {
        }

        public FieldsBooleanSettings(string name, string desc, bool? value)
        {
            Name = name;
            Description = desc;
            Value = value;
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public bool? Value { get; set; }
        
    }
}
