using System;

namespace SellaRo.Common.Attributes
{
    /// <summary>
    /// Used for models (entities) which don't mapped to the database. 
    /// For each property mapped to the database, this property do not apply for mapping to db.
    /// </summary>
    [AttributeUsage(validOn: AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public sealed class NoMappedProperty : Attribute
    {
        public NoMappedProperty() : base() { }
    }
}
