/*
 * Table-adapter row shape for one value range used in a billing calculation. It carries lower and
 * upper value bounds, a revenue type, an effective-date window, a base value, a percentage and a
 * total. Each property goes through its own TableAdapterField. Total has a private setter, so
 * outside code can change it only by calling SetTotal. SetTotal must run after BaseValue and
 * Percent are set. It is not rerun when either value changes later.
 */
using Obberel.DI;
using System;
using System.Data;


namespace ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;

public class BillingCalculationSaleReportRange : TableAdapter
{
    public override void Create()
    {
    }

    /// <summary>
    /// Column keys; FieldsDescription pairs each one with a display label under the same member
    /// name.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string InitialValue = "InitialValue";
        public static readonly string EndValue = "EndValue";
        public static readonly string RevenueTypeId = "RevenueTypeId";
        public static readonly string EffectiveDateInitial = "EffectiveDateInitial";
        public static readonly string EffectiveDateFinal = "EffectiveDateFinal";
        public static readonly string BaseValue = "BaseValue";
        public static readonly string Percent = "Percent";
        public static readonly string Total = "Total";
    }

    public struct FieldsDescription
    {
        public static readonly string InitialValue = "A Partir do Valor";
        public static readonly string EndValue = "Até o Valor";
        public static readonly string RevenueTypeId = "Tipo de Receita";
        public static readonly string EffectiveDateInitial = "Vigência Inicial";
        public static readonly string EffectiveDateFinal = "Vigência Final";
        public static readonly string BaseValue = "Valor Base";
        public static readonly string Percent = "Valor %";
        public static readonly string Total = "Total";
    }

    /// <summary>
    /// InitialValue and EndValue are the bounds of the range; both use the 18, 6 decimal size.
    /// </summary>
    private readonly TableAdapterField m_InitialValue = new(FieldsName.InitialValue, FieldsDescription.InitialValue, DbType.Decimal, 18, 6);

    public decimal InitialValue
    {
        get => m_InitialValue.GetDecimal();
        set => m_InitialValue.Value = value;
    }

    private readonly TableAdapterField m_EndValue = new(FieldsName.EndValue, FieldsDescription.EndValue, DbType.Decimal, 18, 6);

    public decimal EndValue
    {
        get => m_EndValue.GetDecimal();
        set => m_EndValue.Value = value;
    }

    private readonly TableAdapterField m_RevenueTypeId = new(FieldsName.RevenueTypeId, FieldsDescription.RevenueTypeId, DbType.Int32);

    public int RevenueTypeId
    {
        get => m_RevenueTypeId.GetInt32();
        set => m_RevenueTypeId.Value = value;
    }

    /// <summary>
    /// The two effective dates are separate DateTime columns; nothing in this class checks their
    /// order.
    /// </summary>
    private readonly TableAdapterField m_EffectiveDateInitial = new(FieldsName.EffectiveDateInitial, FieldsDescription.EffectiveDateInitial, DbType.DateTime);

    public DateTime EffectiveDateInitial
    {
        get => m_EffectiveDateInitial.GetDateTime();
        set => m_EffectiveDateInitial.Value = value;
    }

    private readonly TableAdapterField m_EffectiveDateFinal = new(FieldsName.EffectiveDateFinal, FieldsDescription.EffectiveDateFinal, DbType.DateTime);

    public DateTime EffectiveDateFinal
    {
        get => m_EffectiveDateFinal.GetDateTime();
        set => m_EffectiveDateFinal.Value = value;
    }

    private readonly TableAdapterField m_BaseValue = new(FieldsName.BaseValue, FieldsDescription.BaseValue, DbType.Decimal, 18, 6);

    public decimal BaseValue
    {
        get => m_BaseValue.GetDecimal();
        set => m_BaseValue.Value = value;
    }

    /// <summary>
    /// Unlike the other decimals, Percent is declared with 18, 2. It holds the rate as a number of
    /// percent, so 12.5 means 12.5 percent.
    /// </summary>
    private readonly TableAdapterField m_Percent = new(FieldsName.Percent, FieldsDescription.Percent, DbType.Decimal, 18, 2);

    public decimal Percent
    {
        get => m_Percent.GetDecimal();
        set => m_Percent.Value = value;
    }

    private readonly TableAdapterField m_Total = new(FieldsName.Total, FieldsDescription.Total, DbType.Decimal, 18, 6);

    /// <summary>
    /// Readable by anyone but written only by SetTotal.
    /// </summary>
    public decimal Total
    {
        get => m_Total.GetDecimal();
        private set => m_Total.Value = value;
    }

    /// <summary>
    /// Worked example: a BaseValue of 2000 and a Percent of 12.5 give 2000 × 0.125 = 250. A Percent
    /// of 0 gives 0. The arithmetic is decimal, so no binary rounding is introduced here.
    /// </summary>
    public void SetTotal() => Total = BaseValue * (Percent / 100);
}
