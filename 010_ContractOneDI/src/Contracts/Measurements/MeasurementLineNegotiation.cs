/*
 * Maps one MeasurementLineNegotiation row onto typed properties over private TableAdapterField
 * instances, with column names from FieldsName and display labels from FieldsDescription.
 * NegotiationTypeEnum is a cast view over the integer NegotiationType column, and the three Is*
 * methods test it against None, NegotiatedLimit and FixedValue. No handlers or validation are
 * attached, so nothing here ties NegotiatedValue to BaseValue or DocTotalToOwner.
 */
#region Using

using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings.DocumentExpressions;
using Obberel.DI;
using System.Data;
using static ContractOne.Common.Localizations.LanguageExtension;

#endregion

namespace ContractOne.DI.Contracts.Measurements
{
	public class MeasurementLineNegotiation : TableAdapter
	{
		readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
		readonly TableAdapterField m_MeasurementLineId = new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
		readonly TableAdapterField m_MeasurementToOwnerId = new TableAdapterField(FieldsName.MeasurementToOwnerId, FieldsDescription.MeasurementToOwnerId, DbType.Int32);
		readonly TableAdapterField m_MeasurementLineToOwnerId = new TableAdapterField(FieldsName.MeasurementLineToOwnerId, FieldsDescription.MeasurementLineToOwnerId, DbType.Int32);
		/// <summary>
		/// These decimal fields pass only the DbType, unlike the decimal fields of the guaranteed
		/// and sale-report adapters, which add 18 and 6.
		/// </summary>
		readonly TableAdapterField m_BaseValue = new TableAdapterField(FieldsName.BaseValue, FieldsDescription.BaseValue, DbType.Decimal);
		readonly TableAdapterField m_NegotiatedValue = new TableAdapterField(FieldsName.NegotiatedValue, FieldsDescription.NegotiatedValue, DbType.Decimal);
		readonly TableAdapterField m_NegotiationType = new TableAdapterField(FieldsName.NegotiationType, FieldsDescription.NegotiationType, DbType.Int32);
		readonly TableAdapterField m_DocTotalToOwner = new TableAdapterField(FieldsName.DocTotalToOwner, FieldsDescription.DocTotalToOwner, DbType.Decimal);
		
		public MeasurementLineNegotiation() : base(Definition.TableName, false)
		{
		}
		
		/// <summary>
		/// This chains to this(), so the table name is set on TableAdapter before CopyBy runs on
		/// the new instance.
		/// </summary>
		public MeasurementLineNegotiation(MeasurementLineNegotiation measurementOwner) : this()
		{
			CopyBy(measurementOwner);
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

		/// <summary>
		/// MeasurementToOwnerId and MeasurementLineToOwnerId are two independent integer columns,
		/// and setting one never changes the other.
		/// </summary>
		public int MeasurementToOwnerId
		{
			get => m_MeasurementToOwnerId.GetInt32();
			set => m_MeasurementToOwnerId.Value = value;
		}

		public int MeasurementLineToOwnerId
		{
			get => m_MeasurementLineToOwnerId.GetInt32();
			set => m_MeasurementLineToOwnerId.Value = value;
		}

		public decimal BaseValue
		{
			get => m_BaseValue.GetDecimal();
			set => m_BaseValue.Value = value;
		}

		public decimal NegotiatedValue
		{
			get => m_NegotiatedValue.GetDecimal();
			set => m_NegotiatedValue.Value = value;
		}

		public int NegotiationType
		{
			get => m_NegotiationType.GetInt32();
			set => m_NegotiationType.Value = value;
		}

		public ExpParamNegotiationTypeEnum NegotiationTypeEnum
		{
			// This is a plain cast with no range check. A stored value that matches none of None,
			// NegotiatedLimit or FixedValue still converts, and then all three Is* methods return
			// false.
			get => (ExpParamNegotiationTypeEnum)NegotiationType;
			set => NegotiationType = (int)value;
		}

		public decimal DocTotalToOwner
		{
			get => m_DocTotalToOwner.GetDecimal();
			set => m_DocTotalToOwner.Value = value;
		}
		
		#endregion

		#region -> Estrutura <-

		public struct Definition
		{
			public static readonly string TableName = Prefix.DefaultTableName("MeasurementLineNegotiation");
		}

		public struct FieldsName
		{
			public static readonly string Id = "Id";
			public static readonly string MeasurementLineId = "MeasurementLineId";
			public static readonly string MeasurementToOwnerId = "MeasurementToOwnerId";
			public static readonly string MeasurementLineToOwnerId = "MeasurementLineToOwnerId";
			public static readonly string BaseValue = "BaseValue";
			public static readonly string NegotiatedValue = "NegotiatedValue";
			public static readonly string NegotiationType = "NegotiationType";
			public static readonly string DocTotalToOwner = "DocTotalToOwner";
		}

		public struct FieldsDescription
		{
			/// <summary>
			/// These labels run through i18n once, when the struct's static fields initialize, and
			/// later language changes do not update them.
			/// </summary>
			public static readonly string Id = i18n("Código");
			public static readonly string MeasurementLineId = i18n("Linha da Medição");
			public static readonly string MeasurementToOwnerId = i18n("Medição p/ Prop.");
			public static readonly string MeasurementLineToOwnerId = i18n("Linha da Medição p/ Prop.");
			public static readonly string BaseValue = i18n("Valor Base");
			public static readonly string NegotiatedValue = i18n("Valor Negociado");
			public static readonly string NegotiationType = i18n("Tipo de Negociação");
			public static readonly string DocTotalToOwner = i18n("Total p/ Prop.");
		}

		#endregion

		#region -> Métodos <-

		/// <summary>
		/// Each test compares the cast view with a single member through Equals, so it depends only
		/// on the integer held in NegotiationType.
		/// </summary>
		public bool IsNegotiationTypeNone()
			=> ExpParamNegotiationTypeEnum.None.Equals(NegotiationTypeEnum);

		public bool IsNegotiationTypeNegotiatedLimit()
			=> ExpParamNegotiationTypeEnum.NegotiatedLimit.Equals(NegotiationTypeEnum);
		
		public bool IsNegotiationTypeFixedValue()
			=> ExpParamNegotiationTypeEnum.FixedValue.Equals(NegotiationTypeEnum);
		
		#endregion
	}
}
