/*
 * Stores one contract line for price replacement, including its current and new unit price, as a
 * set of TableAdapterField columns on a TableAdapter. Each column is built from a name string in
 * FieldsName, a label in FieldsDescription and either a DbType or a plain number. Public
 * properties wrap these fields: getters call the field's typed reader and setters assign its
 * Value. Several int columns also have an enum view that shares the same field. The BillingType
 * setter is the only one with a side effect: for two billing types it also sets the measurement
 * kind to ByValue.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Contracts.Readjustment;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.Framework;
using System;
using System.Data;

namespace ContractOne.DI.Contracts.PriceReplaments
{
    /// <summary>
    /// The class declares no constructor, so all column fields are built by their initializers when
    /// an instance is created. That happens before any property can be read. The initializers read
    /// FieldsName and FieldsDescription, so creating the first instance also initializes both of
    /// those structs' static strings.
    /// </summary>
    public class PriceReplacement : TableAdapter
    {
        #region READONLY FIELDS

        /// <summary>
        /// The override has an empty body and does not call the base Create, so calling Create on a
        /// PriceReplacement runs no code from this class.
        /// </summary>
        public override void Create()
        {

        }
        /// <summary>
        /// Each field is readonly only as a reference: the TableAdapterField object stays the same
        /// for the instance's lifetime, while its Value changes through the property setters below.
        /// The first argument always comes from FieldsName and the second from FieldsDescription,
        /// so a column's name string is changed in FieldsName, not here.
        /// </summary>
        private readonly TableAdapterField m_ContractId = new(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        /// <summary>
        /// This field and the other text columns (BusinessPlaceName, CardCode, ItemCode, WhsCode,
        /// PrjCode, the OcrCode fields and so on) use the overload that takes a plain number
        /// instead of a DbType. The numbers here range from 10 to 200. Every property that calls
        /// GetString reads one of these fields.
        /// </summary>
        private readonly TableAdapterField m_AlternateNumber = new(FieldsName.AlternateNumber, FieldsDescription.AlternateNumber, 100);
        private readonly TableAdapterField m_BusinessPlaceId = new(FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);
        private readonly TableAdapterField m_BusinessPlaceName = new(FieldsName.BusinessPlaceName, FieldsDescription.BusinessPlaceName, 200);
        private readonly TableAdapterField m_CardCode = new(FieldsName.CardCode, FieldsDescription.CardCode, 200);
        private readonly TableAdapterField m_CardName = new(FieldsName.CardName, FieldsDescription.CardName, 200);
        private readonly TableAdapterField m_ContractLineId = new(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private readonly TableAdapterField m_SourceId = new(FieldsName.SourceId, FieldsDescription.SourceId, DbType.Int32);
        private readonly TableAdapterField m_LineNum = new(FieldsName.LineNum, FieldsDescription.LineNum, DbType.Int32);
        private readonly TableAdapterField m_ItemCode = new(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        private readonly TableAdapterField m_ItemName = new(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_MeasureUnitId = new(FieldsName.MeasureUnitId, FieldsDescription.MeasureUnitId, 20);
        private readonly TableAdapterField m_MeasurementById = new(FieldsName.MeasurementById, FieldsDescription.MeasurementById, DbType.Int32);
        /// <summary>
        /// Quantity, PriceUnit, NewPriceUnit, LineTotal and the two balance columns are all
        /// DbType.Decimal and are read back with GetDecimal. Nothing in this class derives
        /// LineTotal from Quantity and either unit price. Each value is stored exactly as it is
        /// set, so keeping them consistent is left to whoever writes them.
        /// </summary>
        private readonly TableAdapterField m_Quantity = new(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
        private readonly TableAdapterField m_PriceUnit = new(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal);
        private readonly TableAdapterField m_NewPriceUnit = new(FieldsName.NewPriceUnit, FieldsDescription.NewPriceUnit, DbType.Decimal);
        private readonly TableAdapterField m_LineTotal = new(FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal);
        private readonly TableAdapterField m_QuantityBalance = new(FieldsName.QuantityBalance, FieldsDescription.QuantityBalance, DbType.Decimal);
        private readonly TableAdapterField m_LineTotalBalance = new(FieldsName.LineTotalBalance, FieldsDescription.LineTotalBalance, DbType.Decimal);
        private readonly TableAdapterField m_UsageId = new(FieldsName.UsageId, FieldsDescription.UsageId, DbType.Int32);
        private readonly TableAdapterField m_BillingType = new(FieldsName.BillingType, FieldsDescription.BillingType, DbType.Int32);
        private readonly TableAdapterField m_SlpCode = new(FieldsName.SlpCode, FieldsDescription.SlpCode, DbType.Int32);
        private readonly TableAdapterField m_InstallmentsTotal = new(FieldsName.InstallmentsTotal, FieldsDescription.InstallmentsTotal, DbType.Int32);
        private readonly TableAdapterField m_RecurrenceType = new(FieldsName.RecurrenceType, FieldsDescription.RecurrenceType, DbType.Int32);
        /// <summary>
        /// DueDateBase and BirthdayDate are declared DbType.Date, while ReferenceDate further down
        /// uses DbType.DateTime. All three are read back through GetDateTime.
        /// </summary>
        private readonly TableAdapterField m_DueDateBase = new(FieldsName.DueDateBase, FieldsDescription.DueDateBase, DbType.Date);
        private readonly TableAdapterField m_BirthdayDate = new(FieldsName.BirthdayDate, FieldsDescription.BirthdayDate, DbType.Date);
        private readonly TableAdapterField m_Liberated = new(FieldsName.Liberated, FieldsDescription.Liberated, DbType.Boolean);
        private readonly TableAdapterField m_OcrCode = new(FieldsName.OcrCode, FieldsDescription.OcrCode, 10);
        private readonly TableAdapterField m_OcrCode2 = new(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 10);
        private readonly TableAdapterField m_OcrCode3 = new(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 10);
        private readonly TableAdapterField m_OcrCode4 = new(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 10);
        private readonly TableAdapterField m_OcrCode5 = new(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 10);
        private readonly TableAdapterField m_GroupNum = new(FieldsName.GroupNum, FieldsDescription.GroupNum, DbType.Int32);
        private readonly TableAdapterField m_WhsCode = new(FieldsName.WhsCode, FieldsDescription.WhsCode, 20);
        private readonly TableAdapterField m_Delivered = new(FieldsName.Delivered, FieldsDescription.Delivered, DbType.Boolean);
        private readonly TableAdapterField m_PrjCode = new(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);
        private readonly TableAdapterField m_FinancialIndexId = new(FieldsName.FinancialIndexId, FieldsDescription.FinancialIndexId, DbType.Int32);
        private readonly TableAdapterField m_Readjusted = new(FieldsName.Readjusted, FieldsDescription.Readjusted, DbType.Boolean);
        /// <summary>
        /// ParticipationPercent is the only field given two extra numbers after its DbType, 18 and
        /// 6. The other decimal columns use the three-argument form with only the DbType.
        /// </summary>
        private readonly TableAdapterField m_ParticipationPercent = new(FieldsName.ParticipationPercent, FieldsDescription.ParticipationPercent, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_ByParticipation = new(FieldsName.ByParticipation, FieldsDescription.ByParticipation, DbType.Boolean);
        private readonly TableAdapterField m_LineProcessType = new(FieldsName.LineProcessType, FieldsDescription.LineProcessType, DbType.Int32);
        private readonly TableAdapterField m_ReadjustmentValueType = new(FieldsName.ReadjustmentValueType, FieldsDescription.ReadjustmentValueType, DbType.Int32);
        private readonly TableAdapterField m_UseListItems = new(FieldsName.UseListItems, FieldsDescription.UseListItems, DbType.Int32);
        private readonly TableAdapterField m_CalculationTypeId = new(FieldsName.CalculationTypeId, FieldsDescription.CalculationTypeId, DbType.Int32);
        private readonly TableAdapterField m_ReferenceDate = new(FieldsName.ReferenceDate, FieldsDescription.ReferenceDate, DbType.DateTime);
        private readonly TableAdapterField m_Guaranteed = new(FieldsName.Guaranteed, FieldsDescription.Guaranteed, DbType.Boolean);
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Holds the identifier strings passed as the first constructor argument of each field
        /// above. As static readonly members they are set once, on first access, and every instance
        /// shares them. Properties and callers can reference a column by these strings without
        /// holding an instance.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string ContractId = "ContractId";
            public static readonly string AlternateNumber = "AlternateNumber";
            public static readonly string BusinessPlaceId = "BusinessPlaceId";
            public static readonly string BusinessPlaceName = "BusinessPlaceName";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";

            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string LineNum = "LineNum";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string MeasureUnitId = "MeasureUnitId";
            public static readonly string Quantity = "Quantity";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string NewPriceUnit = "NewPriceUnit";
            public static readonly string LineTotal = "LineTotal";
            public static readonly string BillingType = "BillingType";
            public static readonly string RecurrenceType = "RecurrenceType";
            public static readonly string DueDateBase = "DueDateBase";
            public static readonly string InstallmentsTotal = "InstallmentsTotal";
            public static readonly string BirthdayDate = "BirthdayDate";
            public static readonly string QuantityBalance = "QuantityBalance";
            public static readonly string LineTotalBalance = "LineTotalBalance";
            public static readonly string Liberated = "Liberated";
            public static readonly string MeasurementById = "MeasurementById";
            public static readonly string UsageId = "UsageId";
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrCode2 = "OcrCode2";
            public static readonly string OcrCode3 = "OcrCode3";
            public static readonly string OcrCode4 = "OcrCode4";
            public static readonly string OcrCode5 = "OcrCode5";
            public static readonly string SourceId = "SourceId";
            public static readonly string GroupNum = "GroupNum";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string Delivered = "Delivered";
            public static readonly string PrjCode = "PrjCode";
            public static readonly string FinancialIndexId = "FinancialIndexId";
            public static readonly string Readjusted = "Readjusted";
            public static readonly string ParticipationPercent = "ParticipationPercent";
            public static readonly string ByParticipation = "ByParticipation";
            public static readonly string SlpCode = "SlpCode";
            public static readonly string LineProcessType = "LineProcessType";
            public static readonly string ReadjustmentValueType = "ReadjustmentValueType";
            public static readonly string UseListItems = "UseListItems";
            /// <summary>
            /// DueDateBaseDay and DateBillingBaseDay appear here but have no matching
            /// TableAdapterField in this class and no entry in FieldsDescription. Referring to
            /// FieldsDescription.DueDateBaseDay therefore does not compile.
            /// </summary>
            public static readonly string DueDateBaseDay = "DueDateBaseDay";
            public static readonly string DateBillingBaseDay = "DateBillingBaseDay";
            public static readonly string CalculationTypeId = "CalculationTypeId";
            public static readonly string ReferenceDate = "ReferenceDate";
            public static readonly string Guaranteed = "Guaranteed";
        }
        /// <summary>
        /// Supplies the label passed as each field's second argument. Each entry calls the i18n
        /// extension once, when the struct's statics are first accessed. The resulting string is
        /// then fixed for the process, not looked up again for each instance.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string ContractId = "Nº do Contrato".i18n();
            public static readonly string AlternateNumber = "Nº Alternativo".i18n();
            public static readonly string BusinessPlaceId = "Código da Filial".i18n();
            public static readonly string BusinessPlaceName = "Nome da Filial".i18n();
            public static readonly string CardCode = "Parceiro".i18n();
            public static readonly string CardName = "Nome do Parceiro".i18n();

            public static readonly string ContractLineId = "Código".i18n();
            public static readonly string LineNum = "Nº da Linha".i18n();
            public static readonly string ItemCode = "Nº do Item".i18n();
            public static readonly string ItemName = "Descrição".i18n();
            public static readonly string MeasureUnitId = "Unidade".i18n();
            public static readonly string Quantity = "Quantidade".i18n();
            public static readonly string PriceUnit = "Preço Unitário".i18n();
            public static readonly string NewPriceUnit = "Novo Preço Unitário".i18n();
            public static readonly string LineTotal = "Total da Linha".i18n();
            public static readonly string BillingType = "Faturamento".i18n();
            public static readonly string RecurrenceType = "Recorrência".i18n();
            public static readonly string DueDateBase = "Vencimento Base".i18n();
            public static readonly string InstallmentsTotal = "Parcelas".i18n();
            public static readonly string BirthdayDate = "Aniversário da linha".i18n();
            public static readonly string QuantityBalance = "Saldo (Quantidade)".i18n();
            public static readonly string LineTotalBalance = "Saldo ($)".i18n();
            public static readonly string Liberated = "Liberado".i18n();
            public static readonly string MeasurementById = "Tipo de Medição".i18n();
            public static readonly string UsageId = "Utilização Padrão".i18n();
            public static readonly string OcrCode = "Centro de Lucro 1".i18n();
            public static readonly string OcrCode2 = "Centro de Lucro 2".i18n();
            public static readonly string OcrCode3 = "Centro de Lucro 3".i18n();
            public static readonly string OcrCode4 = "Centro de Lucro 4".i18n();
            public static readonly string OcrCode5 = "Centro de Lucro 5".i18n();
            public static readonly string SourceId = "Origem".i18n();
            public static readonly string GroupNum = "Cond Pgto".i18n();
            public static readonly string WhsCode = "Depósito".i18n();
            public static readonly string Delivered = "Entregue".i18n();
            public static readonly string PrjCode = "Projeto".i18n();
            public static readonly string FinancialIndexId = "Índice Financeiro".i18n();
            public static readonly string Readjusted = "Reajustado".i18n();
            public static readonly string ParticipationPercent = "% Participação".i18n();
            public static readonly string ByParticipation = "Por Participação".i18n();
            public static readonly string SlpCode = "Responsável".i18n();
            public static readonly string LineProcessType = "Processo".i18n();
            public static readonly string ReadjustmentValueType = "Tipo do valor do reajuste".i18n();
            public static readonly string UseListItems = "Utiliza Lista de Itens".i18n();
            public static readonly string CalculationTypeId = "Tipo de Cálculo".i18n();
            public static readonly string ReferenceDate = "Referência Inicial".i18n();
            public static readonly string Guaranteed = "Garantido".i18n();
        }

        /// <summary>
        /// Every property from here on is a pass-through: the getter calls the field's typed reader
        /// on each access and the setter assigns Value. This class adds no validation, range check
        /// or caching. BillingType is the one setter that also changes another column.
        /// </summary>
        public int ContractId
        {
            get => m_ContractId.GetInt32();
            set => m_ContractId.Value = value;
        }
        public string AlternateNumber
        {
            get => m_AlternateNumber.GetString();
            set => m_AlternateNumber.Value = value;
        }
        public int BusinessPlaceId
        {
            get => m_BusinessPlaceId.GetInt32();
            set => m_BusinessPlaceId.Value = value;
        }
        public string BusinessPlaceName
        {
            get => m_BusinessPlaceName.GetString();
            set => m_BusinessPlaceName.Value = value;
        }
        public string CardCode
        {
            get => m_CardCode.GetString();
            set => m_CardCode.Value = value;
        }
        public string CardName
        {
            get => m_CardName.GetString();
            set => m_CardName.Value = value;
        }
        public int ContractLineId
        {
            get => m_ContractLineId.GetInt32();
            set => m_ContractLineId.Value = value;
        }

        public int LineNum
        {
            get => m_LineNum.GetInt32();
            set => m_LineNum.Value = value;
        }
        public int SourceId
        {
            get => m_SourceId.GetInt32();
            set => m_SourceId.Value = value;
        }
        public int InstallmentsTotal
        {
            get => m_InstallmentsTotal.GetInt32();
            set => m_InstallmentsTotal.Value = value;
        }
        /// <summary>
        /// SourceEnum is a second view over m_SourceId, the same field that SourceId uses, so
        /// writing either one changes what the other returns. Casting an int to an enum never
        /// throws in C#. A stored number with no named LineSourceNum member comes back as that raw
        /// number typed as LineSourceNum.
        /// </summary>
        public LineSourceNum SourceEnum
        {
            get => (LineSourceNum)m_SourceId.GetInt32();
            set => m_SourceId.Value = (int)value;
        }
        public string ItemCode
        {
            get => m_ItemCode.GetString();
            set => m_ItemCode.Value = value;
        }
        public string ItemName
        {
            get => m_ItemName.GetString();
            set => m_ItemName.Value = value;
        }
        public string MeasureUnitId
        {
            get => m_MeasureUnitId.GetString();
            set => m_MeasureUnitId.Value = value;
        }
        public int MeasurementById
        {
            get => m_MeasurementById.GetInt32();
            set => m_MeasurementById.Value = value;
        }
        /// <summary>
        /// Unlike SourceEnum, this enum view goes through the MeasurementById property rather than
        /// the field. Its setter converts with a To&lt;int&gt;() extension, while the other enum
        /// setters here use a plain (int) cast. Either way, the value ends up in m_MeasurementById.
        /// </summary>
        public MeasurementByEnum MeasurementByEnum
        {
            get => (MeasurementByEnum)this.MeasurementById;
            set => this.MeasurementById = value.To<int>();
        }
        public decimal Quantity
        {
            get => m_Quantity.GetDecimal();
            set => m_Quantity.Value = value;
        }
        public decimal PriceUnit
        {
            get => m_PriceUnit.GetDecimal();
            set => m_PriceUnit.Value = value;
        }
        public decimal NewPriceUnit
        {
            get => m_NewPriceUnit.GetDecimal();
            set => m_NewPriceUnit.Value = value;
        }
        public decimal LineTotal
        {
            get => m_LineTotal.GetDecimal();
            set => m_LineTotal.Value = value;
        }

        public decimal QuantityBalance
        {
            get => m_QuantityBalance.GetDecimal();
            set => m_QuantityBalance.Value = value;
        }
        public decimal LineTotalBalance
        {
            get => m_LineTotalBalance.GetDecimal();
            set => m_LineTotalBalance.Value = value;
        }
        /// <summary>
        /// Liberated, Delivered, Readjusted and ByParticipation each read a separate DbType.Boolean
        /// field through GetBool. Every flag is its own column and is set independently of the
        /// others.
        /// </summary>
        public bool Liberated
        {
            get => m_Liberated.GetBool();
            set => m_Liberated.Value = value;
        }
        public int UsageId
        {
            get => m_UsageId.GetInt32();
            set => m_UsageId.Value = value;
        }
        /// <summary>
        /// The five OcrCode properties follow one pattern over five separate fields, each declared
        /// with the number 10. Setting one never touches the others.
        /// </summary>
        public string OcrCode { get => m_OcrCode.GetString(); set => m_OcrCode.Value = value; }
        public string OcrCode2 { get => m_OcrCode2.GetString(); set => m_OcrCode2.Value = value; }
        public string OcrCode3 { get => m_OcrCode3.GetString(); set => m_OcrCode3.Value = value; }
        public string OcrCode4 { get => m_OcrCode4.GetString(); set => m_OcrCode4.Value = value; }
        public string OcrCode5 { get => m_OcrCode5.GetString(); set => m_OcrCode5.Value = value; }

        public int RecurrenceType
        {
            get => m_RecurrenceType.GetInt32();
            set => m_RecurrenceType.Value = value;
        }
        /// <summary>
        /// RecurrenceTypeEnum shares m_RecurrenceType with RecurrenceType, so the int and enum
        /// forms always read the same stored number.
        /// </summary>
        public RecurrenceTypeEnum RecurrenceTypeEnum
        {
            get => (RecurrenceTypeEnum)m_RecurrenceType.GetInt32();
            set => m_RecurrenceType.Value = (int)value;
        }
        /// <summary>
        /// The setter stores the value first and then passes it, cast to BillingTypeEnum, to
        /// SetMeasumentByValue. The billing type is always saved, whether or not the measurement
        /// kind changes.
        /// </summary>
        public int BillingType
        {
            get => m_BillingType.GetInt32();
            set
            {
                this.m_BillingType.Value = value;
                // The cast does not check that value names a BillingTypeEnum member. An unknown
                // number matches neither case in SetMeasumentByValue and leaves MeasurementById
                // unchanged.
                SetMeasumentByValue((BillingTypeEnum)value);

            }
        }

        /// <summary>
        /// Sets the measurement kind to ByValue for Recurrence and MeasuredInstallment billing; for
        /// any other value it leaves MeasurementById alone and never resets it. For example,
        /// setting BillingType to Recurrence makes MeasurementByEnum ByValue. Setting BillingType
        /// to another value afterwards keeps ByValue until something writes MeasurementById again.
        /// </summary>
        private void SetMeasumentByValue(BillingTypeEnum value)
        {
            if (value == BillingTypeEnum.Recurrence || value == BillingTypeEnum.MeasuredInstallment)
                this.MeasurementByEnum = MeasurementByEnum.ByValue;
        }

        /// <summary>
        /// This setter writes m_BillingType directly and so does not call SetMeasumentByValue.
        /// Assigning BillingTypeEnum.Recurrence here leaves MeasurementById as it was, while
        /// assigning the same number through BillingType switches it to ByValue. When the
        /// measurement kind must follow the billing type, set it through BillingType.
        /// </summary>
        public BillingTypeEnum BillingTypeEnum
        {
            get => (BillingTypeEnum)m_BillingType.GetInt32();
            set => m_BillingType.Value = (int)value;
        }

        public DateTime DueDateBase
        {
            get => m_DueDateBase.GetDateTime();
            set => m_DueDateBase.Value = value;
        }

        /// <summary>
        /// BirthdayDate is typed DateTime? but reads through the same GetDateTime call as the
        /// non-nullable date properties. A null given to the setter is passed to the field's Value
        /// as is.
        /// </summary>
        public DateTime? BirthdayDate
        {
            get => m_BirthdayDate.GetDateTime();
            set => m_BirthdayDate.Value = value;
        }

        public bool Delivered
        {
            get => m_Delivered.GetBool();
            set => m_Delivered.Value = value;
        }

        /// <summary>
        /// FinancialIndexId is a plain Int32 column with no enum view, unlike the other id-like
        /// columns in this class that are paired with an enum.
        /// </summary>
        public int FinancialIndexId { get => m_FinancialIndexId.GetInt32(); set => m_FinancialIndexId.Value = value; }
        public bool Readjusted
        {
            get => m_Readjusted.GetBool();
            set => m_Readjusted.Value = value;
        }
        public decimal ParticipationPercent
        {
            get => m_ParticipationPercent.GetDecimal();
            set => m_ParticipationPercent.Value = value;
        }
        public bool ByParticipation
        {
            get => m_ByParticipation.GetBool();
            set => m_ByParticipation.Value = value;
        }

        public int LineProcessType
        {
            get => m_LineProcessType.GetInt32();
            set => m_LineProcessType.Value = value;
        }

        /// <summary>
        /// LineProcessTypeEnum and LineProcessType share m_LineProcessType. As with the other enum
        /// views, an unnamed stored number comes back through the cast without error.
        /// </summary>
        public LineProcessTypeEnum LineProcessTypeEnum
        {
            get => (LineProcessTypeEnum)m_LineProcessType.GetInt32();
            set => m_LineProcessType.Value = (int)value;
        }
        public int GroupNum
        {
            get => m_GroupNum.GetInt32();
            set => m_GroupNum.Value = value;
        }

        public string PrjCode { get => this.m_PrjCode.GetString(); set => m_PrjCode.Value = value; }

        public int ReadjustmentValueType { get => this.m_ReadjustmentValueType.GetInt32(); set => m_ReadjustmentValueType.Value = value; }
        /// <summary>
        /// This enum view goes through the ReadjustmentValueType property instead of the field.
        /// That has the same effect here, because that property is itself a plain pass-through to
        /// m_ReadjustmentValueType.
        /// </summary>
        public ReadjustmentValueTypeEnum ReadjustmentValueTypeEnum
        {
            get => (ReadjustmentValueTypeEnum)this.ReadjustmentValueType;
            set => ReadjustmentValueType = (int)value;
        }
        public int UseListItems { get => m_UseListItems.GetInt32(); set => m_UseListItems.Value = value; }
        /// <summary>
        /// UseListItems is stored as an Int32 column rather than a DbType.Boolean flag like
        /// Readjusted, and it is exposed as eYesNo through a cast. The int and enum properties
        /// share one stored number.
        /// </summary>
        public eYesNo UseListItemsEnum
        {
            get => (eYesNo)UseListItems;
            set => UseListItems = (int)value;
        }

        public int CalculationTypeId { get => m_CalculationTypeId.GetInt32(); set => m_CalculationTypeId.Value = value; }
        /// <summary>
        /// CalculationTypeEnum casts the stored CalculationTypeId both ways. Setting either
        /// property replaces the same value in m_CalculationTypeId.
        /// </summary>
        public CalculationTypeEnum CalculationTypeEnum
        {
            get => (CalculationTypeEnum)this.CalculationTypeId;
            set => CalculationTypeId = (int)value;
        }
        /// <summary>
        /// ReferenceDate is a non-nullable DateTime over a DbType.DateTime field. Unlike
        /// BirthdayDate, it has no nullable form, so callers always get a DateTime back from
        /// GetDateTime.
        /// </summary>
        public DateTime ReferenceDate { get => m_ReferenceDate.GetDateTime(); set => m_ReferenceDate.Value = value; }
        /// <summary>
        /// Guaranteed reads through GetBoolean, while the other flag properties in this class call
        /// GetBool. Each still reads its own DbType.Boolean field and returns a bool.
        /// </summary>
        public bool Guaranteed { get => m_Guaranteed.GetBoolean(); set => m_Guaranteed.Value = value; }
        #endregion

    }
}
