/*
 * Describes one user field as a name, an untyped object value and a System.Data DbType tag.
 */
using System.Data;

namespace ContractOne.Domain.Business_Sbo.MarketingDocuments
{
    public interface IMarketingDocumentUserField
    {
        DbType FieldType { get; set; }

        string FieldName { get; set; }

        object FieldValue { get; set; }
    }
}
