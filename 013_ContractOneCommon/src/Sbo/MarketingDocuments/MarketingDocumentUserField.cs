/*
 * FieldType selects the conversion SetUserFields applies; FieldName, prefixed with U_, becomes the
 * tag, and FieldValue its content.
 */
using System.Data;

namespace ContractOne.Common.Sbo.MarketingDocuments 
{
    public  class MarketingDocumentUserField: IMarketingDocumentUserField
    {
        public DbType FieldType { get ; set  ; }
        public string FieldName { get; set ; }
        public object FieldValue { get; set ; }
    }
}
