/*
 * Maps one row of the MeasurementLineExpressionField table onto typed properties, each reading or
 * writing a private TableAdapterField built from the matching FieldsName and FieldsDescription
 * entries. The parameterless constructor gives the table name to TableAdapter and hooks
 * OnBeforeAdd and OnBeforeUpdate to Validate. Validate throws when the source is None, the field
 * name or description is empty, or the value is zero. SourceEnum and TypeEnum are cast views over
 * the integer SourceId and TypeId columns.
 */
#region Using

using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings.DocumentExpressions;
using Obberel.DI;
using System;
using System.Data;
using static ContractOne.Common.Localizations.LanguageExtension;

#endregion

namespace ContractOne.DI.Contracts.Measurements
{
	public class MeasurementLineExpressionField : TableAdapter
	{
		/// <summary>
		/// Id is the only field built with the longer overload that ends in two true flags. C# runs
		/// these instance initializers before the base constructor call, so every field exists
		/// before TableAdapter receives the table name.
		/// </summary>
		readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
		readonly TableAdapterField m_MeasurementLineId = new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
		readonly TableAdapterField m_DocId = new TableAdapterField(FieldsName.DocId, FieldsDescription.DocId, DbType.Int32);
		readonly TableAdapterField m_SourceId = new TableAdapterField(FieldsName.SourceId, FieldsDescription.SourceId, DbType.Int32);
		/// <summary>
		/// DocFieldName and DocFieldDescription use the overload that takes 200 in place of a
		/// DbType.
		/// </summary>
		readonly TableAdapterField m_DocFieldName = new TableAdapterField(FieldsName.DocFieldName, FieldsDescription.DocFieldName, 200);
		readonly TableAdapterField m_DocFieldDescription = new TableAdapterField(FieldsName.DocFieldDescription, FieldsDescription.DocFieldDescription, 200);
		readonly TableAdapterField m_DocValue = new TableAdapterField(FieldsName.DocValue, FieldsDescription.DocValue, DbType.Decimal);
		readonly TableAdapterField m_TypeId = new TableAdapterField(FieldsName.TypeId, FieldsDescription.TypeId, DbType.Int32);
		
		public MeasurementLineExpressionField() : base(Definition.TableName, false)
		{
			// These handlers are attached only in this constructor; the copy constructor chains here
			// so its records also run Validate.
			OnBeforeAdd += MeasurementLineExpressionField_OnBeforeAdd;
			OnBeforeUpdate += MeasurementLineExpressionField_OnBeforeUpdate;
		}
		
		/// <summary>
		/// This overload chains to this(), so the table name is passed to the base and the
		/// validation handlers are attached.
		/// </summary>
		public MeasurementLineExpressionField(MeasurementLineExpressionField field) : this()
		{
			// This runs after this() has set the table and attached the handlers, so CopyBy acts
			// on a fully set-up instance.
			CopyBy(field);
		}

		#region -> Eventos <-

		/// <summary>
		/// Both handlers ignore sender and e and only call Validate. An exception from Validate
		/// propagates out of the handler to whatever raised the event.
		/// </summary>
		private void MeasurementLineExpressionField_OnBeforeAdd(object sender, TableAdapterEventArgs e)
		{
			Validate();
		}

		private void MeasurementLineExpressionField_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
		{
			Validate();
		}

		#endregion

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

		public int DocId
		{
			get => m_DocId.GetInt32();
			set => m_DocId.Value = value;
		}

		public int SourceId
		{
			get => m_SourceId.GetInt32();
			set => m_SourceId.Value = value;
		}

		public DocumentExpressionLineSourceEnum SourceEnum
		{
			// This is a plain cast with no range check, so any stored int comes back as an enum
			// value, even one that no member names.
			get => (DocumentExpressionLineSourceEnum)SourceId;
			set => SourceId = (int)value;
		}

		public string DocFieldName
		{
			get => m_DocFieldName.GetString();
			set => m_DocFieldName.Value = value;
		}

		public string DocFieldDescription
		{
			get => m_DocFieldDescription.GetString();
			set => m_DocFieldDescription.Value = value;
		}

		public decimal DocValue
		{
			get => m_DocValue.GetDecimal();
			set => m_DocValue.Value = value;
		}

		public int TypeId
		{
			get => m_TypeId.GetInt32();
			set => m_TypeId.Value = value;
		}

		public DocumentExpressionLineTypeEnum TypeEnum
		{
			get => (DocumentExpressionLineTypeEnum)TypeId;
			set => TypeId = (int)value;
		}
		
		#endregion

		#region -> Métodos <-

		/// <summary>
		/// This is true only when SourceId holds exactly the value of None.
		/// </summary>
		public bool IsSourceNone()
			=> DocumentExpressionLineSourceEnum.None.Equals(SourceEnum);

		/// <summary>
		/// The checks run in a fixed order and the first failure throws, so a record with source
		/// None and an empty name reports only the missing source. IsNullOrEmpty lets a
		/// whitespace-only name or description pass. Only an exact zero DocValue fails, so -5 and
		/// 0.01 both pass. MeasurementLineId, DocId and TypeId are not checked.
		/// </summary>
		public void Validate()
		{
			if (IsSourceNone())
				throw new Exception(i18n("Local do documento não informado."));

			if (string.IsNullOrEmpty(DocFieldName))
				throw new Exception(i18n("Campo não informado."));
			
			if (string.IsNullOrEmpty(DocFieldDescription))
				throw new Exception(i18n("Descrição não informada."));

			if (decimal.Zero.Equals(DocValue))
				throw new Exception(i18n("Valor do campo não informado."));
		}
		
		#endregion

		#region -> Estrutura <-

		public struct Definition
		{
			/// <summary>
			/// Because it is static readonly, Prefix.DefaultTableName runs once, when the struct is
			/// first used.
			/// </summary>
			public static readonly string TableName = Prefix.DefaultTableName("MeasurementLineExpressionField");
		}

		public struct FieldsName
		{
			public static readonly string Id = "Id";
			public static readonly string MeasurementLineId = "MeasurementLineId";
			public static readonly string DocId = "DocId";
			public static readonly string SourceId = "SourceId";
			public static readonly string DocFieldName = "DocFieldName";
			public static readonly string DocFieldDescription = "DocFieldDescription";
			public static readonly string DocValue = "DocValue";
			public static readonly string TypeId = "TypeId";
			public static readonly string ProductPriceSource = "ProductPriceSource";
		}

		public struct FieldsDescription
		{
			/// <summary>
			/// Each i18n call runs once at type initialization, so these labels keep the language
			/// that was active at that moment.
			/// </summary>
			public static readonly string Id = i18n("Código");
			public static readonly string MeasurementLineId = i18n("Linha da Medição");
			public static readonly string DocId = i18n("Nº Doc.");
			public static readonly string SourceId = i18n("Origem");
			public static readonly string DocFieldName = i18n("Campo");
			public static readonly string DocFieldDescription = i18n("Descrição");
			public static readonly string DocValue = i18n("Valor");
			public static readonly string TypeId = i18n("Tipo");
			public static readonly string ProductPriceSource = i18n("Origem Preço Produto");
		}
		
		#endregion
	}
}
