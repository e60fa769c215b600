/*
 * Stored procedure definition for the prefixed name ProcessAuthorizationAlternativeQuotation, with
 * OnlyCreate set. It has two Int32 fields, quotation id and purchase order id, read and written
 * through int properties.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Sbo.TransactionNotification
{
	public class sp602_ProcessAuthorizationAlternativeQuotation : StoredProcedure
	{
		/// <summary>
		/// Each field takes its name and description from the nested FieldsName and
		/// FieldsDescription structs.
		/// </summary>
		private readonly TableAdapterField m_QuotationId = new TableAdapterField(FieldsName.QuotationId, FieldsDescription.QuotationId, DbType.Int32);
		private readonly TableAdapterField m_PurchaseOrderId = new TableAdapterField(FieldsName.PurchaseOrderId, FieldsDescription.PurchaseOrderId, DbType.Int32);

		public sp602_ProcessAuthorizationAlternativeQuotation() : base(Prefix.DefaultTableName("ProcessAuthorizationAlternativeQuotation"), "sp602_ProcessAuthorizationAlternativeQuotation")
		{
			// Set in the constructor, as sp600_ProcessAuthorizationAlternative also does.
			OnlyCreate = true;
		}

		public struct FieldsName
		{
			public static readonly string QuotationId = "QuotationId";
			public static readonly string PurchaseOrderId = "PurchaseOrderId";
		}

		public struct FieldsDescription
		{
			public static readonly string QuotationId = "Nº Cotação";
			public static readonly string PurchaseOrderId = "Nº Pedido de Compra";
		}

		public int QuotationId
		{
			get { return m_QuotationId.GetInt32(); }
			set { m_QuotationId.Value = value; }
		}

		public int PurchaseOrderId
		{
			get { return m_PurchaseOrderId.GetInt32(); }
			set { m_PurchaseOrderId.Value = value; }
		}
	}
}
