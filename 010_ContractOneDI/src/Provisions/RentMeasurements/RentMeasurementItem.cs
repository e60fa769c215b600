/*
 * Defines a persisted line item of a rent measurement beneficiary record. It holds the contract
 * line, measurement line, item code and name, unit price and tax sum.
 * RentMeasurementBeneficiaryHist exposes a List<RentMeasurementItem> through Items, and this item
 * carries a RentMeasurementBeneficiaryId field of the same name. The constructor hooks Validate to
 * both add and update, so every insert or update needs the three ids, an item code and a nonzero
 * unit price. ItemName and TaxSum are never checked.
 */
using System;
using System.Data;
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Provisions.RentMeasurements;
public class RentMeasurementItem : TableAdapter
{
    /// <summary>
    /// Id is the only field built with the two extra boolean arguments. The numbers 11 and 0
    /// precede them, as on the other adapters' Id fields.
    /// </summary>
    private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);

    private readonly TableAdapterField m_RentMeasurementBeneficiaryId = new TableAdapterField(FieldsName.RentMeasurementBeneficiaryId, FieldsDescription.RentMeasurementBeneficiaryId, DbType.Int32);

    private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);

    private readonly TableAdapterField m_MeasurementLineId = new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);

    private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);

    private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);

    private readonly TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal, 18, 6);

    private readonly TableAdapterField m_TaxSum = new TableAdapterField(FieldsName.TaxSum, FieldsDescription.TaxSum, DbType.Decimal, 18, 6);

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("RentMeasurementItem");
    }

    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string RentMeasurementBeneficiaryId = "RentMeasurementBeneficiaryId";
        public static readonly string ContractLineId = "ContractLineId";
        public static readonly string MeasurementLineId = "MeasurementLineId";
        public static readonly string ItemCode = "ItemCode";
        public static readonly string ItemName = "ItemName";
        public static readonly string PriceUnit = "PriceUnit";
        public static readonly string TaxSum = "TaxSum";
    }

    public struct FieldsDescription
    {
        public static readonly string Id = "Código";
        public static readonly string RentMeasurementBeneficiaryId = "Cód. Beneficiário Med.";
        public static readonly string ContractLineId = "Linha Contrato";
        public static readonly string MeasurementLineId = "Linha Medição";
        public static readonly string ItemCode = "Código Item";
        public static readonly string ItemName = "Nome Item";
        public static readonly string PriceUnit = "Preço Unitário";
        public static readonly string TaxSum = "Total do Imposto";
    }

    /// <summary>
    /// Both handlers call the same Validate, so the rules apply equally to new rows and edited
    /// ones. Nothing is stamped here: the table has no date or user column.
    /// </summary>
    public RentMeasurementItem() : base(Definition.TableName, false)
    {
        base.OnBeforeAdd += RentMeasurementItem_OnBeforeAdd;
        base.OnBeforeUpdate += RentMeasurementItem_OnBeforeUpdate;
    }

    /// <summary>
    /// Calling this() first means the copy is validated on save just like a fresh item.
    /// </summary>
    public RentMeasurementItem(RentMeasurementItem rentMeasurementBeneficiaryItem) : this()
    {
        base.CopyBy(rentMeasurementBeneficiaryItem);
    }

    private void RentMeasurementItem_OnBeforeAdd(object sender, TableAdapterEventArgs e)
    {
        Validate();
    }

    private void RentMeasurementItem_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
    {
        Validate();
    }

    public int Id
    {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }

    /// <summary>
    /// This field must be nonzero before saving. Because the item holds only the number, whatever
    /// builds items must fill it, even when they sit in a history record's Items list.
    /// </summary>
    public int RentMeasurementBeneficiaryId
    {
        get => m_RentMeasurementBeneficiaryId.GetInt32();
        set => m_RentMeasurementBeneficiaryId.Value = value;
    }

    public int ContractLineId
    {
        get => m_ContractLineId.GetInt32();
        set => m_ContractLineId.Value = value;
    }

    public int MeasurementLineId
    {
        get => m_MeasurementLineId.GetInt32();
        set => m_MeasurementLineId.Value = value;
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

    public decimal PriceUnit
    {
        get => m_PriceUnit.GetDecimal();
        set => m_PriceUnit.Value = value;
    }

    /// <summary>
    /// TaxSum is stored but not validated, so a zero tax sum is accepted.
    /// </summary>
    public decimal TaxSum
    {
        get => m_TaxSum.GetDecimal();
        set => m_TaxSum.Value = value;
    }

    /// <summary>
    /// The checks run in order and the first failing one throws, so a record missing both
    /// ContractLineId and ItemCode reports only the contract line message.
    /// </summary>
    public void Validate()
    {
        // The int converts implicitly to decimal before comparison, so each id check fails only on
        // 0. A negative id passes.
        if (Decimal.Zero.Equals(RentMeasurementBeneficiaryId))
            throw new Exception("Código da medição da distribuição não informado");

        if (Decimal.Zero.Equals(ContractLineId))
            throw new Exception("Linha do contrato não informada");

        if (Decimal.Zero.Equals(MeasurementLineId))
            throw new Exception("Linha da medição não informada");

        // ItemCode fails on null or "" but not on whitespace. ItemName has no matching check and
        // may be empty.
        if (string.IsNullOrEmpty(ItemCode))
            throw new Exception("Código do item não informado");

        // Only an exact zero unit price is rejected. A negative price, for example -10.5, passes
        // Validate.
        if (Decimal.Zero.Equals(PriceUnit))
            throw new Exception("Preço unitário do item não informado");
    }
}
