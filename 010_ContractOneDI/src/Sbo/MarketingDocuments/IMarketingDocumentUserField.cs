/*
 * User-defined field given as a name, an untyped value and a System.Data.DbType describing that
 * value.
 */
using System.Data;

namespace ContractOne.DI.Sbo.MarketingDocuments
{
    public interface IMarketingDocumentUserField
    {
        DbType FieldType { get; set; }
        string FieldName { get; set; }
        object FieldValue { get; set; }
    }
}
