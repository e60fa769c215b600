using System;

namespace ContractOne.DI.Contracts
{
    /// <summary>
    /// Marks a property of a table adapter with its caption, whether it is part of the key and the
    /// format its value is shown with (a composite format such as "{0:n6}").
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyParamsAttribute : Attribute
    {
        public bool IsPrimaryKey { get; set; }
        public string Description { get; set; }
        public string LabelFormat { get; set; }
    }
}
