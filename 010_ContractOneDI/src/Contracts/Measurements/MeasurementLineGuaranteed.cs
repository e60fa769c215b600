/*
 * Maps one MeasurementLineGuaranteed row onto typed properties, each reading or writing a private
 * TableAdapterField named from FieldsName and labelled from FieldsDescription. It attaches no
 * event handlers and runs no validation, so any combination of values can be set. TypeEnum and
 * GuaranteedMinimumTypeEnum are cast views over the integer Type and GuaranteedMinimumType
 * columns, and the Is* methods compare those views against single enum members.
 * FromMeasurementGrouped and ContractLineRefId are plain auto-properties with no field behind
 * them.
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
	public class MeasurementLineGuaranteed : TableAdapter
	{
		readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
		readonly TableAdapterField m_MeasurementLineId = new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
		readonly TableAdapterField m_MeasurementLineRefId = new TableAdapterField(FieldsName.MeasurementLineRefId, FieldsDescription.MeasurementLineRefId, DbType.Int32);
		/// <summary>
		/// The four decimal fields pass 18 and 6 after the DbType. The Int32 fields other than Id
		/// pass only the DbType.
		/// </summary>
		readonly TableAdapterField m_MeasurementDiscount = new TableAdapterField(FieldsName.MeasurementDiscount, FieldsDescription.MeasurementDiscount, DbType.Decimal, 18, 6);
		readonly TableAdapterField m_MeasurementBaseValue = new TableAdapterField(FieldsName.MeasurementBaseValue, FieldsDescription.MeasurementBaseValue, DbType.Decimal, 18, 6);
		readonly TableAdapterField m_MeasurementBaseTotal = new TableAdapterField(FieldsName.MeasurementBaseTotal, FieldsDescription.MeasurementBaseTotal, DbType.Decimal, 18, 6);
		readonly TableAdapterField m_MeasurementValue = new TableAdapterField(FieldsName.MeasurementValue, FieldsDescription.MeasurementValue, DbType.Decimal, 18, 6);
		readonly TableAdapterField m_Sequence = new TableAdapterField(FieldsName.Sequence, FieldsDescription.Sequence, DbType.Int32);
		readonly TableAdapterField m_Type = new TableAdapterField(FieldsName.Type, FieldsDescription.Type, DbType.Int32);
		readonly TableAdapterField m_MeasurementLineRefOwnerId = new TableAdapterField(FieldsName.MeasurementLineRefOwnerId, FieldsDescription.MeasurementLineRefOwnerId, DbType.Int32);
		readonly TableAdapterField m_GuaranteedMinimumType = new TableAdapterField(FieldsName.GuaranteedMinimumType, FieldsDescription.GuaranteedMinimumType, DbType.Int32);
		
		public MeasurementLineGuaranteed() : base(Definition.TableName, false)
		{
		}
		
		/// <summary>
		/// This chains to this() first, so the table name reaches TableAdapter before CopyBy runs
		/// on the new instance.
		/// </summary>
		public MeasurementLineGuaranteed(MeasurementLineGuaranteed guaranteed) : this() 
		{
			CopyBy(guaranteed);
		}
		
		/// <summary>
		/// No TableAdapterField backs this property, so its value lives only on this object and it
		/// has no entry in FieldsName or FieldsDescription.
		/// </summary>
		public bool FromMeasurementGrouped { get; set; }
		
		/// <summary>
		/// Like FromMeasurementGrouped, this is a plain auto-property that defaults to 0, and no
		/// column is declared for it here.
		/// </summary>
		public int ContractLineRefId { get; set; }
		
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

		public int MeasurementLineRefId
		{
			get => m_MeasurementLineRefId.GetInt32();
			set => m_MeasurementLineRefId.Value = value;
		}

		public decimal MeasurementDiscount
		{
			get => m_MeasurementDiscount.GetDecimal();
			set => m_MeasurementDiscount.Value = value;
		}

		public decimal MeasurementBaseValue
		{
			get => m_MeasurementBaseValue.GetDecimal();
			set => m_MeasurementBaseValue.Value = value;
		}

		public decimal MeasurementBaseTotal
		{
			get => m_MeasurementBaseTotal.GetDecimal();
			set => m_MeasurementBaseTotal.Value = value;
		}

		public decimal MeasurementValue
		{
			get => m_MeasurementValue.GetDecimal();
			set => m_MeasurementValue.Value = value;
		}

		public int Sequence
		{
			get => m_Sequence.GetInt32();
			set => m_Sequence.Value = value;
		}

		public int Type
		{
			get => m_Type.GetInt32();
			set => m_Type.Value = value;
		}

		public GuaranteedTypeEnum TypeEnum
		{
			// This is a plain cast, so any int stored in Type comes back as a GuaranteedTypeEnum.
			// If the value matches none of None, Customer or Owner, then IsTypeNone,
			// IsTypeCustomer and IsTypeOwner all return false.
			get => (GuaranteedTypeEnum)Type;
			set => Type = (int)value;
		}

		public int GuaranteedMinimumType
		{
			get => m_GuaranteedMinimumType.GetInt32();
			set => m_GuaranteedMinimumType.Value = value;
		}

		/// <summary>
		/// The property shares its name with its enum type. C# accepts the cast in the getter
		/// because a simple name that matches both a member and that member's type may resolve to
		/// either.
		/// </summary>
		public GuaranteedMinimumTypeEnum GuaranteedMinimumTypeEnum
		{
			get => (GuaranteedMinimumTypeEnum)GuaranteedMinimumType;
			set => GuaranteedMinimumType = (int)value;
		}

		public int MeasurementLineRefOwnerId
		{
			get => m_MeasurementLineRefOwnerId.GetInt32();
			set => m_MeasurementLineRefOwnerId.Value = value;
		}

		#endregion
		
		#region -> Estrutura <-

		public struct Definition
		{
			public static readonly string TableName = Prefix.DefaultTableName("MeasurementLineGuaranteed");
		}

		public struct FieldsName
		{
			public static readonly string Id = "Id";
			public static readonly string MeasurementLineId = "MeasurementLineId";
			public static readonly string MeasurementLineRefId = "MeasurementLineRefId";
			public static readonly string MeasurementDiscount = "MeasurementDiscount";
			public static readonly string MeasurementBaseValue = "MeasurementBaseValue";
			public static readonly string MeasurementBaseTotal = "MeasurementBaseTotal";
			public static readonly string MeasurementValue = "MeasurementValue";
			public static readonly string Sequence = "Sequence";
			public static readonly string Type = "Type";
			public static readonly string MeasurementLineRefOwnerId = "MeasurementLineRefOwnerId";
			public static readonly string GuaranteedMinimumType = "GuaranteedMinimumType";
		}

		public struct FieldsDescription
		{
			/// <summary>
			/// These labels are resolved through i18n once, at type initialization, and Id is
			/// translated along with the rest.
			/// </summary>
			public static readonly string Id = i18n("Id");
			public static readonly string MeasurementLineId = i18n("Linha da Medição");
			public static readonly string MeasurementLineRefId = i18n("Linha de Origem");
			public static readonly string MeasurementDiscount = i18n("Desconto");
			public static readonly string MeasurementBaseValue = i18n("Valor Base");
			public static readonly string MeasurementBaseTotal = i18n("Total Base");
			public static readonly string MeasurementValue = i18n("Valor Medido");
			public static readonly string Sequence = i18n("Sequência");
			public static readonly string Type = i18n("Tipo");
			public static readonly string MeasurementLineRefOwnerId = i18n("Linha da Med. p/ Proprietário");
			public static readonly string GuaranteedMinimumType = i18n("Garantido Mínimo");
		}
		
		#endregion

		#region -> Métodos <-

		public bool IsTypeNone()
			=> GuaranteedTypeEnum.None.Equals(TypeEnum);

		public bool IsTypeCustomer()
			=> GuaranteedTypeEnum.Customer.Equals(TypeEnum);
		
		public bool IsTypeOwner()
			=> GuaranteedTypeEnum.Owner.Equals(TypeEnum);

		/// <summary>
		/// The Contracts qualifier names the enum type directly instead of relying on the same-name
		/// lookup used by the property.
		/// </summary>
		public bool IsGuaranteedMinimumTypeNone()
			=> Contracts.GuaranteedMinimumTypeEnum.None.Equals(GuaranteedMinimumTypeEnum);

		/// <summary>
		/// As with the type checks, a stored value outside None and MinimumValue makes both
		/// minimum-type tests return false.
		/// </summary>
		public bool IsGuaranteedMinimumTypeMinimumValue()
			=> Contracts.GuaranteedMinimumTypeEnum.MinimumValue.Equals(GuaranteedMinimumTypeEnum);
		
		#endregion
	}
}
