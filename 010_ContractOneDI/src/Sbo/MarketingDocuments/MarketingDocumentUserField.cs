/*
 * Describes one user-defined field: FieldType selects its conversion and formatting, FieldName its
 * tag suffix.
 */
using System.Data;

namespace ContractOne.DI.Sbo.MarketingDocuments
{
    public class MarketingDocumentUserField : IMarketingDocumentUserField
    {
        public DbType FieldType { get; set; }
        
        public string FieldName { get; set; }
        
        public object FieldValue { get; set; }
    }
}
