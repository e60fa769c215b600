/*
 * Holds one sale report row linked to a measurement line. Each property reads its
 * TableAdapterField through a typed getter and writes by assigning Value, with column keys from
 * FieldsName and localized labels from FieldsDescription. Unlike the guaranteed-line model, this
 * class has no enum view or helper methods, and Create is empty.
 */
namespace ContractOne.DI.Contracts.Measurements.ViewModels;

using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Obberel.DI;
using Common.Localizations;

public class MsrLineSaleReportViewModel : TableAdapter {

    public override void Create()
    {
    }

    #region Definição da Visão

    /// <summary>
    /// Column keys, each equal to the name of the property that exposes it. They are passed to the
    /// field initializers below in declaration order.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string MeasurementLineId = "MeasurementLineId";
        public static readonly string SaleReportId = "SaleReportId";
        public static readonly string DocTotal = "DocTotal";
        public static readonly string SaleDate = "SaleDate";
        public static readonly string TransactionsNumber = "TransactionsNumber";
    }

    private readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32);
    public int Id {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }

    private readonly TableAdapterField m_MeasurementLineId = new(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
    public int MeasurementLineId
    {
        get => m_MeasurementLineId.GetInt32();
        set => m_MeasurementLineId.Value = value;
    }

    private readonly TableAdapterField m_SaleReportId = new(FieldsName.SaleReportId, FieldsDescription.SaleReportId, DbType.Int32);
    public int SaleReportId
    {
        get => m_SaleReportId.GetInt32();
        set => m_SaleReportId.Value = value;
    }

    /// <summary>
    /// DocTotal is the only decimal column here. Like the guaranteed-line decimals, it passes 18
    /// and 6 after DbType.Decimal.
    /// </summary>
    private readonly TableAdapterField m_DocTotal = new(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal,
        18, 6);
    public decimal DocTotal
    {
        get => m_DocTotal.GetDecimal();
        set => m_DocTotal.Value = value;
    }
    
    /// <summary>
    /// SaleDate is the only DbType.DateTime column in these view models, and it is read back
    /// through GetDateTime instead of an integer or decimal getter.
    /// </summary>
    private readonly TableAdapterField m_SaleDate = new(FieldsName.SaleDate, FieldsDescription.SaleDate, DbType.DateTime);
    public DateTime SaleDate
    {
        get => m_SaleDate.GetDateTime();
        set => m_SaleDate.Value = value;
    }

    private readonly TableAdapterField m_TransactionsNumber = new(FieldsName.TransactionsNumber, FieldsDescription.TransactionsNumber, DbType.Int32);
    public int TransactionsNumber
    {
        get => m_TransactionsNumber.GetInt32();
        set => m_TransactionsNumber.Value = value;
    }
    
    /// <summary>
    /// Labels come from LanguageExtension.i18n once, at static initialization, and every instance
    /// shares them.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string Id = LanguageExtension.i18n("Id");
        public static readonly string MeasurementLineId = LanguageExtension.i18n("Linha da Medição");
        public static readonly string SaleReportId = LanguageExtension.i18n("Informativo de Venda");
        public static readonly string DocTotal = LanguageExtension.i18n("Total");
        public static readonly string SaleDate = LanguageExtension.i18n("Data da Venda");
        public static readonly string TransactionsNumber = LanguageExtension.i18n("Nº de Transações");

    }
    #endregion
}
