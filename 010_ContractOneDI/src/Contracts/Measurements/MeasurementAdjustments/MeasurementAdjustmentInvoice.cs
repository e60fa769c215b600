/*
 * Maps a five-column record (entry number, serial, series text, model and total) onto a
 * TableAdapter. Each public property reads and writes through a private TableAdapterField, built
 * from a column name in FieldsName and a localized label in FieldsDescription.
 */
using System.Data;

using Obberel.DI;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts.Measurements.MeasurementAdjustments
{
	public class MeasurementAdjustmentInvoice : TableAdapter
	{
		public override void Create() { }
		private readonly TableAdapterField m_DocEntry = new(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
		private readonly TableAdapterField m_Serial = new(FieldsName.Serial, FieldsDescription.Serial, DbType.Int32);
		private readonly TableAdapterField m_SeriesStr = new(FieldsName.SeriesStr, FieldsDescription.SeriesStr, 10);
		private readonly TableAdapterField m_Model = new(FieldsName.Model, FieldsDescription.Model, 6);
		private readonly TableAdapterField m_DocTotal = new(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);

		public MeasurementAdjustmentInvoice()
		{
		}

		/// <summary>
		/// Field initializers run before this body, so all five fields exist before CopyBy fills
		/// them from the source instance.
		/// </summary>
		public MeasurementAdjustmentInvoice(MeasurementAdjustmentInvoice measurementAdjustmentInvoice)
		{
			CopyBy(measurementAdjustmentInvoice);
		}

		/// <summary>
		/// Getters read through the field's typed accessor, and setters store into the field's
		/// Value.
		/// </summary>
		public int DocEntry { get => m_DocEntry.GetInt32(); set => m_DocEntry.Value = value; }
		public int Serial { get => m_Serial.GetInt32(); set => m_Serial.Value = value; }
		public string SeriesStr { get => m_SeriesStr.GetString(); set => m_SeriesStr.Value = value; }
		public string Model { get => m_Model.GetString(); set => m_Model.Value = value; }
		public decimal DocTotal { get => m_DocTotal.GetDecimal(); set => m_DocTotal.Value = value; }

		/// <summary>
		/// Column keys passed as the first argument to each field above.
		/// </summary>
		public struct FieldsName
		{
			public static readonly string DocEntry = "DocEntry";
			public static readonly string Serial = "Serial";
			public static readonly string SeriesStr = "SeriesStr";
			public static readonly string Model = "Model";
			public static readonly string DocTotal = "DocTotal";
		}

		/// <summary>
		/// Each label is translated by i18n once, when these static fields are initialized, and
		/// keeps that text afterwards.
		/// </summary>
		public struct FieldsDescription
		{
			public static readonly string DocEntry = "Número".i18n();
			public static readonly string Serial = "Serial do Documento".i18n();
			public static readonly string SeriesStr = "Serie".i18n();
			public static readonly string Model = "Modelo".i18n();
			public static readonly string DocTotal = "Total do Documento".i18n();
		}
	}
}
