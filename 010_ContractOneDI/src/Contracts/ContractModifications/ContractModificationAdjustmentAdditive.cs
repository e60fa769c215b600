/*
 * Maps one row of contract-line and additive data for a contract modification onto typed
 * properties. Each property reads and writes a private TableAdapterField built from a column name
 * in FieldsName and a localized caption in FieldsDescription. The row holds the original line
 * figures (quantity, unit price, total and their balances) beside the additive figures (percent,
 * quantity, new unit price, total and the resulting new balances), plus billing, recurrence,
 * usage, type and source codes. Several integer code columns have an int property and an enum view
 * over the same stored field, so reading either after writing the other gives the same underlying
 * number. Create is overridden with an empty body.
 */
using System;
using System.Data;
using Obberel.DI;
using ContractOne.Common.Localizations;
using Obberel.Framework;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts;

namespace ContractOne.DI.Contracts.ContractModifications;

public class ContractModificationAdjustmentAdditive : TableAdapter
{
    /// <summary>
    /// Overrides the base Create with an empty body, so calling Create on this adapter runs nothing
    /// at this level.
    /// </summary>
    public override void Create()
    {
    }

    /// <summary>
    /// Column names are produced with nameof, so each string equals its member name. Renaming a
    /// member here renames the column that the matching TableAdapterField is built with.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string ContractAdditiveFatherId = nameof(ContractAdditiveFatherId);
        public static readonly string ContractLineId = nameof(ContractLineId);
        public static readonly string ContractId = nameof(ContractId);
        public static readonly string ItemCode = nameof(ItemCode);
        public static readonly string ItemName = nameof(ItemName);
        public static readonly string MeasureUnitId = nameof(MeasureUnitId);
        public static readonly string Quantity = nameof(Quantity);
        public static readonly string PriceUnit = nameof(PriceUnit);
        public static readonly string LineTotal = nameof(LineTotal);
        public static readonly string QuantityBalance = nameof(QuantityBalance);
        public static readonly string LineTotalBalance = nameof(LineTotalBalance);

        /// <summary>
        /// Billing and schedule columns. Each is stored as an Int32 or DateTime field declared
        /// further down.
        /// </summary>
        public static readonly string MeasurementById = nameof(MeasurementById);
        public static readonly string BillingType = nameof(BillingType);
        public static readonly string RecurrenceType = nameof(RecurrenceType);
        public static readonly string InstallmentsTotal = nameof(InstallmentsTotal);
        public static readonly string UsageId = nameof(UsageId);
        public static readonly string DueDate = nameof(DueDate);
        public static readonly string BirthdayDate = nameof(BirthdayDate);
        

        /// <summary>
        /// Additive columns: the percent, quantity, unit price and total of the additive, and the
        /// quantity and money balances expected after it.
        /// </summary>
        public static readonly string AdditivePercent = nameof(AdditivePercent);
        public static readonly string AdditiveQuantity = nameof(AdditiveQuantity);
        public static readonly string AdditivePriceUnit = nameof(AdditivePriceUnit);
        public static readonly string AdditiveLineTotal = nameof(AdditiveLineTotal);
        public static readonly string AdditiveNewQuantityBalance = nameof(AdditiveNewQuantityBalance);
        public static readonly string AdditiveNewTotalBalance = nameof(AdditiveNewTotalBalance);

        /// <summary>
        /// TypeId backs TypeEnum and SourceId backs SourceEnum, both cast from the stored Int32.
        /// </summary>
        public static readonly string TypeId = nameof(TypeId);
        public static readonly string SourceId = nameof(SourceId);
        

    }

    /// <summary>
    /// Captions are passed through i18n when the struct's static fields are first initialized. A
    /// caption is not re-translated later in the same run.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string ContractAdditiveFatherId = "Nº Ad. Pai".i18n();
        public static readonly string ContractId= "Nº contrato".i18n();
        public static readonly string ContractLineId = "Nº linha do Contrato".i18n();
        public static readonly string ItemCode = "Nº do Item".i18n();
        public static readonly string ItemName = "Descrição".i18n();
        public static readonly string MeasureUnitId = "Unidade".i18n();
        public static readonly string Quantity = "Quantidade".i18n();
        public static readonly string PriceUnit = "Preço Unitário".i18n();
        public static readonly string LineTotal = "Total da Linha".i18n();
        public static readonly string QuantityBalance = "Saldo (Quantidade)".i18n();
        public static readonly string LineTotalBalance = "Saldo ($)".i18n();
        public static readonly string UsageId = "Utilização Padrão".i18n();
        public static readonly string MeasurementById = "Tipo de Medição".i18n();
        public static readonly string BillingType = "Faturamento".i18n();
        public static readonly string RecurrenceType = "Recorrência".i18n();
        public static readonly string InstallmentsTotal = "Nº Parcelas".i18n();
        public static readonly string ApportionmentEffectiveId = "Rateio".i18n();
        public static readonly string DueDate = "Vencimento 1ª parcela".i18n();
        public static readonly string BirthdayDate = "Aniversário(Renovação)".i18n();


        public static readonly string AdditivePercent = "% Aditivo".i18n();
        public static readonly string AdditiveQuantity = "Qtd. Aditivo".i18n();
        public static readonly string AdditivePriceUnit = "Novo valor ($)".i18n();
        public static readonly string AdditiveLineTotal = "Total Aditivo ($)".i18n();
        public static readonly string AdditiveLineTotalBalance = "Saldo aditivo ($)".i18n();
        public static readonly string AdditiveNewQuantityBalance = "Novo saldo Qtd.".i18n();
        public static readonly string AdditiveNewTotalBalance = "Novo saldo ($)".i18n();

        public static readonly string TypeId = "Tipo".i18n();
        public static readonly string SourceId = "Origem".i18n();

    }


    /// <summary>
    /// Each field pairs a FieldsName column with its FieldsDescription caption and a storage type.
    /// Every property below reads and writes one of these fields directly, and the class keeps no
    /// other per-row state.
    /// </summary>
    private readonly TableAdapterField m_ContractAdditiveFatherId = new TableAdapterField(FieldsName.ContractAdditiveFatherId, FieldsDescription.ContractAdditiveFatherId, DbType.Int32);
    private readonly TableAdapterField m_SourceId = new TableAdapterField(FieldsName.SourceId, FieldsDescription.SourceId, DbType.Int32);
    private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
    private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
    /// <summary>
    /// Text fields take a single number after the caption. That number is the field's Size, the
    /// length that ContractModification.Validate compares Comments.Length against for its own text
    /// field.
    /// </summary>
    private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
    private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
    /// <summary>
    /// Every decimal field in this class is declared with the same two numbers, 16 and 6. A change
    /// meant to apply to all money and quantity columns has to be repeated on each line.
    /// </summary>
    private readonly TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal, 16, 6);
    private readonly TableAdapterField m_MeasureUnitId = new TableAdapterField(FieldsName.MeasureUnitId, FieldsDescription.MeasureUnitId, 20);
    /// <summary>
    /// The only storage for the measurement type. MeasurementById, MeasurementByEnum,
    /// AdditiveMeasurementById and AdditiveMeasurementByEnum all read and write this one field.
    /// </summary>
    private readonly TableAdapterField m_MeasurementById = new TableAdapterField(FieldsName.MeasurementById, FieldsDescription.MeasurementById, DbType.Int32);
    private readonly TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal, 16, 6);
    private readonly TableAdapterField m_LineTotal = new TableAdapterField(FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal, 16, 6);
    private readonly TableAdapterField m_QuantityBalance = new TableAdapterField(FieldsName.QuantityBalance, FieldsDescription.QuantityBalance, DbType.Decimal, 16, 6);
    private readonly TableAdapterField m_LineTotalBalance = new TableAdapterField(FieldsName.LineTotalBalance, FieldsDescription.LineTotalBalance, DbType.Decimal, 16, 6);
    private readonly TableAdapterField m_AdditivePercent = new TableAdapterField(FieldsName.AdditivePercent, FieldsDescription.AdditivePercent, DbType.Decimal, 16, 6);
    private readonly TableAdapterField m_AdditiveQuantity = new TableAdapterField(FieldsName.AdditiveQuantity, FieldsDescription.AdditiveQuantity, DbType.Decimal, 16, 6);
    private readonly TableAdapterField m_AdditivePriceUnit = new TableAdapterField(FieldsName.AdditivePriceUnit, FieldsDescription.AdditivePriceUnit, DbType.Decimal, 16, 6);
    private readonly TableAdapterField m_AdditiveLineTotal = new TableAdapterField(FieldsName.AdditiveLineTotal, FieldsDescription.AdditiveLineTotal, DbType.Decimal, 16, 6);
    private readonly TableAdapterField m_AdditiveNewQuantityBalance = new TableAdapterField(FieldsName.AdditiveNewQuantityBalance, FieldsDescription.AdditiveNewQuantityBalance, DbType.Decimal, 16, 6);
    private readonly TableAdapterField m_AdditiveNewTotalBalance = new TableAdapterField(FieldsName.AdditiveNewTotalBalance, FieldsDescription.AdditiveNewTotalBalance, DbType.Decimal, 16, 6);
    private readonly TableAdapterField m_UsageId = new TableAdapterField(FieldsName.UsageId, FieldsDescription.UsageId, DbType.Int32);
    private readonly TableAdapterField m_BillingType = new TableAdapterField(FieldsName.BillingType, FieldsDescription.BillingType, DbType.Int32);
    private readonly TableAdapterField m_RecurrenceType = new TableAdapterField(FieldsName.RecurrenceType, FieldsDescription.RecurrenceType, DbType.Int32);
    private readonly TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, DbType.DateTime);
    private readonly TableAdapterField m_InstallmentsTotal = new TableAdapterField(FieldsName.InstallmentsTotal, FieldsDescription.InstallmentsTotal, DbType.Int32);
    private readonly TableAdapterField m_BirthdayDate = new TableAdapterField(FieldsName.BirthdayDate, FieldsDescription.BirthdayDate, DbType.DateTime);
    private readonly TableAdapterField m_TypeId = new TableAdapterField(FieldsName.TypeId, FieldsDescription.TypeId, DbType.Int32);



    /// <summary>
    /// Id do Aditivo Pai
    /// </summary>
    public int ContractAdditiveFatherId
    {
        get => m_ContractAdditiveFatherId.GetInt32();
        set => m_ContractAdditiveFatherId.Value = value;
    }

   

    /// <summary>
    /// Id da Linha do Contrato
    /// </summary>
    public int ContractLineId
    {
        get => m_ContractLineId.GetInt32();
        set => m_ContractLineId.Value = value;

    }
    

    /// <summary>
    /// Id do Contrato
    /// </summary>
    public int ContractId
    {
        get => m_ContractId.GetInt32();
        set => m_ContractId.Value = value;
    }


    /// <summary>
    /// Id do tipo de medição (Aditivo Percentual ou Valor Aditivo)
    /// </summary>
    public int MeasurementById
    {
        // Reads the same field as AdditiveMeasurementById, so the two properties cannot hold
        // different values.
        get => m_MeasurementById.GetInt32();
        set => m_MeasurementById.Value = value;
    }
    /// <summary>
    /// Id do tipo de medição (Aditivo Percentual ou Valor Aditivo)	    
    /// </summary>
    public MeasurementByEnum MeasurementByEnum
    {
        // The cast does not check the number. A stored int with no matching enum member comes back
        // as an unnamed enum value and does not throw.
        get => (MeasurementByEnum)MeasurementById;
        // Writes through MeasurementById, so AdditiveMeasurementById and AdditiveMeasurementByEnum
        // see the new value at once.
        set => MeasurementById = value.To<int>();
    }


    /// <summary>
    /// Id da forma de medição do Aditivo (Aditivo Percentual ou Valor Aditivo)
    /// </summary>
    public int AdditiveMeasurementById
    {
        // Shares m_MeasurementById with MeasurementById. For example, setting MeasurementById to 2
        // makes this getter return 2 and AdditiveMeasurementByEnum return (MeasurementByEnum)2.
        get => m_MeasurementById.GetInt32();
        set => m_MeasurementById.Value = value;
    }
    /// <summary>
    /// Id da forma de medição do Aditivo(Aditivo Percentual ou Valor Aditivo)
    /// </summary>
    public MeasurementByEnum AdditiveMeasurementByEnum
    {
        // An enum view over AdditiveMeasurementById, and through it over m_MeasurementById.
        get => (MeasurementByEnum)AdditiveMeasurementById;
        set => AdditiveMeasurementById = value.To<int>();
    }


    /// <summary>
    /// Numero do Item
    /// </summary>
    public string ItemCode
    {
        // Holds up to the 40-character Size given to m_ItemCode.
        get => m_ItemCode.GetString();
        set => m_ItemCode.Value = value;
    }


    /// <summary>
    /// Descrição do Item
    /// </summary>
    public string ItemName
    {
        get => m_ItemName.GetString();
        set => m_ItemName.Value = value;
    }

    /// <summary>
    /// Unidade de Medida
    /// </summary>
    public string MeasureUnitId 
    { 
        get => m_MeasureUnitId.GetString(); 
        set => m_MeasureUnitId.Value = value; 
    }




    /// <summary>
    /// Quantidade
    /// </summary>
    public decimal Quantity
    {
        // Quantity, PriceUnit and LineTotal are stored independently. Setting one does not
        // recompute the others, so callers must keep LineTotal consistent themselves.
        get => m_Quantity.GetDecimal();
        set => m_Quantity.Value = value;
    }


    /// <summary>
    /// Preço unitário
    /// </summary>
    public decimal PriceUnit
    {
        get => m_PriceUnit.GetDecimal();
        set => m_PriceUnit.Value = value;
    }


    /// <summary>
    /// Total da linha
    /// </summary>
    public decimal LineTotal
    {
        get => m_LineTotal.GetDecimal();
        set => m_LineTotal.Value = value;
    }



    /// <summary>
    /// Saldo Qtd. do Contrato
    /// </summary>
    public decimal QuantityBalance
    {
        // Like LineTotalBalance, this balance is a plain stored value. Nothing in this class
        // derives it from Quantity or LineTotal.
        get => m_QuantityBalance.GetDecimal();
        set => m_QuantityBalance.Value = value;
    }

    /// <summary>
    /// Saldo do Contrato
    /// </summary>
    public decimal LineTotalBalance
    {
        get => m_LineTotalBalance.GetDecimal();
        set => m_LineTotalBalance.Value = value;
    }



    /// <summary>
    /// Percentual do Aditivo
    /// </summary>
    public decimal AdditivePercent
    {
        // The additive fields are likewise set independently. AdditiveLineTotal and the two new
        // balances are not recalculated when AdditivePercent, AdditiveQuantity or
        // AdditivePriceUnit change.
        get => m_AdditivePercent.GetDecimal();
        set => m_AdditivePercent.Value = value;
    }
    /// <summary>
    /// Quantidade do Aditivo
    /// </summary>
    public decimal AdditiveQuantity
    {
        get => m_AdditiveQuantity.GetDecimal();
        set => m_AdditiveQuantity.Value = value;
    }
    /// <summary>
    /// Preço Unitário
    /// </summary>
    public decimal AdditivePriceUnit
    {
        get => m_AdditivePriceUnit.GetDecimal();
        set => m_AdditivePriceUnit.Value = value;
    }
    /// <summary>
    /// Total do Aditivo
    /// </summary>
    public decimal AdditiveLineTotal
    {
        get => m_AdditiveLineTotal.GetDecimal();
        set => m_AdditiveLineTotal.Value = value;
    }
    /// <summary>
    /// Saldo em Quantidade do contrato após o Aditivo
    /// </summary>
    public decimal AdditiveNewQuantityBalance
    {
        // The stored quantity balance after the additive. This class does not enforce any relation
        // to QuantityBalance and AdditiveQuantity.
        get => m_AdditiveNewQuantityBalance.GetDecimal();
        set => m_AdditiveNewQuantityBalance.Value = value;
    }
    /// <summary>
    /// Saldo do contrato após o Aditivo
    /// </summary>
    public decimal AdditiveNewTotalBalance
    {
        get => m_AdditiveNewTotalBalance.GetDecimal();
        set => m_AdditiveNewTotalBalance.Value = value;
    }



    /// <summary>
    /// Utilização padrão
    /// </summary>
    public int UsageId
    {
        get => m_UsageId.GetInt32();
        set => m_UsageId.Value = value;
    }


    /// <summary>
    /// Raw billing code. BillingTypeEnum below reads and writes the same m_BillingType field.
    /// </summary>
    public int BillingType
    {
        get => m_BillingType.GetInt32();
        set => m_BillingType.Value = value;
    }
    public BillingTypeEnum BillingTypeEnum
    {
        // Reads m_BillingType directly rather than through BillingType. Both paths return the same
        // stored number, cast without a range check.
        get => (BillingTypeEnum)m_BillingType.GetInt32();
        // Uses a plain int cast, while MeasurementByEnum and TypeEnum convert through To<int>().
        // Either way the enum's number is what is stored.
        set => m_BillingType.Value = (int)value;
    }


    /// <summary>
    /// Tipo de recorrência
    /// </summary>
    public int RecurrenceType
    {
        get => m_RecurrenceType.GetInt32();
        set => m_RecurrenceType.Value = value;
    }
    /// <summary>
    /// Tipo da recorrência
    /// </summary>
    public RecurrenceTypeEnum RecurrenceTypeEnum
    {
        // Same storage as RecurrenceType, so an int written there appears here as the matching
        // enum value, or as an unnamed one if it has no member.
        get => (RecurrenceTypeEnum)m_RecurrenceType.GetInt32();
        set => m_RecurrenceType.Value = (int)value;
    }



    /// <summary>
    /// Número de parcelas
    /// </summary>
    public int InstallmentsTotal
    {
        // Installment count stored as entered. Zero or negative values are not rejected here.
        get => m_InstallmentsTotal.GetInt32();
        set => m_InstallmentsTotal.Value = value;
    }


    /// <summary>
    /// Data de Aniversário (Renovação)
    /// </summary>
    public DateTime BirthdayDate
    {
        // DateTime column for the renewal anniversary, with the caption Aniversário(Renovação).
        get => m_BirthdayDate.GetDateTime();
        set => m_BirthdayDate.Value = value;
    }

    /// <summary>
    /// Tipo do Aditivo
    /// </summary>
    public int TypeId
    {
        get => m_TypeId.GetInt32();
        set => m_TypeId.Value = value;
    }

    public ContractAdditiveTypeEnum TypeEnum
    {
        // Casts TypeId to the additive type enum. Setting TypeEnum writes back through TypeId, so
        // both stay in step.
        get => (ContractAdditiveTypeEnum)TypeId;
        set => TypeId = value.To<int>();
    }

    /// <summary>
    /// Origem Criação da Linha Contrato
    /// </summary>
    public int SourceId
    {
        // Backs SourceEnum. Writing either one replaces the single value in m_SourceId.
        get => m_SourceId.GetInt32();
        set => m_SourceId.Value = value;
    }

    public LineSourceNum SourceEnum
    {
        // Reads m_SourceId directly and casts it to LineSourceNum without checking that the number
        // is a defined member.
        get => (LineSourceNum)m_SourceId.GetInt32();
        set => m_SourceId.Value = (int)value;
    }

    
}
