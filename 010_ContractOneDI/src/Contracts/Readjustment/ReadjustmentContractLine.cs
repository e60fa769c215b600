/*
 * Holds one contract line as a typed row of a TableAdapter table named "ReadjustmentContractLine".
 * Each column is a private TableAdapterField, built from a column name in FieldsName and a
 * localized label in FieldsDescription. Each public property reads or writes the value stored in
 * its field. Enum properties are casts over the integer properties, so both views share one stored
 * value. The Is… and Use… methods combine the contract type, billing type, value type and flag
 * columns into yes/no answers, and they read the current field values. Set the relevant columns
 * before calling them.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Readjustment;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Contracts.Readjustment
{
    /// <summary>
    /// Derives from TableAdapter and passes its table name to the base constructor. All column
    /// state lives in the TableAdapterField instances below, never in plain backing fields.
    /// </summary>
    public class ReadjustmentContractLine : TableAdapter
    {
        /// <summary>
        /// Each field pairs a column name from FieldsName with its label from FieldsDescription and
        /// a DbType. The nested structs' static fields are initialized before their first use, so
        /// these instance initializers always see filled-in strings.
        /// </summary>
        private TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        /// <summary>
        /// This overload takes a number instead of a DbType. Every field built this way backs a
        /// string property, so use the same pattern for new text columns.
        /// </summary>
        private TableAdapterField m_AlternateNumber = new TableAdapterField(FieldsName.AlternateNumber, FieldsDescription.AlternateNumber, 100);
        private TableAdapterField m_ContractTypeId = new TableAdapterField(FieldsName.ContractTypeId, FieldsDescription.ContractTypeId, DbType.Int32);
        private TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 200);
        private TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        private TableAdapterField m_State1 = new TableAdapterField(FieldsName.State1, FieldsDescription.State1, 200);
        /// <summary>
        /// Id and ContractId are separate Int32 columns. Each has its own property, and nothing in
        /// this class keeps them in step.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32);
        private TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 200);
        private TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private TableAdapterField m_BillingType = new TableAdapterField(FieldsName.BillingType, FieldsDescription.BillingType, DbType.Int32);
        private TableAdapterField m_RecurrenceType = new TableAdapterField(FieldsName.RecurrenceType, FieldsDescription.RecurrenceType, DbType.Int32);
        /// <summary>
        /// ReferenceDate, DueDateBase and BirthdayDate hold the line's current dates. The New… date
        /// columns further down are separate fields, so changing one set never touches the other.
        /// </summary>
        private TableAdapterField m_ReferenceDate = new TableAdapterField(FieldsName.ReferenceDate, FieldsDescription.ReferenceDate, DbType.DateTime);
        private TableAdapterField m_DueDateBase = new TableAdapterField(FieldsName.DueDateBase, FieldsDescription.DueDateBase, DbType.DateTime);
        private TableAdapterField m_BirthdayDate = new TableAdapterField(FieldsName.BirthdayDate, FieldsDescription.BirthdayDate, DbType.DateTime);
        private TableAdapterField m_InstallmentsTotal = new TableAdapterField(FieldsName.InstallmentsTotal, FieldsDescription.InstallmentsTotal, DbType.Int32);
        /// <summary>
        /// PriceUnit, LineTotal and the two balance columns are independent Decimal values. This
        /// class never computes one from another, so callers must keep them consistent.
        /// </summary>
        private TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal);
        private TableAdapterField m_LineTotal = new TableAdapterField(FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal);
        private TableAdapterField m_QuantityBalance = new TableAdapterField(FieldsName.QuantityBalance, FieldsDescription.QuantityBalance, DbType.Decimal);
        private TableAdapterField m_LineTotalBalance = new TableAdapterField(FieldsName.LineTotalBalance, FieldsDescription.LineTotalBalance, DbType.Decimal);
        private TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, 200);
        private TableAdapterField m_OcrCode2 = new TableAdapterField(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 200);
        private TableAdapterField m_OcrCode3 = new TableAdapterField(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 200);
        private TableAdapterField m_OcrCode4 = new TableAdapterField(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 200);
        private TableAdapterField m_OcrCode5 = new TableAdapterField(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 200);
        /// <summary>
        /// Guaranteed and GuaranteedSeq are two separate columns. Setting one does not set or clear
        /// the other.
        /// </summary>
        private TableAdapterField m_Guaranteed = new TableAdapterField(FieldsName.Guaranteed, FieldsDescription.Guaranteed, DbType.Boolean);
        private TableAdapterField m_GuaranteedSeq = new TableAdapterField(FieldsName.GuaranteedSeq, FieldsDescription.GuaranteedSeq, DbType.Int32);
        /// <summary>
        /// Stored as Int32 and exposed both as an int and as ReadjustmentValueTypeEnum. IsPriceList
        /// reads this column.
        /// </summary>
        private TableAdapterField m_ReadjustmentValueType = new TableAdapterField(FieldsName.ReadjustmentValueType, FieldsDescription.ReadjustmentValueType, DbType.Int32);
        private TableAdapterField m_SourceId = new TableAdapterField(FieldsName.SourceId, FieldsDescription.SourceId, DbType.Int32);
        private TableAdapterField m_FinancialIndexId = new TableAdapterField(FieldsName.FinancialIndexId, FieldsDescription.FinancialIndexId, DbType.Int32);
        private TableAdapterField m_Symbol = new TableAdapterField(FieldsName.Symbol, FieldsDescription.Symbol, 200);
        /// <summary>
        /// The two Suggested… columns sit beside ReadjustmentPercent and ReadjustmentValue. No code
        /// here copies a suggested value into the applied ones.
        /// </summary>
        private TableAdapterField m_SuggestedPercentage = new TableAdapterField(FieldsName.SuggestedPercentage, FieldsDescription.SuggestedPercentage, DbType.Decimal);
        private TableAdapterField m_SuggestedReadJustment = new TableAdapterField(FieldsName.SuggestedReadJustment, FieldsDescription.SuggestedReadJustment, DbType.Decimal);
        private TableAdapterField m_ReadjustmentPercent = new TableAdapterField(FieldsName.ReadjustmentPercent, FieldsDescription.ReadjustmentPercent, DbType.Decimal);
        private TableAdapterField m_ReadjustmentValue = new TableAdapterField(FieldsName.ReadjustmentValue, FieldsDescription.ReadjustmentValue, DbType.Decimal);
        private TableAdapterField m_NewInstallmentTotal = new TableAdapterField(FieldsName.NewInstallmentTotal, FieldsDescription.NewInstallmentTotal, DbType.Int32);
        private TableAdapterField m_NewDueDateBase = new TableAdapterField(FieldsName.NewDueDateBase, FieldsDescription.NewDueDateBase, DbType.DateTime);
        private TableAdapterField m_NewBirthdayDate = new TableAdapterField(FieldsName.NewBirthdayDate, FieldsDescription.NewBirthdayDate, DbType.DateTime);
        private TableAdapterField m_NewDateBillingBase = new TableAdapterField(FieldsName.NewDateBillingBase, FieldsDescription.NewDateBillingBase, DbType.DateTime);
        private TableAdapterField m_NewReferenceDate = new TableAdapterField(FieldsName.NewReferenceDate, FieldsDescription.NewReferenceDate, DbType.DateTime);
        /// <summary>
        /// Read by IsValidKeepApportionmentConfig, which counts this flag only for customer lines
        /// billed by the Recurrence type.
        /// </summary>
        private TableAdapterField m_KeepApportionmentConfig = new TableAdapterField(FieldsName.KeepApportionmentConfig, FieldsDescription.KeepApportionmentConfig, DbType.Boolean);
        private TableAdapterField m_DueDateBaseDay = new TableAdapterField(FieldsName.DueDateBaseDay, FieldsDescription.DueDateBaseDay, DbType.Int32);
        private TableAdapterField m_DateBillingBaseDay = new TableAdapterField(FieldsName.DateBillingBaseDay, FieldsDescription.DateBillingBaseDay, DbType.Int32);
        /// <summary>
        /// Read by UseAdditiveDiffToCustomer and UseAdditiveDiffToProvider. Each combines this flag
        /// with the contract type.
        /// </summary>
        private TableAdapterField m_GenerateReadjustmentDiff = new TableAdapterField(FieldsName.GenerateReadjustmentDiff, FieldsDescription.GenerateReadjustmentDiff, DbType.Boolean);
        private TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);

        /// <summary>
        /// Only a parameterless constructor exists, so every column starts as whatever its
        /// TableAdapterField holds before a setter runs.
        /// </summary>
        public ReadjustmentContractLine()
            : base("ReadjustmentContractLine", false)
        { }

        /// <summary>
        /// Column names as plain static readonly strings, each equal to its own member name. Code
        /// elsewhere can refer to a column by FieldsName.X instead of repeating the literal.
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// To add a column, add a name here, a label in FieldsDescription, a TableAdapterField
            /// built from both, and a property over that field.
            /// </summary>
            public readonly static string ContractId = "ContractId";
            public readonly static string AlternateNumber = "AlternateNumber";
            public readonly static string ContractTypeId = "ContractTypeId";
            public readonly static string CardCode = "CardCode";
            public readonly static string CardName = "CardName";
            public readonly static string State1 = "State1";
            public readonly static string Id = "Id";
            public readonly static string ItemCode = "ItemCode";
            public readonly static string ItemName = "ItemName";
            public readonly static string BillingType = "BillingType";
            public readonly static string RecurrenceType = "RecurrenceType";
            public readonly static string ReferenceDate = "ReferenceDate";
            public readonly static string DueDateBase = "DueDateBase";
            public readonly static string BirthdayDate = "BirthdayDate";
            public readonly static string InstallmentsTotal = "InstallmentsTotal";
            public readonly static string PriceUnit = "PriceUnit";
            public readonly static string LineTotal = "LineTotal";
            public readonly static string QuantityBalance = "QuantityBalance";
            public readonly static string LineTotalBalance = "LineTotalBalance";
            public readonly static string OcrCode = "OcrCode";
            public readonly static string OcrCode2 = "OcrCode2";
            public readonly static string OcrCode3 = "OcrCode3";
            public readonly static string OcrCode4 = "OcrCode4";
            public readonly static string OcrCode5 = "OcrCode5";
            public readonly static string ReadjustmentValueType = "ReadjustmentValueType";
            public readonly static string SourceId = "SourceId";
            public readonly static string FinancialIndexId = "FinancialIndexId";
            public readonly static string Symbol = "Symbol";
            public readonly static string SuggestedPercentage = "SuggestedPercentage";
            public readonly static string SuggestedReadJustment = "SuggestedReadJustment";
            public readonly static string ReadjustmentPercent = "ReadjustmentPercent";
            public readonly static string ReadjustmentValue = "ReadjustmentValue";
            public readonly static string NewInstallmentTotal = "NewInstallmentTotal";
            public readonly static string NewDueDateBase = "NewDueDateBase";
            public readonly static string NewBirthdayDate = "NewBirthdayDate";
            public readonly static string NewDateBillingBase = "NewDateBillingBase";
            public readonly static string NewReferenceDate = "NewReferenceDate";
            public readonly static string KeepApportionmentConfig = "KeepApportionmentConfig";
            public readonly static string DueDateBaseDay = "DueDateBaseDay";
            public readonly static string DateBillingBaseDay = "DateBillingBaseDay";
            public readonly static string Guaranteed = "Guaranteed";
            public readonly static string GuaranteedSeq = "GuaranteedSeq";
            public readonly static string GenerateReadjustmentDiff = "GenerateReadjustmentDiff";
            public readonly static string Quantity = "Quantity";
        }

        /// <summary>
        /// Display labels for the columns, one per FieldsName entry and with matching member names.
        /// The field initializers above pair entries by member name, so the two structs must stay
        /// aligned.
        /// </summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// i18n() runs once for each entry, when this struct's static fields are first
            /// initialized. Later reads return the stored result rather than calling i18n() again.
            /// </summary>
            public readonly static string ContractId = "Contrato".i18n();
            public readonly static string AlternateNumber = "Nº Alternativo".i18n();
            public readonly static string ContractTypeId = "Tipo de Contrato".i18n();
            public readonly static string CardCode = "Parceiro".i18n();
            public readonly static string CardName = "Nome do Parceiro".i18n();
            public readonly static string State1 = "Estado".i18n();
            public readonly static string Id = "Código".i18n();
            public readonly static string ItemCode = "Nº do Item".i18n();
            public readonly static string ItemName = "Descrição".i18n();
            public readonly static string BillingType = "Faturamento".i18n();
            public readonly static string RecurrenceType = "Recorrência".i18n();
            public readonly static string ReferenceDate = "Referência Inicial".i18n();
            public readonly static string DueDateBase = "Vencimento Base".i18n();
            public readonly static string BirthdayDate = "Aniversário da linha".i18n();
            public readonly static string InstallmentsTotal = "Parcelas".i18n();
            public readonly static string PriceUnit = "Preço Unitário".i18n();
            public readonly static string LineTotal = "Total da Linha".i18n();
            public readonly static string QuantityBalance = "Saldo (Quantidade)".i18n();
            public readonly static string LineTotalBalance = "Saldo ($)".i18n();
            public readonly static string OcrCode = "Centro de Lucro 1".i18n();
            public readonly static string OcrCode2 = "Centro de Lucro 2".i18n();
            public readonly static string OcrCode3 = "Centro de Lucro 3".i18n();
            public readonly static string OcrCode4 = "Centro de Lucro 4".i18n();
            public readonly static string OcrCode5 = "Centro de Lucro 5".i18n();
            public readonly static string ReadjustmentValueType = "Tipo do valor do reajuste".i18n();
            public readonly static string SourceId = "Origem".i18n();
            public readonly static string FinancialIndexId = "Índice Financeiro".i18n();
            public readonly static string Symbol = "Índice".i18n();
            public readonly static string SuggestedPercentage = "% Sugerido".i18n();
            public readonly static string SuggestedReadJustment = "Reajuste Sugerido".i18n();
            public readonly static string ReadjustmentPercent = "% de Reajuste".i18n();
            public readonly static string ReadjustmentValue = "Valor de Reajuste".i18n();
            public readonly static string NewInstallmentTotal = "Qtd. Par. P/ Renovação".i18n();
            public readonly static string NewDueDateBase = "Novo Vencimento Base".i18n();
            public readonly static string NewBirthdayDate = "Novo Aniversário".i18n();
            public readonly static string NewDateBillingBase = "Data de faturamento base".i18n();
            public readonly static string NewReferenceDate = "Nova Referência".i18n();
            public readonly static string KeepApportionmentConfig = "Manter configuração de rateio da linha".i18n();
            public readonly static string DueDateBaseDay = "Dia base para vencimento".i18n();
            public readonly static string DateBillingBaseDay = "Dia base para faturamento".i18n();
            public readonly static string Guaranteed = "Garantido".i18n();
            public readonly static string GuaranteedSeq = "Sequência Gar.".i18n();
            public readonly static string GenerateReadjustmentDiff = "Gerar Dif. Reajuste".i18n();
            public readonly static string Quantity = "Quantidade".i18n();
        }

        #region Properties

        /// <summary>
        /// Like every property here, the getter asks its field for a typed value and the setter
        /// assigns to the field's Value, so the field is the single place the column lives.
        /// </summary>
        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        public int ContractTypeId
        {
            get { return m_ContractTypeId.GetInt32(); }
            set { m_ContractTypeId.Value = value; }
        }

        /// <summary>
        /// A view over ContractTypeId rather than a separate column. Setting it writes the enum's
        /// integer value through the ContractTypeId setter.
        /// </summary>
        public ContractTypeEnum ContractTypeEnum
        {
            // An enum cast does not check its input. If ContractTypeId holds a number that matches
            // no member, the property still returns it, and IsCustomer and IsProvider both report
            // false.
            get { return (ContractTypeEnum)ContractTypeId; }
            // Storing (int)value keeps the enum view and the integer view in sync, because both
            // resolve to m_ContractTypeId.
            set { ContractTypeId = (int)value; }
        }

        public string CardCode
        {
            get { return m_CardCode.GetString(); }
            set { m_CardCode.Value = value; }
        }

        public string CardName
        {
            get { return m_CardName.GetString(); }
            set { m_CardName.Value = value; }
        }

        public string State1
        {
            get { return m_State1.GetString(); }
            set { m_State1.Value = value; }
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }

        public string ItemName
        {
            get { return m_ItemName.GetString(); }
            set { m_ItemName.Value = value; }
        }

        public int BillingType
        {
            get { return m_BillingType.GetInt32(); }
            set { m_BillingType.Value = value; }
        }

        /// <summary>
        /// Wraps BillingType in the same way. Every IsBillingBy… method reads through this
        /// property, so one stored integer decides all five of them.
        /// </summary>
        public BillingTypeEnum BillingTypeEnum
        {
            get { return (BillingTypeEnum)BillingType; }
            set { BillingType = (int)value; }
        }

        public int RecurrenceType
        {
            get { return m_RecurrenceType.GetInt32(); }
            set { m_RecurrenceType.Value = value; }
        }

        /// <summary>
        /// Integer-backed enum view over RecurrenceType. No method in this class reads it, so it
        /// only carries the value for callers.
        /// </summary>
        public RecurrenceTypeEnum RecurrenceTypeEnum
        {
            get { return (RecurrenceTypeEnum)RecurrenceType; }
            set { RecurrenceType = (int)value; }
        }

        /// <summary>
        /// Dates come back through GetDateTime on the field. Whatever that method yields for an
        /// unset column is what callers see, since this getter adds no check of its own.
        /// </summary>
        public DateTime ReferenceDate
        {
            get { return m_ReferenceDate.GetDateTime(); }
            set { m_ReferenceDate.Value = value; }
        }

        public DateTime DueDateBase
        {
            get { return m_DueDateBase.GetDateTime(); }
            set { m_DueDateBase.Value = value; }
        }

        public DateTime BirthdayDate
        {
            get { return m_BirthdayDate.GetDateTime(); }
            set { m_BirthdayDate.Value = value; }
        }

        /// <summary>
        /// InstallmentsTotal and NewInstallmentTotal are separate Int32 columns. Nothing here
        /// derives one from the other.
        /// </summary>
        public int InstallmentsTotal
        {
            get { return m_InstallmentsTotal.GetInt32(); }
            set { m_InstallmentsTotal.Value = value; }
        }

        /// <summary>
        /// Decimal columns go through GetDecimal, so the property type and the field's
        /// DbType.Decimal stay matched. Changing one requires changing the other.
        /// </summary>
        public decimal PriceUnit
        {
            get { return m_PriceUnit.GetDecimal(); }
            set { m_PriceUnit.Value = value; }
        }

        public decimal LineTotal
        {
            get { return m_LineTotal.GetDecimal(); }
            set { m_LineTotal.Value = value; }
        }

        public decimal QuantityBalance
        {
            get { return m_QuantityBalance.GetDecimal(); }
            set { m_QuantityBalance.Value = value; }
        }

        public decimal LineTotalBalance
        {
            get { return m_LineTotalBalance.GetDecimal(); }
            set { m_LineTotalBalance.Value = value; }
        }

        public string OcrCode
        {
            get { return m_OcrCode.GetString(); }
            set { m_OcrCode.Value = value; }
        }

        public string OcrCode2
        {
            get { return m_OcrCode2.GetString(); }
            set { m_OcrCode2.Value = value; }
        }

        public string OcrCode3
        {
            get { return m_OcrCode3.GetString(); }
            set { m_OcrCode3.Value = value; }
        }

        public string OcrCode4
        {
            get { return m_OcrCode4.GetString(); }
            set { m_OcrCode4.Value = value; }
        }

        public string OcrCode5
        {
            get { return m_OcrCode5.GetString(); }
            set { m_OcrCode5.Value = value; }
        }

        /// <summary>
        /// Raw integer for the value type. ReadjustmentValueTypeEnum below casts it, and
        /// IsPriceList compares the cast result.
        /// </summary>
        public int ReadjustmentValueType
        {
            get { return m_ReadjustmentValueType.GetInt32(); }
            set { m_ReadjustmentValueType.Value = value; }
        }

        /// <summary>
        /// Setting the enum stores its integer through ReadjustmentValueType, so IsPriceList sees
        /// the change at once.
        /// </summary>
        public ReadjustmentValueTypeEnum ReadjustmentValueTypeEnum
        {
            get { return (ReadjustmentValueTypeEnum)ReadjustmentValueType; }
            set { ReadjustmentValueType = (int)value; }
        }
        
        public int SourceId
        {
            get { return m_SourceId.GetInt32(); }
            set { m_SourceId.Value = value; }
        }

        public int FinancialIndexId
        {
            get { return m_FinancialIndexId.GetInt32(); }
            set { m_FinancialIndexId.Value = value; }
        }

        public string Symbol
        {
            get { return m_Symbol.GetString(); }
            set { m_Symbol.Value = value; }
        }
        
        /// <summary>
        /// SuggestedPercentage and SuggestedReadJustment are stored as given. No rounding or range
        /// check happens in this class.
        /// </summary>
        public decimal SuggestedPercentage
        {
            get { return m_SuggestedPercentage.GetDecimal(); }
            set { m_SuggestedPercentage.Value = value; }
        }

        public decimal SuggestedReadJustment
        {
            get { return m_SuggestedReadJustment.GetDecimal(); }
            set { m_SuggestedReadJustment.Value = value; }
        }

        /// <summary>
        /// Applied percent and applied value are independent columns. A caller that sets one must
        /// set the other itself if both should agree.
        /// </summary>
        public decimal ReadjustmentPercent
        {
            get { return m_ReadjustmentPercent.GetDecimal(); }
            set { m_ReadjustmentPercent.Value = value; }
        }

        public decimal ReadjustmentValue
        {
            get { return m_ReadjustmentValue.GetDecimal(); }
            set { m_ReadjustmentValue.Value = value; }
        }

        /// <summary>
        /// The New… group holds values for the line after the change, alongside the current values
        /// above. Both sets are kept, so code can compare old and new.
        /// </summary>
        public int NewInstallmentTotal
        {
            get { return m_NewInstallmentTotal.GetInt32(); }
            set { m_NewInstallmentTotal.Value = value; }
        }

        public DateTime NewDueDateBase
        {
            get { return m_NewDueDateBase.GetDateTime(); }
            set { m_NewDueDateBase.Value = value; }
        }

        public DateTime NewBirthdayDate
        {
            get { return m_NewBirthdayDate.GetDateTime(); }
            set { m_NewBirthdayDate.Value = value; }
        }

        public DateTime NewDateBillingBase
        {
            get { return m_NewDateBillingBase.GetDateTime(); }
            set { m_NewDateBillingBase.Value = value; }
        }

        public DateTime NewReferenceDate
        {
            get { return m_NewReferenceDate.GetDateTime(); }
            set { m_NewReferenceDate.Value = value; }
        }

        /// <summary>
        /// The raw flag. Use IsValidKeepApportionmentConfig when the question is whether the
        /// setting takes effect for this line.
        /// </summary>
        public bool KeepApportionmentConfig
        {
            get { return m_KeepApportionmentConfig.GetBoolean(); }
            set { m_KeepApportionmentConfig.Value = value; }
        }

        public int DueDateBaseDay
        {
            get { return m_DueDateBaseDay.GetInt32(); }
            set { m_DueDateBaseDay.Value = value; }
        }

        public int DateBillingBaseDay
        {
            get { return m_DateBillingBaseDay.GetInt32(); }
            set { m_DateBillingBaseDay.Value = value; }
        }

        /// <summary>
        /// Boolean columns are read through GetBoolean. The flag has no effect here unless other
        /// code reads it.
        /// </summary>
        public bool Guaranteed
        {
            get { return m_Guaranteed.GetBoolean(); }
            set { m_Guaranteed.Value = value; }
        }

        public int GuaranteedSeq
        {
            get { return m_GuaranteedSeq.GetInt32(); }
            set { m_GuaranteedSeq.Value = value; }
        }

        /// <summary>
        /// The raw flag. The Use…Diff methods read it together with the contract type.
        /// </summary>
        public bool GenerateReadjustmentDiff
        {
            get { return m_GenerateReadjustmentDiff.GetBoolean(); }
            set { m_GenerateReadjustmentDiff.Value = value; }
        }

        public string AlternateNumber
        {
            get { return m_AlternateNumber.GetString(); }
            set { m_AlternateNumber.Value = value; }
        }

        /// <summary>
        /// Quantity sits next to QuantityBalance, and the two are separate Decimal columns.
        /// </summary>
        public decimal Quantity
        {
            get { return m_Quantity.GetDecimal(); }
            set { m_Quantity.Value = value; }
        }

        #endregion

        #region ExtensionMethod

        /// <summary>
        /// Returns true only when all three conditions hold: the flag is set, the contract type is
        /// Customer, and the billing type is the Recurrence member.
        /// </summary>
        public bool IsValidKeepApportionmentConfig()
        {
            // Example: KeepApportionmentConfig true, ContractTypeEnum Customer, BillingTypeEnum
            // Installment. IsBillingByLineValue is false, so the result is false and the stored
            // flag is ignored for that line.
            return this.KeepApportionmentConfig && this.IsLineFromCustomerRecurrent();
        }

        /// <summary>
        /// True for a Customer contract whose billing type is the Recurrence member. A Provider
        /// contract, or any other billing type, gives false.
        /// </summary>
        public bool IsLineFromCustomerRecurrent()
        {
            return this.IsCustomer() && this.IsBillingByLineValue();
        }

        /// <summary>
        /// Each check calls Equals on a named enum member with the property's current value. For
        /// enums this matches ==, so each check is a plain comparison of one stored integer.
        /// </summary>
        public bool IsPriceList() => ReadjustmentValueTypeEnum.PriceList.Equals(ReadjustmentValueTypeEnum);
        /// <summary>
        /// Despite the "LineValue" wording, this check tests for the Recurrence member of
        /// BillingTypeEnum.
        /// </summary>
        public bool IsBillingByLineValue() => BillingTypeEnum.Recurrence.Equals(BillingTypeEnum);
        /// <summary>
        /// Tests for the Installment member. The five billing checks each test a different member,
        /// so for any stored value at most one of them is true.
        /// </summary>
        public bool IsBillingByContract() => BillingTypeEnum.Installment.Equals(BillingTypeEnum);
        public bool IsBillingByMeasuement() => BillingTypeEnum.Measurement.Equals(BillingTypeEnum);
        public bool IsBillingByCalculation() => BillingTypeEnum.Calculation.Equals(BillingTypeEnum);
        public bool IsBillingByMeasuredInstallment() => BillingTypeEnum.MeasuredInstallment.Equals(BillingTypeEnum);
        /// <summary>
        /// IsCustomer and IsProvider test two different members, so at most one is true. Both are
        /// false for any other stored ContractTypeId.
        /// </summary>
        public bool IsCustomer() => ContractTypeEnum.Customer.Equals(ContractTypeEnum);
        public bool IsProvider() => ContractTypeEnum.Provider.Equals(ContractTypeEnum);
        /// <summary>
        /// True only for a Customer contract with GenerateReadjustmentDiff set. For example, a
        /// Provider line with the flag set gives false here and true in UseAdditiveDiffToProvider.
        /// </summary>
        public bool UseAdditiveDiffToCustomer() => IsCustomer() && GenerateReadjustmentDiff;
        /// <summary>
        /// The provider-side counterpart of the method above. The two can never both be true,
        /// because a line has one contract type.
        /// </summary>
        public bool UseAdditiveDiffToProvider() => IsProvider() && GenerateReadjustmentDiff;

        /// <summary>
        /// The override body is empty and does not call base.Create, so calling Create on this
        /// class runs no code of its own.
        /// </summary>
        public override void Create() { }

        #endregion
    }
}
