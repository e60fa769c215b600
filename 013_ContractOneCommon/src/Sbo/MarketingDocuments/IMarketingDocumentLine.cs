/*
 * Contract for one document line. It holds item, quantity, price and totals, tax and costing
 * codes, and its own UserFields list. It also has links to a base document entry and line.
 */
using System.Collections.Generic;
using ContractOne.Common.Sbo.Documents;

namespace ContractOne.Common.Sbo.MarketingDocuments
{
	public interface IMarketingDocumentLine
	{
		List<IMarketingDocumentUserField> UserFields { get; set; }
		int LineNum { get; set; }
		int BaseLine { get; set; }
		int BaseEntry { get; set; }
		/// <summary>
		/// Only BaseTypeEnum is settable, while BaseType has only a getter. Aliases in
		/// eDocObjectType such as PurchaseOrder and OC share the value 22.
		/// </summary>
		int BaseType { get; }
		eDocObjectType BaseTypeEnum { get; set; }
		string ItemCode { get; set; }
		string ItemDescription { get; set; }
		decimal Quantity { get; set; }
		decimal UnitPrice { get; set; }
		decimal LineTotal { get; set; }
		decimal DiscountPercent { get; set; }
		string AccountCode { get; set; }
		string ProjectCode { get; set; }
		string WarehouseCode { get; set; }
		string MeasureUnit { get; set; }
		int UoMEntry { get; set; }

		int Usage { get; set; }

		int SalesPersonCode { get; set; }
		string TaxCode { get; set; }
		string CFOPCode { get; set; }
		string CSTCode { get; set; }
		string CostingCode { get; set; }
		string CostingCode2 { get; set; }
		string CostingCode3 { get; set; }
		string CostingCode4 { get; set; }
		string CostingCode5 { get; set; }
		string WTLiable { get; set; }
		string FreeText { get; set; }

		/// <summary>
		/// These U_ properties are typed slots beside the line's generic UserFields list.
		/// </summary>
		int U_ContractLineId { get; set; }

		int U_MeasurementLineId { get; set; }

		int U_MsrApportmntId { get; set; }

		string U_LineItemDesc { get; set; }

		string U_SegRecDLO { get; set; }
	}
}
