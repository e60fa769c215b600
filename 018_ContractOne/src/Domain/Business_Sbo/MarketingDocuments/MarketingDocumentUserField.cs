/*
 * Describes one user field. SetUserFields prefixes FieldName with U_ and converts FieldValue
 * according to FieldType.
 */
using System.Data;

namespace ContractOne.Domain.Business_Sbo.MarketingDocuments;
public class MarketingDocumentUserField : IMarketingDocumentUserField
{
    public DbType FieldType { get; set; }
    public string FieldName { get; set; }
    public object FieldValue { get; set; }
}
