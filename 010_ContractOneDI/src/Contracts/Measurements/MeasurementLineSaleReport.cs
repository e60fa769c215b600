/*
 * Maps one MeasurementLineSaleReport row, holding MeasurementLineId, SaleReportId, DocTotal and
 * TransactionsNumber, onto typed properties over private TableAdapterField instances. It has no
 * enum views, helper methods, handlers or validation, so zero or negative totals and counts are
 * kept as set.
 */
#region Using

using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Data;
using static ContractOne.Common.Localizations.LanguageExtension;

#endregion

namespace ContractOne.DI.Contracts.Measurements
{
	public class MeasurementLineSaleReport : TableAdapter
	{
		readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
		readonly TableAdapterField m_MeasurementLineId = new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
		readonly TableAdapterField m_SaleReportId = new TableAdapterField(FieldsName.SaleReportId, FieldsDescription.SaleReportId, DbType.Int32);
		/// <summary>
		/// DocTotal passes 18 and 6 after DbType.Decimal, like the decimal fields of the guaranteed
		/// adapter.
		/// </summary>
		readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 18, 6);
		readonly TableAdapterField m_TransactionsNumber = new TableAdapterField(FieldsName.TransactionsNumber, FieldsDescription.TransactionsNumber, DbType.Int32);
		
		public MeasurementLineSaleReport() : base(Definition.TableName, false)
		{
		}
		
		/// <summary>
		/// This chains to this(), so TableAdapter receives the table name before CopyBy runs.
		/// </summary>
		public MeasurementLineSaleReport(MeasurementLineSaleReport saleReport) : this()
		{
			CopyBy(saleReport);
		}

		#region -> Propriedades <-

		public int Id
		{
			get => m_Id.GetInt32();
			set => m_Id.Value = value;
		}

		public int MeasurementLineId
		{
			get => m_MeasurementLineId.GetInt32();
			set => m_MeasurementLineId.Value = value;
		}

		public int SaleReportId
		{
			get => m_SaleReportId.GetInt32();
			set => m_SaleReportId.Value = value;
		}

		public decimal DocTotal
		{
			get => m_DocTotal.GetDecimal();
			set => m_DocTotal.Value = value;
		}

		public int TransactionsNumber
		{
			get => m_TransactionsNumber.GetInt32();
			set => m_TransactionsNumber.Value = value;
		}
		
		#endregion

		#region -> Estrutura <-

		public struct Definition
		{
			public static readonly string TableName = Prefix.DefaultTableName("MeasurementLineSaleReport");
		}

		public struct FieldsName
		{
			public static readonly string Id = "Id";
			public static readonly string MeasurementLineId = "MeasurementLineId";
			public static readonly string SaleReportId = "SaleReportId";
			public static readonly string DocTotal = "DocTotal";
			public static readonly string TransactionsNumber = "TransactionsNumber";
		}

		public struct FieldsDescription
		{
			/// <summary>
			/// Unlike every other label here, Id is a literal that is not passed through i18n, so
			/// it reads the same in every language.
			/// </summary>
			public static readonly string Id = "Id";
			public static readonly string MeasurementLineId = i18n("Linha da Medição");
			public static readonly string SaleReportId = i18n("Informativo de Venda");
			public static readonly string DocTotal = i18n("Total");
			public static readonly string TransactionsNumber = i18n("Nº de Transações");
		}
		
		#endregion
	}
}
