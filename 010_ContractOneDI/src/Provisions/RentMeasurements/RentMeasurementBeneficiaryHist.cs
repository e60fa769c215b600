/*
 * Defines a persisted history row for a rent measurement split to one beneficiary, with its
 * product, partner, rent percentage, rent total, status, linked order, invoice and tax range, and
 * tax sum. Each column is a TableAdapterField, and the typed properties read and write those
 * fields. The default constructor hooks an add-time handler. Before each insert, that handler runs
 * Validate and then stamps the server date and the connected user name. IsCentralized and Items
 * are plain properties outside the column set: IsCentralized changes what Validate requires, and
 * Items holds RentMeasurementItem objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Provisions.RentMeasurements;
public class RentMeasurementBeneficiaryHist : TableAdapter
{
    /// <summary>
    /// Id is the only field built with the two extra boolean arguments, after a size of 11 and 0
    /// decimals. Every other Int32 field passes only its name, description and type.
    /// </summary>
    private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);

    private readonly TableAdapterField m_RentMeasurementBeneficiaryId = new TableAdapterField(FieldsName.RentMeasurementBeneficiaryId, FieldsDescription.RentMeasurementBeneficiaryId, DbType.Int32);

    private readonly TableAdapterField m_RentMeasurementProductId = new TableAdapterField(FieldsName.RentMeasurementProductId, FieldsDescription.RentMeasurementProductId, DbType.Int32);

    private readonly TableAdapterField m_BeneficiaryId = new TableAdapterField(FieldsName.BeneficiaryId, FieldsDescription.BeneficiaryId, DbType.Int32);

    private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);

    /// <summary>
    /// The string fields (UserCode, CardCode, CardName) use the overload that takes a number after
    /// the description and no DbType.
    /// </summary>
    private readonly TableAdapterField m_UserCode = new TableAdapterField(FieldsName.UserCode, FieldsDescription.UserCode, 50);

    private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 20);

    private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);

    /// <summary>
    /// All three decimal columns here (PercentageRent, RentTotal, TaxSum) pass the same 18 and 6
    /// arguments.
    /// </summary>
    private readonly TableAdapterField m_PercentageRent = new TableAdapterField(FieldsName.PercentageRent, FieldsDescription.PercentageRent, DbType.Decimal, 18, 6);

    private readonly TableAdapterField m_RentTotal = new TableAdapterField(FieldsName.RentTotal, FieldsDescription.RentTotal, DbType.Decimal, 18, 6);

    private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);

    private readonly TableAdapterField m_RentMeasurementOrderId = new TableAdapterField(FieldsName.RentMeasurementOrderId, FieldsDescription.RentMeasurementOrderId, DbType.Int32);

    private readonly TableAdapterField m_RentMeasurementInvoiceId = new TableAdapterField(FieldsName.RentMeasurementInvoiceId, FieldsDescription.RentMeasurementInvoiceId, DbType.Int32);

    private readonly TableAdapterField m_TaxValueRangeId = new TableAdapterField(FieldsName.TaxValueRangeId, FieldsDescription.TaxValueRangeId, DbType.Int32);

    private readonly TableAdapterField m_TaxSum = new TableAdapterField(FieldsName.TaxSum, FieldsDescription.TaxSum, DbType.Decimal, 18, 6);

    public struct Definition
    {
        /// <summary>
        /// The table name is built by Prefix.DefaultTableName from the class's base name, so the
        /// field and table names here must match the database schema.
        /// </summary>
        public static readonly string TableName = Prefix.DefaultTableName("RentMeasurementBeneficiaryHist");
    }

    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string RentMeasurementBeneficiaryId = "RentMeasurementBeneficiaryId";
        public static readonly string RentMeasurementProductId = "RentMeasurementProductId";
        public static readonly string BeneficiaryId = "BeneficiaryId";
        public static readonly string DateAdd = "DateAdd";
        public static readonly string UserCode = "UserCode";
        public static readonly string CardCode = "CardCode";
        public static readonly string CardName = "CardName";
        public static readonly string PercentageRent = "PercentageRent";
        public static readonly string RentTotal = "RentTotal";
        public static readonly string Status = "Status";
        public static readonly string RentMeasurementOrderId = "RentMeasurementOrderId"; // código do pedido
        public static readonly string RentMeasurementInvoiceId = "RentMeasurementInvoiceId"; // Id da nota fiscal
        public static readonly string TaxValueRangeId = "TaxValueRangeId"; // Id da intervalo do imposto
        public static readonly string TaxSum = "TaxSum"; // valor total dos impostos
    }

    public struct FieldsDescription
    {
        public static readonly string Id = "Código";
        public static readonly string RentMeasurementBeneficiaryId = "Cód. Beneficiário Med.";
        public static readonly string RentMeasurementProductId = "Cód. Med. Produto";
        public static readonly string BeneficiaryId = "Cód. Benef.";
        public static readonly string DateAdd = "Data de Cadastro";
        public static readonly string UserCode = "Cód. Usuário";
        public static readonly string CardCode = "Código do Parceiro";
        public static readonly string CardName = "Nome do Parceiro";
        public static readonly string PercentageRent = "% Aluguel";
        public static readonly string RentTotal = "Total Aluguel";
        public static readonly string Status = "Status";
        public static readonly string RentMeasurementOrderId = "Cód. Med. Pedido";
        public static readonly string RentMeasurementInvoiceId = "Cód. Med. Nota";
        public static readonly string TaxValueRangeId = "Cód. Inter. Imposto";
        public static readonly string TaxSum = "Total do Imposto";
    }

    /// <summary>
    /// The false passed to the base constructor is shared by every adapter in this folder. Hooking
    /// OnBeforeAdd here means every instance, including copies, runs the add-time checks and
    /// stamping.
    /// </summary>
    public RentMeasurementBeneficiaryHist()  : base(Definition.TableName, false)
    {
        base.OnBeforeAdd += RentMeasurementBeneficiary_OnBeforeAdd;
    }

    /// <summary>
    /// this() runs first so the event handler is registered before CopyBy fills the fields from the
    /// source record.
    /// </summary>
    public RentMeasurementBeneficiaryHist(RentMeasurementBeneficiaryHist rentMeasurementBeneficiaryHist) : this()
    {
        base.CopyBy(rentMeasurementBeneficiaryHist);
    }

    /// <summary>
    /// Validate runs before the stamping, so a failed check throws and leaves DateAdd and UserCode
    /// as they were. Only OnBeforeAdd is hooked in this class; no update handler is registered.
    /// </summary>
    private void RentMeasurementBeneficiary_OnBeforeAdd(object sender, TableAdapterEventArgs e)
    {
        Validate();
        // DateAdd comes from the database server's clock, not the client's. It is overwritten on
        // every add, so any value set by the caller is replaced.
        DateAdd = DataBaseAdapter.GetServerDate();
        // UserCode is taken from the shared connection's user name at insert time, so it records
        // whoever is connected when the row is added.
        UserCode = Connection.Instance.ConnectionParameter.UserName;
    }
    /// <summary>
    /// IsCentralized is only read in Validate. When it is true, the beneficiary-id check is
    /// skipped.
    /// </summary>
    public bool IsCentralized { get; set; }
    /// <summary>
    /// Items has no initializer, so it is null until a caller assigns a list.
    /// </summary>
    public List<RentMeasurementItem> Items { get; set; }
    public int Id
    {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }

    public int RentMeasurementBeneficiaryId
    {
        get => m_RentMeasurementBeneficiaryId.GetInt32();
        set => m_RentMeasurementBeneficiaryId.Value = value;
    }

    public int RentMeasurementProductId
    {
        get => m_RentMeasurementProductId.GetInt32();
        set => m_RentMeasurementProductId.Value = value;
    }

    public int BeneficiaryId
    {
        get => m_BeneficiaryId.GetInt32();
        set => m_BeneficiaryId.Value = value;
    }

    public DateTime DateAdd
    {
        get => m_DateAdd.GetDateTime();
        set => m_DateAdd.Value = value;
    }

    public string UserCode
    {
        get => m_UserCode.GetString();
        set => m_UserCode.Value = value;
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

    public decimal PercentageRent
    {
        get => m_PercentageRent.GetDecimal();
        set => m_PercentageRent.Value = value;
    }

    public decimal RentTotal
    {
        get => m_RentTotal.GetDecimal();
        set => m_RentTotal.Value = value;
    }

    public int Status
    {
        get => m_Status.GetInt32();
        set => m_Status.Value = value;
    }

    /// <summary>
    /// The cast does not check the value, so a stored Status that matches no enum member still
    /// converts and yields an unnamed enum value.
    /// </summary>
    public RentMeasurementBeneficiaryStatusEnum StatusEnum
    {
        get => (RentMeasurementBeneficiaryStatusEnum)Status;
        set => Status = (int)value;
    }

    public int RentMeasurementOrderId
    {
        get => m_RentMeasurementOrderId.GetInt32();
        set => m_RentMeasurementOrderId.Value = value;
    }

    public int RentMeasurementInvoiceId
    {
        get => m_RentMeasurementInvoiceId.GetInt32();
        set => m_RentMeasurementInvoiceId.Value = value;
    }

    public int TaxValueRangeId
    {
        get => m_TaxValueRangeId.GetInt32();
        set => m_TaxValueRangeId.Value = value;
    }

    public decimal TaxSum
    {
        get => m_TaxSum.GetDecimal();
        set => m_TaxSum.Value = value;
    }

    /// <summary>
    /// The checks run in order and throw on the first failure, so only one message is reported even
    /// when several fields are missing.
    /// </summary>
    public void Validate()
    {
        // The int property converts implicitly to decimal, so Decimal.Zero.Equals compares
        // numerically: 0 throws, and any other value, even a negative one, passes.
        if (Decimal.Zero.Equals(RentMeasurementProductId))
            throw new Exception("Código da distribuição do produto não informado");

        // This check applies only when IsCentralized is false and the record state is Adding. For
        // example, BeneficiaryId 0 with IsCentralized false during an add throws. The same record
        // with IsCentralized true, or in any other state, passes.
        if (!IsCentralized && (Decimal.Zero.Equals(BeneficiaryId) && StateRecord == eState.Adding))
            throw new Exception("Código do beneficiário não informado");

        // IsNullOrEmpty rejects null and "", but a CardCode made only of spaces passes.
        if (string.IsNullOrEmpty(CardCode))
            throw new Exception("Código do beneficiário/parceiro não informado");

        // Only an exact zero is rejected, so 0.000001 or a negative percentage passes, as does a
        // negative RentTotal below.
        if (Decimal.Zero.Equals(PercentageRent))
            throw new Exception("% aluguel não informado");

        if (Decimal.Zero.Equals(RentTotal))
            throw new Exception("Total do aluguel não informado");
    }
}
