/*
 * A named user field whose value is an untyped object described by a DbType.
 */
using System.Data;

namespace ContractOne.Common.Sbo.MarketingDocuments
{
	public interface IMarketingDocumentUserField
	{
		DbType FieldType { get; set; }
		string FieldName { get; set; }
		object FieldValue { get; set; }
	}
}
