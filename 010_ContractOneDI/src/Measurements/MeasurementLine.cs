/*
 * Represents one line of a measurement as a TableAdapter record. Each persisted column is a
 * TableAdapterField exposed through a typed property, and the line also owns child collections
 * (taxes, expenses, expression fields, sale reports and ranges, guaranteed links, expense
 * apportionments) and dynamic user fields. Lines are filled from a contract line, an import line,
 * an undertaking product, a list item or an installment. After that, change handlers keep
 * MeasurementTotal, MeasurementQuantityTotal, GuaranteeTotal and TaxTotal in step with
 * MeasurementValue, the measurement type and the tax lines, except while the record is in database
 * state. Save hooks validate and copy user fields before the write, then stamp the line Id onto
 * the children and save them afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Transactions;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.MeasurementLineExpApps;
using ContractOne.DI.Contracts.Measurements.MeasurementLineItems;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Factory;
using ContractOne.DI.Importations;
using ContractOne.DI.Provisions.ContractProvisions;
using ContractOne.DI.Settings;
using ContractOne.DI.Sbo.CenterCostsCodes;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.Framework;

namespace ContractOne.DI.Measurements
{
    /// <summary>
    /// Table adapter for a single measurement line; the event handlers wired in the constructor
    /// drive recalculation, validation and child persistence around every select, add, update and
    /// remove.
    /// </summary>
    public class MeasurementLine : TableAdapter
    {
        /// <summary>
        /// When true, the after-save handler returns at once, so an update writes only this row and
        /// leaves taxes, expenses, expression fields and the other child collections untouched.
        /// </summary>
        public bool UpdateOnlyUserFields = false;

        #region Structs

        /// <summary>
        /// Holds the table name, derived from the class name through Prefix.DefaultTableName, which
        /// the constructor hands to the TableAdapter base.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(MeasurementLine));
        }

        /// <summary>
        /// Column names used to build the fields below and to match property-change notifications;
        /// each one equals the name of the property that wraps it.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string MeasurementId = nameof(MeasurementId);
            public static readonly string ContractLineId = nameof(ContractLineId);
            public static readonly string SourceId = nameof(SourceId);
            public static readonly string ItemCode = nameof(ItemCode);
            public static readonly string ItemName = nameof(ItemName);
            public static readonly string Quantity = nameof(Quantity);
            public static readonly string UnitMeasureId = nameof(UnitMeasureId);
            public static readonly string PriceUnit = nameof(PriceUnit);
            public static readonly string QuantityBalance = nameof(QuantityBalance);
            public static readonly string LineTotalBalance = nameof(LineTotalBalance);
            public static readonly string Guarantee = nameof(Guarantee);
            public static readonly string GuaranteeTotal = nameof(GuaranteeTotal);

            public static readonly string Discount = nameof(Discount);
            public static readonly string LineTotal = nameof(LineTotal);
            /// <summary>
            /// MeasurementById stores the MeasurementByEnum value as an integer (by value, by
            /// percent or by quantity), and most of the total calculations switch on it.
            /// </summary>
            public static readonly string MeasurementById = nameof(MeasurementById);

            public static readonly string MeasurementValue = nameof(MeasurementValue);
            public static readonly string MeasurementTotal =
                nameof(MeasurementTotal);
            public static readonly string Notes = nameof(Notes);
            public static readonly string TaxTotal = nameof(TaxTotal);
            public static readonly string TaxRate = nameof(TaxRate);
            public static readonly string TaxCalcBase = nameof(TaxCalcBase);
            public static readonly string TaxBase = nameof(TaxBase);
            public static readonly string UsageId = nameof(UsageId);

            public static readonly string OcrCode = nameof(OcrCode);
            public static readonly string OcrCode2 = nameof(OcrCode2);
            public static readonly string OcrCode3 = nameof(OcrCode3);
            public static readonly string OcrCode4 = nameof(OcrCode4);
            public static readonly string OcrCode5 = nameof(OcrCode5);

            /// <summary>
            /// These five names have no TableAdapterField in this class; the matching OcrCodeName
            /// properties are plain in-memory values.
            /// </summary>
            public static readonly string OcrCodeName = nameof(OcrCodeName);
            public static readonly string OcrCode2Name = nameof(OcrCode2Name);
            public static readonly string OcrCode3Name = nameof(OcrCode3Name);
            public static readonly string OcrCode4Name = nameof(OcrCode4Name);
            public static readonly string OcrCode5Name = nameof(OcrCode5Name);

            public static readonly string WhsCode = nameof(WhsCode);

            public static readonly string BillingType = nameof(BillingType);
            public static readonly string InstallmentId = nameof(InstallmentId);
            public static readonly string DueDate = nameof(DueDate);

            public static readonly string ValueBeforeCorrection = nameof(ValueBeforeCorrection);
            public static readonly string Corrected = nameof(Corrected);
            public static readonly string LineProcessType = nameof(LineProcessType);
            public static readonly string LineNumSbo = nameof(LineNumSbo);

            public static readonly string IsListItemOrigin = nameof(IsListItemOrigin);
            public static readonly string MeasurementLineItemSource = nameof(MeasurementLineItemSource);

            public static readonly string ContractLineItemId = nameof(ContractLineItemId);
            public static readonly string ContractLineItemPrice = nameof(ContractLineItemPrice);
            public static readonly string ContractLineItemDesc = nameof(ContractLineItemDesc);
            public static readonly string UseDiscountLine = nameof(UseDiscountLine);

            public static readonly string ProductExpression = nameof(ProductExpression);
            public static readonly string ProductExpressionFinal = nameof(ProductExpressionFinal);
            public static readonly string GuaranteedStatusId = nameof(GuaranteedStatusId);

            public static readonly string CalculationTypeId = nameof(CalculationTypeId);

            public static readonly string SaleRepRangeType = nameof(SaleRepRangeType);
            public static readonly string SaleReportValueSource = nameof(SaleReportValueSource);
            public static readonly string SaleReportValueBase = nameof(SaleReportValueBase);
            public static readonly string SaleRepValueAfterCalc = nameof(SaleRepValueAfterCalc);
            public static readonly string PrjCode = nameof(PrjCode);
            public static readonly string ProductUnitId = nameof(ProductUnitId);
            public static readonly string ProductPriceSource = nameof(ProductPriceSource);
            public static readonly string GuaranteedMinimumType = nameof(GuaranteedMinimumType);
            public static readonly string GuaranteedMinimumStatus = nameof(GuaranteedMinimumStatus);

            public static readonly string InstallmentDocTotal = nameof(InstallmentDocTotal);
            public static readonly string MeasurementLineSource = nameof(MeasurementLineSource);

            public static readonly string GuaranteedOwnerValue = nameof(GuaranteedOwnerValue);
            public static readonly string TotalAfterGuaranteedOwnerValue = nameof(TotalAfterGuaranteedOwnerValue);
            public static readonly string TotalBeforeGuaranteedOwnerValue = nameof(TotalBeforeGuaranteedOwnerValue);

            public static readonly string GrossUpPercent = nameof(GrossUpPercent);
            public static readonly string GrossUpValue = nameof(GrossUpValue);
            public static readonly string UseGrossUp = nameof(UseGrossUp);
            public static readonly string MsrValueBeforeGrossUp = nameof(MsrValueBeforeGrossUp);
            public static readonly string ReferenceDateInitial = nameof(ReferenceDateInitial);
            public static readonly string ReferenceDateFinal = nameof(ReferenceDateFinal);

            public static readonly string DiscProratedMsr = nameof(DiscProratedMsr);
            public static readonly string TotalAfterDiscProratedMsr = nameof(TotalAfterDiscProratedMsr);
            public static readonly string MeasurementQuantityTotal = nameof(MeasurementQuantityTotal);

            public static readonly string PreliminaryMeasurementValue = nameof(PreliminaryMeasurementValue);
            public static readonly string PreliminaryMeasurementTotal = nameof(PreliminaryMeasurementTotal);
            public static readonly string PreliminaryQuantity = nameof(PreliminaryQuantity);
        }

        /// <summary>
        /// Captions for the columns, passed through i18n so the displayed text follows the active
        /// localization; the same captions are handed to each TableAdapterField and to user-field
        /// columns.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string MeasurementId = "Medição".i18n();
            public static readonly string ContractLineId = "Linha do Contrato".i18n();
            public static readonly string SourceId = "Origem".i18n();
            public static readonly string ItemCode = "Nº do Item".i18n();
            public static readonly string ItemName = "Descrição".i18n();
            public static readonly string Quantity = "Quantidade".i18n();
            public static readonly string UnitMeasureId = "Unid.".i18n();
            public static readonly string PriceUnit = "Preço Unitário".i18n();
            public static readonly string Discount = "Desconto".i18n();
            public static readonly string LineTotal = "Total da Linha".i18n();
            public static readonly string QuantityBalance = "Saldo (Qtd)".i18n();
            public static readonly string LineTotalBalance = "Saldo ($)".i18n();
            public static readonly string MeasurementById = "Tipo de Medição".i18n();
            public static readonly string MeasurementValue = "Valor da Medição".i18n();
            public static readonly string MeasurementTotal =
                "Total Medido ($)".i18n();
            public static readonly string Guarantee = "Caução".i18n();
            public static readonly string GuaranteeTotal = "Valor do Caução".i18n();
            public static readonly string Notes = "Notas".i18n();
            public static readonly string TaxTotal = "Imposto".i18n();
            public static readonly string TaxRate = "% Tributável".i18n();
            public static readonly string TaxCalcBase = "Base de Cálculo".i18n();
            public static readonly string TaxBase = "Total Tributável".i18n();
            public static readonly string UsageId = "Utilização Padrão".i18n();

            public static readonly string OcrCode = "Centro de Lucro 1".i18n();
            public static readonly string OcrCode2 = "Centro de Lucro 2".i18n();
            public static readonly string OcrCode3 = "Centro de Lucro 3".i18n();
            public static readonly string OcrCode4 = "Centro de Lucro 4".i18n();
            public static readonly string OcrCode5 = "Centro de Lucro 5".i18n();

            public static readonly string BillingType = "Faturamento".i18n();
            public static readonly string InstallmentId = "Nº Parcela".i18n();
            public static readonly string DueDate = "Vencimento".i18n();

            public static readonly string WhsCode = "Depósito".i18n();
            public static readonly string ValueBeforeCorrection = "Valor antes correção".i18n();
            public static readonly string Corrected = "Corrigido".i18n();
            public static readonly string PriceGuarantee = "Garantia de Preço".i18n();
            public static readonly string LineProcessType = "Processo".i18n();
            /// <summary>
            /// This caption is the bare field name rather than a localized string.
            /// </summary>
            public static readonly string LineNumSbo = nameof(LineNumSbo);

            public static readonly string IsListItemOrigin = "Origem Item de Lista".i18n();
            public static readonly string MeasurementLineItemSource = "Origem Item de Lista da Med.".i18n();
            public static readonly string ContractLineItemId = "Item da Lista".i18n();
            public static readonly string ContractLineItemPrice = "Preço Unitário (Alt.)".i18n();
            public static readonly string ContractLineItemDesc = "Descrição (Alt.)".i18n();
            public static readonly string UseDiscountLine = "Uti. Desc. na Linha".i18n();
            public static readonly string ProductExpression = "Expressão".i18n();
            public static readonly string ProductExpressionFinal = "Expressão Final".i18n();
            public static readonly string GuaranteedStatusId = "Status Garantido".i18n();
            public static readonly string CalculationTypeId = "Tipo de Cálculo".i18n();
            public static readonly string SaleRepRangeType = "Tipo de intervalo de valor".i18n();
            public static readonly string SaleReportValueSource = "Origem do valor do inf. de venda".i18n();
            public static readonly string SaleReportValueBase = "Valor base do inf. de venda".i18n();
            public static readonly string SaleRepValueAfterCalc = "Valor do inf. venda após cálculo".i18n();
            public static readonly string PrjCode = "Projeto".i18n();
            public static readonly string ProductUnitId = "Produto".i18n();
            public static readonly string ProductPriceSource = "Origem Preço Produto".i18n();
            public static readonly string GuaranteedMinimumType = "Garantido Mínimo".i18n();
            public static readonly string GuaranteedMinimumStatus = "Status Garantido Mínimo".i18n();

            public static readonly string InstallmentDocTotal =nameof(InstallmentDocTotal);
            public static readonly string MeasurementLineSource = "Origem Linha Medição".i18n();

            public static readonly string GuaranteedOwnerValue = "Valor Garantido do Prop.".i18n();
            public static readonly string TotalAfterGuaranteedOwnerValue = "Total Após Garantido do Prop.".i18n();
            public static readonly string TotalBeforeGuaranteedOwnerValue = "Total Antes Garantido do Prop.".i18n();

            public static readonly string GrossUpPercent = "% Gross Up".i18n();
            public static readonly string GrossUpValue = "Valor Gross Up".i18n();
            public static readonly string UseGrossUp = "Utiliza Gross Up".i18n();
            public static readonly string MsrValueBeforeGrossUp = "Valor da Med. Antes Gross Up".i18n();
            public static readonly string ReferenceDateInitial = "Referência Inicial".i18n();
            public static readonly string ReferenceDateFinal = "Referência Final".i18n();

            public static readonly string DiscProratedMsr = "Desconto Rateado".i18n();
            public static readonly string TotalAfterDiscProratedMsr = "Total Após Desconto Rateado".i18n();
            public static readonly string MeasurementQuantityTotal = "Quantidade Medida".i18n();

            public static readonly string PreliminaryMeasurementValue = "Val. Pré-Medição".i18n();
            public static readonly string PreliminaryMeasurementTotal = "Total Pré-Medido".i18n();
            public static readonly string PreliminaryQuantity = "Qtd. Pré-Medição".i18n();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Each TableAdapterField ties a FieldsName column name to its caption and type. String
        /// columns pass a length (ItemCode 40, ItemName and Notes 200, OcrCode 10), and where two
        /// numbers follow a decimal type they are 18 and 6. Id alone passes the extra flags true,
        /// true.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true),
            m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32),
            m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32),
            m_SourceId = new TableAdapterField(FieldsName.SourceId, FieldsDescription.SourceId, DbType.Int32),
            m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40),
            m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200),
            m_UnitMeasureId = new TableAdapterField(FieldsName.UnitMeasureId, FieldsDescription.UnitMeasureId, 20),
            m_QuantityBalance = new TableAdapterField(FieldsName.QuantityBalance, FieldsDescription.QuantityBalance, DbType.Decimal),
            m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal),
            m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal),
            m_LineTotal = new TableAdapterField(FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal),
            m_LineTotalBalance = new TableAdapterField(FieldsName.LineTotalBalance, FieldsDescription.LineTotalBalance, DbType.Decimal),
            m_MeasurementById = new TableAdapterField(FieldsName.MeasurementById, FieldsDescription.MeasurementById, DbType.Int32),
            m_MeasurementValue = new TableAdapterField(FieldsName.MeasurementValue, FieldsDescription.MeasurementValue, DbType.Decimal, 18, 6),
            m_MeasurementTotal = new TableAdapterField(FieldsName.MeasurementTotal, FieldsDescription.MeasurementTotal, DbType.Decimal, 18, 6),
            m_Discount = new TableAdapterField(FieldsName.Discount, FieldsDescription.Discount, DbType.Decimal, 18, 6),
            m_Guarantee = new TableAdapterField(FieldsName.Guarantee, FieldsDescription.Guarantee, DbType.Decimal),
            m_GuaranteeTotal = new TableAdapterField(FieldsName.GuaranteeTotal, FieldsDescription.GuaranteeTotal, DbType.Decimal),
            m_UsageId = new TableAdapterField(FieldsName.UsageId, FieldsDescription.UsageId, DbType.Int32),
            m_TaxCalcBase = new TableAdapterField(FieldsName.TaxCalcBase, FieldsDescription.TaxCalcBase, DbType.Decimal),
            m_TaxRate = new TableAdapterField(FieldsName.TaxRate, FieldsDescription.TaxRate, DbType.Decimal),
            m_TaxBase = new TableAdapterField(FieldsName.TaxBase, FieldsDescription.TaxBase, DbType.Decimal),
            m_TaxTotal = new TableAdapterField(FieldsName.TaxTotal, FieldsDescription.TaxTotal, DbType.Decimal),
            m_Notes = new TableAdapterField(FieldsName.Notes, FieldsDescription.Notes, 200),
            m_OcrCode = new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, 10),
            m_OcrCode2 = new TableAdapterField(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 10),
            m_OcrCode3 = new TableAdapterField(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 10),
            m_OcrCode4 = new TableAdapterField(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 10),
            m_OcrCode5 = new TableAdapterField(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 10),
            m_InstallmentId = new TableAdapterField(FieldsName.InstallmentId, FieldsDescription.InstallmentId, DbType.Int32),
            m_WhsCode = new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 20),
            m_BillingType = new TableAdapterField(FieldsName.BillingType, FieldsDescription.BillingType, DbType.Int32),
            m_DueDate = new TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, DbType.DateTime),
            m_ValueBeforeCorrection = new TableAdapterField(FieldsName.ValueBeforeCorrection, FieldsDescription.ValueBeforeCorrection, DbType.Decimal, 18, 6),
            m_Corrected = new TableAdapterField(FieldsName.Corrected, FieldsDescription.Corrected, DbType.Boolean),
            m_LineProcessType = new TableAdapterField(FieldsName.LineProcessType, FieldsDescription.LineProcessType, DbType.Int32),
            m_LineNumSbo = new TableAdapterField(FieldsName.LineNumSbo, FieldsDescription.LineNumSbo, DbType.Int32);

        private readonly TableAdapterField m_IsListItemOrigin = new TableAdapterField(FieldsName.IsListItemOrigin, FieldsDescription.IsListItemOrigin, DbType.Boolean),
            m_MeasurementLineItemSource = new TableAdapterField(FieldsName.MeasurementLineItemSource, FieldsDescription.MeasurementLineItemSource, DbType.Int32);

        private readonly TableAdapterField m_ContractLineItemId = new TableAdapterField(FieldsName.ContractLineItemId, FieldsDescription.ContractLineItemId, DbType.Int32),
            m_ContractLineItemPrice = new TableAdapterField(FieldsName.ContractLineItemPrice, FieldsDescription.ContractLineItemPrice, DbType.Decimal),
            m_ContractLineItemDesc = new TableAdapterField(FieldsName.ContractLineItemDesc, FieldsDescription.ContractLineItemDesc, 200),
            m_UseDiscountLine = new TableAdapterField(FieldsName.UseDiscountLine, FieldsDescription.UseDiscountLine, DbType.Boolean);

        /// <summary>
        /// Both expression columns allow 4000 characters; ProductExpressionFinal is the text later
        /// evaluated by SetMeasurementTotalFromExpressionResult.
        /// </summary>
        private readonly TableAdapterField m_ProductExpression = new TableAdapterField(FieldsName.ProductExpression, FieldsDescription.ProductExpression, 4000),
            m_ProductExpressionFinal = new TableAdapterField(FieldsName.ProductExpressionFinal, FieldsDescription.ProductExpressionFinal, 4000);

        private readonly TableAdapterField m_GuaranteedStatusId = new TableAdapterField(FieldsName.GuaranteedStatusId, FieldsDescription.GuaranteedStatusId, DbType.Int32),
            m_CalculationTypeId = new TableAdapterField(FieldsName.CalculationTypeId, FieldsDescription.CalculationTypeId, DbType.Int32);

        private readonly TableAdapterField m_SaleRepRangeType = new TableAdapterField(FieldsName.SaleRepRangeType, FieldsDescription.SaleRepRangeType, DbType.Int32),
            m_SaleReportValueSource = new TableAdapterField(FieldsName.SaleReportValueSource, FieldsDescription.SaleReportValueSource, DbType.Int32),
            m_SaleReportValueBase = new TableAdapterField(FieldsName.SaleReportValueBase, FieldsDescription.SaleReportValueBase, DbType.Decimal, 18, 6),
            m_SaleRepValueAfterCalc = new TableAdapterField(FieldsName.SaleRepValueAfterCalc, FieldsDescription.SaleRepValueAfterCalc, DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_PrjCode = new TableAdapterField(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);

        private readonly TableAdapterField m_ProductUnitId = new TableAdapterField(FieldsName.ProductUnitId, FieldsDescription.ProductUnitId, DbType.Int32),
            m_ProductPriceSource = new TableAdapterField(FieldsName.ProductPriceSource, FieldsDescription.ProductPriceSource, DbType.Int32),
            m_GuaranteedMinimumType = new TableAdapterField(FieldsName.GuaranteedMinimumType, FieldsDescription.GuaranteedMinimumType, DbType.Int32),
            m_GuaranteedMinimumStatus = new TableAdapterField(FieldsName.GuaranteedMinimumStatus, FieldsDescription.GuaranteedMinimumStatus, DbType.Int32);

        private readonly TableAdapterField m_InstallmentDocTotal = new TableAdapterField(FieldsName.InstallmentDocTotal, FieldsDescription.InstallmentDocTotal, DbType.Decimal, 18, 6),
            m_MeasurementLineSource = new TableAdapterField(FieldsName.MeasurementLineSource, FieldsDescription.MeasurementLineSource, DbType.Int32);

        private readonly TableAdapterField m_GuaranteedOwnerValue = new TableAdapterField(FieldsName.GuaranteedOwnerValue, FieldsDescription.GuaranteedOwnerValue, DbType.Decimal, 18, 6),
            m_TotalAfterGuaranteedOwnerValue = new TableAdapterField(FieldsName.TotalAfterGuaranteedOwnerValue, FieldsDescription.TotalAfterGuaranteedOwnerValue, DbType.Decimal, 18, 6),
            m_TotalBeforeGuaranteedOwnerValue = new TableAdapterField(FieldsName.TotalBeforeGuaranteedOwnerValue, FieldsDescription.TotalBeforeGuaranteedOwnerValue, DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_GrossUpPercent = new TableAdapterField(FieldsName.GrossUpPercent, FieldsDescription.GrossUpPercent, DbType.Decimal, 18, 6),
            m_GrossUpValue = new TableAdapterField(FieldsName.GrossUpValue, FieldsDescription.GrossUpValue, DbType.Decimal, 18, 6),
            m_UseGrossUp = new TableAdapterField(FieldsName.UseGrossUp, FieldsDescription.UseGrossUp, DbType.Boolean),
            m_MsrValueBeforeGrossUp = new TableAdapterField(FieldsName.MsrValueBeforeGrossUp, FieldsDescription.MsrValueBeforeGrossUp, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime),
            m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);

        private readonly TableAdapterField m_DiscProratedMsr = new TableAdapterField(FieldsName.DiscProratedMsr, FieldsDescription.DiscProratedMsr, DbType.Decimal, 18, 6),
            m_TotalAfterDiscProratedMsr = new TableAdapterField(FieldsName.TotalAfterDiscProratedMsr, FieldsDescription.TotalAfterDiscProratedMsr, DbType.Decimal, 18, 6),
            m_MeasurementQuantityTotal = new TableAdapterField(FieldsName.MeasurementQuantityTotal, FieldsDescription.MeasurementQuantityTotal, DbType.Decimal, 18, 6);


        /// <summary>
        /// Preliminary values sit beside the regular measurement values and are totalled separately
        /// by RefreshTotalPreliminary.
        /// </summary>
        private readonly TableAdapterField m_PreliminaryMeasurementValue = new TableAdapterField(FieldsName.PreliminaryMeasurementValue, FieldsDescription.PreliminaryMeasurementValue, DbType.Decimal, 18, 6),
            m_PreliminaryMeasurementTotal = new TableAdapterField(FieldsName.PreliminaryMeasurementTotal, FieldsDescription.PreliminaryMeasurementTotal, DbType.Decimal, 18, 6),
            m_PreliminaryQuantity = new TableAdapterField(FieldsName.PreliminaryQuantity, FieldsDescription.PreliminaryQuantity, DbType.Decimal, 18, 6);

        /// <summary>
        /// Set only through the two FillMeasurementLineItemHist overloads; SaveMeasurementLineItem
        /// adds, updates or removes this record together with the line when the line came from a
        /// list item.
        /// </summary>
        public MeasurementLineItem MeasurementLineItemHist { get; private set; }

        /// <summary>
        /// The properties from here down to TotalAfterDiscProratedMsrTwoDecimalTemp are not table
        /// columns; they carry references and values held in memory for callers.
        /// </summary>
        public MeasurementLineItem LineItemRef { get; set; }

        public decimal DiscPercentInstallment { get; set; }

        public BillingCalculationGuaranteedOwner GuaranteedOwnerRef { get; set; }

        public string ProductExpressionDesc { get; set; }

        public MeasurementLine MeasurementLineRef { get; set; }

        public bool ConsiderGuaranteedOwnerValueInOrder { get; set; }

        public BillingCalculation BillingCalculation { get; set; }

        public InstallmentProvision InstallmentProvision { get; set; }

        /// <summary>
        /// Cost-centre names filled by FillOcrCode and CreateKeys for display; they are not written
        /// to this table.
        /// </summary>
        public string OcrCodeName { get; set; }

        public string OcrCode2Name { get; set; }

        public string OcrCode3Name { get; set; }

        public string OcrCode4Name { get; set; }

        public string OcrCode5Name { get; set; }

        public decimal TotalAfterDiscProratedMsrTwoDecimalTemp { get; set; }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int MeasurementId
        {
            get => m_MeasurementId.GetInt32();
            set => m_MeasurementId.Value = value;
        }

        public int ContractLineId
        {
            get => m_ContractLineId.GetInt32();
            set => m_ContractLineId.Value = value;
        }

        public string WhsCode
        {
            get => m_WhsCode.GetString();
            set => m_WhsCode.Value = value;
        }

        public int SourceId
        {
            get => m_SourceId.GetInt32();
            set => m_SourceId.Value = value;
        }

        public decimal Discount
        {
            get => m_Discount.GetDecimal();
            set => m_Discount.Value = value;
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

        public string UnitMeasureId
        {
            get => m_UnitMeasureId.GetString();
            set => m_UnitMeasureId.Value = value;
        }

        /// <summary>
        /// Quantity, PriceUnit, the balances, LineTotal, Guarantee, MeasurementTotal and TaxRate
        /// have private setters, so outside code changes them only through the Fill methods and the
        /// refresh routines of this class.
        /// </summary>
        public decimal Quantity
        {
            get => m_Quantity.GetDecimal();
            private set => m_Quantity.Value = value;
        }

        public decimal PriceUnit
        {
            get => m_PriceUnit.GetDecimal();
            private set => m_PriceUnit.Value = value;
        }

        public int InstallmentId
        {
            get => m_InstallmentId.GetInt32();
            set => m_InstallmentId.Value = value;
        }

        public decimal QuantityBalance
        {
            get => m_QuantityBalance.GetDecimal();
            private set => m_QuantityBalance.Value = value;
        }

        public decimal LineTotalBalance
        {
            get => m_LineTotalBalance.GetDecimal();
            private set => m_LineTotalBalance.Value = value;
        }

        public decimal LineTotal
        {
            get => m_LineTotal.GetDecimal();
            private set => m_LineTotal.Value = value;
        }

        public decimal Guarantee
        {
            get => m_Guarantee.GetDecimal();
            private set => m_Guarantee.Value = value;
        }

        public decimal GuaranteeTotal
        {
            get => m_GuaranteeTotal.GetDecimal();
            private set => m_GuaranteeTotal.Value = value;
        }

        public int MeasurementById
        {
            get => m_MeasurementById.GetInt32();
            set => m_MeasurementById.Value = value;
        }

        /// <summary>
        /// Casts the stored integer to the enum and back; a value outside the enum is kept as is,
        /// and then no case of the total switches matches, so the totals computed from it stay
        /// zero.
        /// </summary>
        public MeasurementByEnum MeasurementByEnum
        {
            get => (MeasurementByEnum)MeasurementById;
            set => MeasurementById = value.To<int>();
        }

        public decimal MeasurementValue
        {
            get => m_MeasurementValue.GetDecimal();
            set => m_MeasurementValue.Value = value;
        }

        public decimal MeasurementTotal
        {
            get => m_MeasurementTotal.GetDecimal();
            private set => m_MeasurementTotal.Value = value;
        }

        public string Notes
        {
            get => m_Notes.GetString();
            set => m_Notes.Value = value;
        }

        public decimal TaxRate
        {
            get => m_TaxRate.GetDecimal();
            private set => m_TaxRate.Value = value;
        }

        public decimal TaxCalcBase
        {
            get => m_TaxCalcBase.GetDecimal();
            set => m_TaxCalcBase.Value = value;
        }

        public decimal TaxBase
        {
            get => m_TaxBase.GetDecimal();
            set => m_TaxBase.Value = value;
        }

        public decimal TaxTotal
        {
            get => m_TaxTotal.GetDecimal();
            set => m_TaxTotal.Value = value;
        }

        public int UsageId
        {
            get => m_UsageId.GetInt32();
            set => m_UsageId.Value = value;
        }

        public string OcrCode
        {
            get => m_OcrCode.GetString();
            set => m_OcrCode.Value = value;
        }

        public string OcrCode2
        {
            get => m_OcrCode2.GetString();
            set => m_OcrCode2.Value = value;
        }

        public string OcrCode3
        {
            get => m_OcrCode3.GetString();
            set => m_OcrCode3.Value = value;
        }

        public string OcrCode4
        {
            get => m_OcrCode4.GetString();
            set => m_OcrCode4.Value = value;
        }

        public string OcrCode5
        {
            get => m_OcrCode5.GetString();
            set => m_OcrCode5.Value = value;
        }

        public DateTime DueDate
        {
            get => m_DueDate.GetDateTime();
            set => m_DueDate.Value = value;
        }

        public decimal ValueBeforeCorrection
        {
            get => m_ValueBeforeCorrection.GetDecimal();
            set => m_ValueBeforeCorrection.Value = value;
        }

        public bool Corrected
        {
            get => m_Corrected.GetBoolean();
            set => m_Corrected.Value = value;
        }

        /// <summary>
        /// Balance left after other lines awaiting approval are deducted. Each read runs the
        /// pending-approval query, so avoid evaluating it in a loop; for example a balance of 1000
        /// with 300 pending gives 700.
        /// </summary>
        public decimal BalanceProvision => LineTotalBalance - GetTotalMeasurementLinePendingAproval();

        public int LineProcessType
        {
            get => m_LineProcessType.GetInt32();
            set => m_LineProcessType.Value = value;
        }

        /// <summary>
        /// A second view of the same LineProcessType column; IsPriceGuarantee reads it.
        /// </summary>
        public LineProcessTypeEnum LineProcessTypeEnum
        {
            get => (LineProcessTypeEnum)m_LineProcessType.GetInt32();
            set => m_LineProcessType.Value = (int)value;
        }

        public int LineNumSbo
        {
            get => m_LineNumSbo.GetInt32();
            set => m_LineNumSbo.Value = value;
        }

        public bool IsListItemOrigin
        {
            get => m_IsListItemOrigin.GetBoolean();
            set => m_IsListItemOrigin.Value = value;
        }

        public int MeasurementLineItemSource
        {
            get => m_MeasurementLineItemSource.GetInt32();
            set => m_MeasurementLineItemSource.Value = value;
        }

        public MeasurementLineItemSourceEnum MeasurementLineItemSourceEnum
        {
            get => (MeasurementLineItemSourceEnum)MeasurementLineItemSource;
            set => MeasurementLineItemSource = (int)value;
        }

        public int ContractLineItemId
        {
            get => m_ContractLineItemId.GetInt32();
            set => m_ContractLineItemId.Value = value;
        }

        public decimal ContractLineItemPrice
        {
            get => m_ContractLineItemPrice.GetDecimal();
            set => m_ContractLineItemPrice.Value = value;
        }

        public string ContractLineItemDesc
        {
            get => m_ContractLineItemDesc.GetString();
            set => m_ContractLineItemDesc.Value = value;
        }

        public bool UseDiscountLine
        {
            get => m_UseDiscountLine.GetBoolean();
            set => m_UseDiscountLine.Value = value;
        }

        public string ProductExpression
        {
            get => m_ProductExpression.GetString();
            set => m_ProductExpression.Value = value;
        }

        public string ProductExpressionFinal
        {
            get => m_ProductExpressionFinal.GetString();
            set => m_ProductExpressionFinal.Value = value;
        }

        public int GuaranteedStatusId
        {
            get => m_GuaranteedStatusId.GetInt32();
            set => m_GuaranteedStatusId.Value = value;
        }

        public GuaranteedStatusEnum GuaranteedStatusEnum
        {
            get => (GuaranteedStatusEnum)GuaranteedStatusId;
            set => GuaranteedStatusId = (int)value;
        }

        public int CalculationTypeId
        {
            get => m_CalculationTypeId.GetInt32();
            set => m_CalculationTypeId.Value = value;
        }

        public CalculationTypeEnum CalculationTypeEnum
        {
            get => (CalculationTypeEnum)CalculationTypeId;
            set => CalculationTypeId = (int)value;
        }

        public int SaleRepRangeType
        {
            get => m_SaleRepRangeType.GetInt32();
            set => m_SaleRepRangeType.Value = value;
        }

        public SaleRepRangeTypeEnum SaleRepRangeTypeEnum
        {
            get => (SaleRepRangeTypeEnum)SaleRepRangeType;
            set => SaleRepRangeType = (int)value;
        }

        public int SaleReportValueSource
        {
            get => m_SaleReportValueSource.GetInt32();
            set => m_SaleReportValueSource.Value = value;
        }

        public SaleReportValueSourceEnum SaleReportValueSourceEnum
        {
            get => (SaleReportValueSourceEnum)SaleReportValueSource;
            set => SaleReportValueSource = (int)value;
        }

        public decimal SaleReportValueBase
        {
            get => m_SaleReportValueBase.GetDecimal();
            set => m_SaleReportValueBase.Value = value;
        }

        public decimal SaleRepValueAfterCalc
        {
            get => m_SaleRepValueAfterCalc.GetDecimal();
            set => m_SaleRepValueAfterCalc.Value = value;
        }

        public string PrjCode
        {
            get => m_PrjCode.GetString();
            set => m_PrjCode.Value = value;
        }

        public int ProductUnitId
        {
            get => m_ProductUnitId.GetInt32();
            set => m_ProductUnitId.Value = value;
        }

        public int ProductPriceSource
        {
            get => m_ProductPriceSource.GetInt32();
            set => m_ProductPriceSource.Value = value;
        }

        public ProductPriceSourceEnum ProductPriceSourceEnum
        {
            get => (ProductPriceSourceEnum)ProductPriceSource;
            set => ProductPriceSource = (int)value;
        }

        public int GuaranteedMinimumType
        {
            get => m_GuaranteedMinimumType.GetInt32();
            set => m_GuaranteedMinimumType.Value = value;
        }

        public GuaranteedMinimumTypeEnum GuaranteedMinimumTypeEnum
        {
            get => (GuaranteedMinimumTypeEnum)GuaranteedMinimumType;
            set => GuaranteedMinimumType = (int)value;
        }

        public int GuaranteedMinimumStatus
        {
            get => m_GuaranteedMinimumStatus.GetInt32();
            set => m_GuaranteedMinimumStatus.Value = value;
        }

        public GuaranteedMinimumStatusEnum GuaranteedMinimumStatusEnum
        {
            get => (GuaranteedMinimumStatusEnum)GuaranteedMinimumStatus;
            set => GuaranteedMinimumStatus = (int)value;
        }

        public decimal InstallmentDocTotal
        {
            get => m_InstallmentDocTotal.GetDecimal();
            set => m_InstallmentDocTotal.Value = value;
        }

        public int MeasurementLineSource
        {
            get => m_MeasurementLineSource.GetInt32();
            set => m_MeasurementLineSource.Value = value;
        }

        public MeasurementLineSourceEnum MeasurementLineSourceEnum
        {
            get => (MeasurementLineSourceEnum)MeasurementLineSource;
            set => MeasurementLineSource = (int)value;
        }

        public decimal GuaranteedOwnerValue
        {
            get => m_GuaranteedOwnerValue.GetDecimal();
            set => m_GuaranteedOwnerValue.Value = value;
        }

        public decimal TotalAfterGuaranteedOwnerValue
        {
            get => m_TotalAfterGuaranteedOwnerValue.GetDecimal();
            set => m_TotalAfterGuaranteedOwnerValue.Value = value;
        }

        public decimal TotalBeforeGuaranteedOwnerValue
        {
            get => m_TotalBeforeGuaranteedOwnerValue.GetDecimal();
            set => m_TotalBeforeGuaranteedOwnerValue.Value = value;
        }

        public decimal GrossUpPercent
        {
            get => m_GrossUpPercent.GetDecimal();
            set => m_GrossUpPercent.Value = value;
        }

        public decimal GrossUpValue
        {
            get => m_GrossUpValue.GetDecimal();
            set => m_GrossUpValue.Value = value;
        }

        public bool UseGrossUp
        {
            get => m_UseGrossUp.GetBoolean();
            set => m_UseGrossUp.Value = value;
        }

        public decimal MsrValueBeforeGrossUp
        {
            get => m_MsrValueBeforeGrossUp.GetDecimal();
            set => m_MsrValueBeforeGrossUp.Value = value;
        }

        public DateTime ReferenceDateInitial
        {
            get => m_ReferenceDateInitial.GetDateTime();
            set => m_ReferenceDateInitial.Value = value;
        }

        public DateTime ReferenceDateFinal
        {
            get => m_ReferenceDateFinal.GetDateTime();
            set => m_ReferenceDateFinal.Value = value;
        }

        public decimal DiscProratedMsr
        {
            get => m_DiscProratedMsr.GetDecimal();
            set => m_DiscProratedMsr.Value = value;
        }

        public decimal TotalAfterDiscProratedMsr
        {
            get => m_TotalAfterDiscProratedMsr.GetDecimal();
            set => m_TotalAfterDiscProratedMsr.Value = value;
        }

        public decimal MeasurementQuantityTotal
        {
            get => m_MeasurementQuantityTotal.GetDecimal();
            set => m_MeasurementQuantityTotal.Value = value;
        }

        public decimal PreliminaryMeasurementValue { get => m_PreliminaryMeasurementValue.GetDecimal(); set => m_PreliminaryMeasurementValue.Value = value; }
        public decimal PreliminaryMeasurementTotal { get => m_PreliminaryMeasurementTotal.GetDecimal(); set => m_PreliminaryMeasurementTotal.Value = value; }
        public decimal PreliminaryQuantity { get => m_PreliminaryQuantity.GetDecimal(); set => m_PreliminaryQuantity.Value = value; }

        /// <summary>
        /// The getter returns the one readonly collection. The setter clears it and copies the
        /// items in, so the CollectionChanged subscription made in the constructor stays attached.
        /// A null value throws after the collection has already been emptied.
        /// </summary>
        public ObservableCollection<MeasurementLineTax> Taxes
        {
            get => _taxes;
            set
            {
                _taxes.Clear();
                value.ToList().ForEach(c => _taxes.Add(c));
            }
        }

        /// <summary>
        /// Child collections saved by the after-save handler with this line's Id; each Fill method
        /// below replaces its list with the rows stored for that Id.
        /// </summary>
        public List<Contracts.Measurements.MeasurementLineExpense> Expenses { get; set; }

        public List<Contracts.Measurements.MeasurementLineExpressionField> ExpressionFields { get; set; }

        public List<Contracts.Measurements.MeasurementLineSaleReport> SaleReports { get; set; }

        public List<Contracts.Measurements.MeasurementLineSaleReportRange> SaleRepRanges { get; set; }

        public List<Contracts.Measurements.MeasurementLineGuaranteed> Guaranteeds { get; set; }

        public List<MeasurementLineExpApp> ExpApportionments { get; set; }

        /// <summary>
        /// Saved only through SaveMeasurementOwner and SaveCalculationTypeScript (or its
        /// distribution variant), never by the save hooks.
        /// </summary>
        public MeasurementLineNegotiation MeasurementNegotiation { get; set; }
        public MeasurementLineCalcTypeScript CalculationTypeScript { get; set; }
        /// <summary>
        /// When true, Validate skips user-field validation on add.
        /// </summary>
        public bool NotValiUserField { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Builds empty child lists and the user-field holders before any handler is attached. The
        /// Taxes assignment therefore raises no recalculation because the CollectionChanged
        /// subscription is added last.
        /// </summary>
        public MeasurementLine() : base(Definition.TableName, true)
        {
            Taxes = new ObservableCollection<MeasurementLineTax>();
            Expenses = new List<Contracts.Measurements.MeasurementLineExpense>();
            ExpressionFields = new List<Contracts.Measurements.MeasurementLineExpressionField>();
            SaleReports = new List<Contracts.Measurements.MeasurementLineSaleReport>();
            SaleRepRanges = new List<Contracts.Measurements.MeasurementLineSaleReportRange>();
            Guaranteeds = new List<Contracts.Measurements.MeasurementLineGuaranteed>();
            ExpApportionments = new List<MeasurementLineExpApp>();
            _userFieldHelper = new UserFieldHelper();
            UserFieldItems = new ExpandoObject();
            ContractLineUserFieldsTemp = new List<UserFieldD>();

            // Passed to the base class as the fields whose changes should reach
            // MeasurementLine_PropertyChanged, which recalculates totals, guarantee and tax total.
            PropertyChangedNotify = new List<string> { FieldsName.MeasurementValue, FieldsName.MeasurementById, FieldsName.TaxRate, FieldsName.TaxTotal,
                FieldsName.Guarantee, FieldsName.TaxCalcBase, FieldsName.Discount };
            PropertyChanged += MeasurementLine_PropertyChanged;

            // The changing hook exists so a new MeasurementValue can be checked against the
            // balance before it is stored; only that field is listed.
            PropertyChanging += MeasurementLine_PropertyChanging;
            PropertyChangingNotify = new List<string> { FieldsName.MeasurementValue };

            // Select loads taxes and user fields afterwards, and adds user-field columns
            // beforehand so they take part in the query.
            OnAfterSelect += MeasurementLine_OnAfterSelect;
            // Add and update share the same hooks: validate and copy user values before the write,
            // and save children after it.
            OnBeforeAdd += MeasurementLine_OnBeforeSave;
            OnBeforeUpdate += MeasurementLine_OnBeforeSave;

            OnAfterAdd += MeasurementLine_OnAfterSave;
            OnAfterUpdate += MeasurementLine_OnAfterSave;
            OnBeforeSelect += MeasurementLine_OnBeforeSelect;

            // Remove runs the expression-field deletion before the row goes and the list-item
            // history after it.
            OnAfterRemove += MeasurementLine_OnAfterRemove;
            OnBeforeRemove += MeasurementLine_OnBeforeRemove;

            Taxes.CollectionChanged += Taxes_CollectionChanged;
        }

        /// <summary>
        /// Reloads the expression fields from the database rather than using what is in memory, so
        /// every stored row for this Id is marked for removal and deleted before the line itself.
        /// </summary>
        private void MeasurementLine_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            FillExpressionFields();
            ExpressionFields.ForEach(c => c.StateRecord = eState.Remove);
            SaveLines(ExpressionFields);
        }

        /// <summary>
        /// The line's StateRecord at this point decides what SaveMeasurementLineItem does with the
        /// history item, as long as that item has a pending change.
        /// </summary>
        private void MeasurementLine_OnAfterRemove(object sender, TableAdapterEventArgs e)
        {
            SaveMeasurementLineItem();
        }

        /// <summary>
        /// User-field columns must exist before the select builds its column list, otherwise their
        /// values would not be read into the record.
        /// </summary>
        private void MeasurementLine_OnBeforeSelect(object sender, TableAdapterEventArgs e)
        {
            AddUserFieldsToColumns();
        }

        /// <summary>
        /// Each tax added to the collection gets its PropertyChanged hooked so later rate or base
        /// edits also refresh totals. Hooking happens even in database state, while recalculation
        /// is skipped there so loaded totals stay as stored.
        /// </summary>
        private void Taxes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (MeasurementLineTax line in e.NewItems)
                {
                    line.PropertyChanged += line_PropertyChanged;
                }
            }

            if (IsStateDatabase())
                return;

            RefreshTaxTotal();
            RefreshTotal();
        }

        private void MeasurementLine_OnAfterSelect(object Sender, TableAdapterEventArgs e)
        {
            // Loads the taxes of this line by Id through the Taxes setter. Because the line is in
            // database state at this point, the CollectionChanged handler only hooks the items and
            // does not recalculate.
            Taxes = new ObservableCollection<MeasurementLineTax>(DBContractOne.GetAll<MeasurementLineTax>(
                new KeyValuePair<string, object>(MeasurementLineTax.FieldsName.MeasurementLineId, Id)));
            // GetByKey is called on every loaded tax so each one is fully read from its own table.
            Taxes.ToList().ForEach(c => c.GetByKey());
            FillUserFieldsByColumns();
        }

        /// <summary>
        /// Integer form of BillingTypeEnum; the IsBilling predicates, the balance check and
        /// ValidateWhenCorrecting all depend on it.
        /// </summary>
        public int BillingType
        {
            get => m_BillingType.GetInt32();
            set => m_BillingType.Value = value;
        }

        public BillingTypeEnum BillingTypeEnum
        {
            get => (BillingTypeEnum)m_BillingType.GetInt32();
            set => m_BillingType.Value = (int)value;
        }

        /// <summary>
        /// Runs after add or update, so a newly added line already has its Id when it is copied
        /// into the children. Every collection is stamped first and then saved. Taxes receive the
        /// Id through their MeasurementId property.
        /// </summary>
        private void MeasurementLine_OnAfterSave(object Sender, TableAdapterEventArgs e)
        {
            if(UpdateOnlyUserFields)
                return;
            
            Taxes.ToList().ForEach(c => c.MeasurementId = Id);
            Expenses.ForEach(c => c.MeasurementLineId = Id);
            ExpressionFields.ForEach(c => c.MeasurementLineId = Id);
            SaleReports.ForEach(c => c.MeasurementLineId = Id);
            SaleRepRanges.ForEach(c => c.MeasurementLineId = Id);
            Guaranteeds.ForEach(c => c.MeasurementLineId = Id);
            ExpApportionments.ForEach(c => c.MeasurementLineId = Id);

            // SaveLines is given each collection in a fixed order; every child carries the state
            // it was given by the caller, including Remove.
            SaveLines(Taxes);
            SaveLines(Expenses);
            SaveLines(ExpressionFields);
            SaveLines(SaleReports);
            SaveLines(SaleRepRanges);
            SaveLines(Guaranteeds);
            SaveLines(ExpApportionments);

            // Handled last, after the children, and only acts on list-item lines with a pending
            // history change.
            SaveMeasurementLineItem();
        }

        /// <summary>
        /// Only changes to rate, base, calculation base or tax sum of a tax line trigger a refresh;
        /// any other tax property is ignored.
        /// </summary>
        private void line_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            List<string> properties = new List<string>
            {
                MeasurementLineTax.FieldsName.Rate, MeasurementLineTax.FieldsName.TaxBase,
                MeasurementLineTax.FieldsName.TaxCalcBase, MeasurementLineTax.FieldsName.TaxSum
            };

            if (properties.Contains(e.PropertyName))
            {
                if (IsStateDatabase()) return;
                RefreshTaxTotal();
                RefreshTotal();
            }
        }

        /// <summary>
        /// Validation runs before the user values are copied into columns, so an invalid user value
        /// stops the save with no column changed.
        /// </summary>
        private void MeasurementLine_OnBeforeSave(object Sender, TableAdapterEventArgs e)
        {
            Validate();
            UserValuesToColumns();
        }

        /// <summary>
        /// Vetoes a new MeasurementValue before it is stored. It applies only in modify state;
        /// lines being added are not checked here.
        /// </summary>
        private void MeasurementLine_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (e.PropertyName == FieldsName.MeasurementValue && IsModifyState())
            {
                // A configured tolerance lets the measured total exceed the balance by a small
                // rounding amount.
                decimal valueToConsider = Setting.GetSetting().ValueToConsiderLowOfDecimalBalance;
                // ValueNew is the incoming value; the property itself still holds the old one
                // while this handler runs.
                decimal value = m_MeasurementValue.ValueNew.To<decimal>();
                if (MeasurementByEnum.ByPercent == MeasurementByEnum) value.ThowExceptionIfNotPercentValue();
                // Price-guarantee and calculation-billed lines skip the check. Example: balance
                // 1000, tolerance 0.01, by value 1000.02 gives 1000.01 < 1000.02 and throws; by
                // percent 50 gives 500 and passes.
                if (!IsPriceGuarantee() && !IsBillingByCalculation() && LineTotalBalance + valueToConsider < GetMeasurementTotal(value))
                    throw new NotEnoughBalanceLineException();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Throws on the first broken rule, in this order: notes length on add, missing
        /// measurement, missing measurement type, negative calculation base, missing installment,
        /// then user fields on add.
        /// </summary>
        private void Validate()
        {
            // The limit is 100 characters on add only, although the column holds 200; an update
            // with longer notes is not rejected here.
            if (StateRecord == eState.Add && Notes.Length > 100)
                throw new Exception("O campo notas não pode ultrapassar 100 caracteres.".i18n());

            // The int is converted to decimal for Equals, so a MeasurementId of 0 matches and
            // throws.
            decimal value = decimal.Zero;
            if (value.Equals(MeasurementId))
                throw new Exception("A linha de medição deve ter o código da medição.".i18n());

            value = decimal.Zero;
            if (value.Equals(MeasurementById))
                throw new Exception("A linha de medição deve ter um tipo de medição.".i18n());

            // Zero is allowed; only a negative calculation base is rejected.
            if (TaxCalcBase < decimal.Zero)
                throw new Exception("Base de cálculo não pode ser negativa.".i18n());

            CheckIfNeedInstallmentId();

            // User fields are validated on add only, and not at all when NotValiUserField is set;
            // UpdateUserFields validates them separately.
            if (Verify.IsEqualStateRecord(this, eState.Add) && !NotValiUserField)
                ValidUserFields();
        }

        /// <summary>
        /// Needed only when InstallmentId is zero. It then loads the contract line and its contract
        /// and throws when the contract is not a consumer contract, the line is measured, and the
        /// contract line bills by contract or by line value.
        /// </summary>
        private void CheckIfNeedInstallmentId()
        {
            decimal value = decimal.Zero;
            if (value.Equals(InstallmentId))
            {
                ContractQuery contractQuery = new ContractQuery();
                ContractLine contractLine = contractQuery.GetContractLineById(ContractLineId);
                Contracts.Contract contract = contractQuery.GetContractById(contractLine.ContractId);

                if (!contract.IsConstumerContract() && IsMeasured())
                    if (contractLine.IsBillingByContract() || contractLine.IsBillingByLineValue())
                        throw new Exception("A linha de medição deve ter uma parcela vinculada quando tipo de faturamento da linha do contrato for parcelado"
                            .i18n());
            }
        }

        /// <summary>
        /// In database state nothing is recalculated. Otherwise the listed fields refresh the total
        /// before the guarantee and tax total, so both use the new MeasurementTotal; any other
        /// notified field, such as Guarantee, refreshes only GuaranteeTotal.
        /// </summary>
        private void MeasurementLine_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string[] propertys = { FieldsName.MeasurementById, FieldsName.MeasurementValue, FieldsName.Discount, FieldsName.TaxRate, FieldsName.TaxTotal, FieldsName.TaxCalcBase };

            if (IsStateDatabase())
                return;

            if (propertys.Contains(e.PropertyName))
            {
                RefreshTotal();
                RefreshGuarantee();
                RefreshTaxTotal();
            }
            else
            {
                RefreshGuarantee();
            }
        }

        /// <summary>
        /// Works on the non-removed taxes only. A tax whose own TaxBase or TaxCalcBase is zero
        /// takes the line's value, and a nonzero one is kept. TaxTotal then sums TaxSum over those
        /// taxes that are not payment category; for example sums 10 and 5 plus a payment-category 3
        /// give 15.
        /// </summary>
        public void RefreshTaxTotal()
        {
            if (IsStateDatabase()) return;

            // The filter is deferred, so it is evaluated again for the sum after the loop.
            IEnumerable<MeasurementLineTax> observableCollection = Taxes.Where(c => !(c.StateRecord == eState.Remove));

            foreach (var measurementLineTax in observableCollection)
            {
                // Each tax is put in modify state so the next SaveLines writes the updated bases.
                measurementLineTax.SetModifyState();
                measurementLineTax.TaxBase = decimal.Zero.Equals(measurementLineTax.TaxBase) ? TaxBase : measurementLineTax.TaxBase;
                measurementLineTax.TaxCalcBase = decimal.Zero.Equals(measurementLineTax.TaxCalcBase) ? TaxCalcBase : measurementLineTax.TaxCalcBase;
            }

            TaxTotal =
                observableCollection
                .Where(c => !c.IsPaymentCategory())
                .Sum(c => c.TaxSum);
        }

        /// <summary>
        /// Recomputes each tax sum and the total first, then overwrites every tax's bases with the
        /// line's and sums again.
        /// </summary>
        public void ChangeFieldsOfTaxWhenChangeMsrLineValue()
        {
            RefreshTaxTotaOfTheLine();
            SetFieldsBaseOfTax();
        }

        /// <summary>
        /// Creates one MeasurementLineTax per contract tax through the factory and copies code,
        /// name, bases, percentage, sum, rate, date and category. Each Add raises
        /// CollectionChanged, which hooks the tax and, outside database state, refreshes the
        /// totals.
        /// </summary>
        public void SetTaxByContract(List<ContractTax> taxes)
        {
            foreach (ContractTax tax in taxes)
            {
                MeasurementLineTax billTax = DBContractOne.CreateObject<MeasurementLineTax>();
                billTax.WtCode = tax.WtCode;
                billTax.WtName = tax.WtName;
                billTax.TaxBase = tax.TaxBase;
                billTax.TaxCalcBase = tax.TaxCalcBase;
                billTax.PrctBsAmnt = tax.PrctBsAmnt;
                billTax.TaxSum = tax.TaxSum;
                billTax.Rate = tax.Rate;
                billTax.EffecDate = tax.EffecDate;
                billTax.Category = tax.Category;
                Taxes.Add(billTax);
            }
        }

        /// <summary>
        /// Unlike RefreshTaxTotal, it overwrites the bases of every non-removed tax with the line's
        /// TaxBase and TaxCalcBase even when the tax already has its own value, then re-sums
        /// TaxTotal without payment-category taxes.
        /// </summary>
        private void SetFieldsBaseOfTax()
        {
            if (IsStateDatabase()) return;
            IEnumerable<MeasurementLineTax> observableCollection = Taxes.Where(c => !(c.StateRecord == eState.Remove));
            foreach (var measurementLineTax in observableCollection)
            {
                measurementLineTax.SetModifyState();
                measurementLineTax.TaxBase = TaxBase;
                measurementLineTax.TaxCalcBase = TaxCalcBase;
            }

            TaxTotal =
                observableCollection
                .Where(c => !c.IsPaymentCategory())
                .Sum(c => c.TaxSum);
        }

        /// <summary>
        /// RefreshTaxSum is called on every tax in the collection, removed ones included; the total
        /// then counts only non-removed, non-payment-category taxes. It has no database-state guard
        /// of its own.
        /// </summary>
        private void RefreshTaxTotaOfTheLine()
        {
            IEnumerable<MeasurementLineTax> observableCollection = Taxes.Where(c => !(c.StateRecord == eState.Remove));

            foreach (MeasurementLineTax line in Taxes)
                line.RefreshTaxSum();

            TaxTotal =
                observableCollection
                    .Where(c => !c.IsPaymentCategory())
                    .Sum(c => c.TaxSum);
        }

        /// <summary>
        /// Runs the default constructor first so handlers and collections exist, then copies the
        /// other line's values through CopyBy.
        /// </summary>
        public MeasurementLine(MeasurementLine pMeasurementLine) : this()
        {
            CopyBy(pMeasurementLine);
        }

        /// <summary>
        /// Single collection instance behind Taxes; the constructor subscribes to it once and the
        /// setter never replaces it.
        /// </summary>
        private readonly ObservableCollection<MeasurementLineTax> _taxes = new ObservableCollection<MeasurementLineTax>();

        private readonly UserFieldHelper _userFieldHelper;

        /// <summary>
        /// Loaded lazily by the UserFields getter; null means the definitions have not been read
        /// yet.
        /// </summary>
        private List<UserFieldD> _userFields;

        /// <summary>
        /// Holds user-field values keyed by prefixed field name; the column PropertyChanged handler
        /// keeps it in step with the columns.
        /// </summary>
        public ExpandoObject UserFieldItems { get; set; }

        /// <summary>
        /// First access loads the user-field definitions and adds their columns, so any code
        /// reading UserFields also extends Collumns.
        /// </summary>
        public List<UserFieldD> UserFields
        {
            get
            {
                if (_userFields == null)
                    SetUserFields();

                return _userFields;
            }
            set => _userFields = value;
        }

        /// <summary>
        /// Working list of user fields taken over from the contract line; only the constructor in
        /// this class sets it.
        /// </summary>
        public List<UserFieldD> ContractLineUserFieldsTemp { get; set; }

        /// <summary>
        /// Loads the definitions for measurement lines and immediately ensures each has a value
        /// slot and a column.
        /// </summary>
        private void SetUserFields()
        {
            UserFields = _userFieldHelper.GetUserFieldsDBy(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Line);
            AddUserFieldsToColumns();
        }

        /// <summary>
        /// Safe to run more than once: a value slot or column is added only when none exists yet
        /// under the prefixed name. New columns use precision 19 and scale 6 with the definition's
        /// edit size, are registered with the log when present, and push their later changes into
        /// UserFieldItems.
        /// </summary>
        private void AddUserFieldsToColumns()
        {
            foreach (UserFieldD field in UserFields)
            {
                // The ExpandoObject is enumerated as key/value pairs; the cast to IDictionary is
                // needed to add a member by a name known only at runtime.
                if (UserFieldItems.All(c => c.Key != Prefix.UserFieldName(field.FieldName)))
                    ((IDictionary<string, object>)UserFieldItems).Add(Prefix.UserFieldName(field.FieldName), field.Value);

                if (!Collumns.Exists(c => c.Name == Prefix.UserFieldName(field.FieldName)))
                {

                    TableAdapterField collumn = new TableAdapterField(Prefix.UserFieldName(field.FieldName), field.FieldDescription, field.Type, 19, 6, this)
                    {
                        Size = field.EditSize
                    };
                    Collumns.Add(collumn);

                    TableAdapterLog?.AddColumn(collumn);

                    collumn.PropertyChanged += TableAdapterField_PropertyChanged;
                }

            }
        }

        /// <summary>
        /// Copies a user column's new value into UserFieldItems; changes on other columns are
        /// ignored.
        /// </summary>
        private void TableAdapterField_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (UserFields.Exists(c => Prefix.UserFieldName(c.FieldName) == e.PropertyName))
                ((IDictionary<string, object>)UserFieldItems)[e.PropertyName] = Collumns[e.PropertyName].Value;
        }

        /// <summary>
        /// Delegates to the helper with the current values and definitions; it is called from
        /// Validate on add and from UpdateUserFields.
        /// </summary>
        public void ValidUserFields()
        {
            _userFieldHelper.ValidUserFields(UserFieldItems, UserFields);
        }

        /// <summary>
        /// Moves values from UserFieldItems into the matching columns so the write stores them;
        /// this is the direction used before a save.
        /// </summary>
        private void UserValuesToColumns()
        {
            _userFieldHelper.UserValuesToColumns(UserFieldItems, UserFields, Collumns);
        }

        /// <summary>
        /// Opposite direction of UserValuesToColumns: reads column values into UserFieldItems after
        /// a select.
        /// </summary>
        private void FillUserFieldsByColumns()
        {
            _userFieldHelper.FillUserFieldsByColumns(UserFields, Collumns, UserFieldItems);
        }

        /// <summary>
        /// Only user fields flagged CopyToMeasurement are taken, and their values are read from the
        /// contract line's columns with the same names.
        /// </summary>
        public void FillUserFieldsByCntLine(ContractLine contractLine)
        {
            var userFields = UserFields.Where(c => c.CopyToMeasurement).ToList();

            _userFieldHelper.FillUserFieldsByColumns(userFields, contractLine.Collumns, UserFieldItems);
        }

        /// <summary>
        /// Defaults are applied only to a line being added, so a loaded or modified line keeps its
        /// stored user values.
        /// </summary>
        public void SetDefaultUserField()
        {
            if (Verify.IsEqualStateRecord(this, eState.Add))
            {
                UserFieldHelper helper = new UserFieldHelper();
                helper.SetDefaultValue(UserFields, UserFieldItems);
            }
        }

        /// <summary>
        /// Turns a measurement value into a money total by measurement type. By value it is the
        /// value itself. By percent it is the share of LineTotalBalance, so 25 on 2000 gives 500.
        /// By quantity it is quantity times balance per unit, so 3 with 1000 over 4 units gives
        /// 750. A zero QuantityBalance gives 0, and an unmatched type also gives 0.
        /// </summary>
        private decimal GetMeasurementTotal(decimal value)
        {
            decimal total = decimal.Zero;

            switch (MeasurementByEnum)
            {
                case MeasurementByEnum.ByValue:
                    total = value;
                    break;
                case MeasurementByEnum.ByPercent:
                    total = LineTotalBalance * (value / 100M);
                    break;
                case MeasurementByEnum.ByQuantity:
                    // On a price-guarantee line the stored MeasurementValue is multiplied by
                    // PriceUnit.
                    total = IsPriceGuarantee() ? MeasurementValue * PriceUnit : Math.Round(value * ((QuantityBalance > decimal.Zero ? LineTotalBalance / QuantityBalance : decimal.Zero)),6);
                    break;
            }
            return total;
        }

        /// <summary>
        /// Preliminary total is PreliminaryMeasurementValue times PreliminaryQuantity, for example
        /// 12.5 times 8 gives 100.
        /// </summary>
        private decimal GetMeasurementPreliminaryTotal(decimal value) => PreliminaryMeasurementValue * PreliminaryQuantity;

        /// <summary>
        /// Derives the measured quantity as a share of QuantityBalance. By value: 500 measured on
        /// 1000 balance over 4 units gives 2. By percent it uses MeasurementTotal, which must
        /// already be refreshed. By quantity it is the value itself. A balance of zero or less
        /// gives 0, and the result is rounded to 6 places.
        /// </summary>
        private decimal GetMeasurementQuantityTotal()
        {
            decimal msrValue = MeasurementValue;
            decimal totalBefore = LineTotalBalance;
            decimal qtd = QuantityBalance;
            decimal quantityTotal = default(decimal);

            switch (MeasurementByEnum)
            {
                case MeasurementByEnum.ByValue:
                    quantityTotal = totalBefore > decimal.Zero ? msrValue * qtd / totalBefore : decimal.Zero;
                    break;
                case MeasurementByEnum.ByPercent:
                    quantityTotal = totalBefore > decimal.Zero ? MeasurementTotal * qtd / totalBefore : decimal.Zero;
                    break;
                case MeasurementByEnum.ByQuantity:
                    quantityTotal = msrValue;
                    break;
            }
            return Math.Round(quantityTotal,6);
        }

        /// <summary>
        /// Same rules as GetMeasurementQuantityTotal, applied to the preliminary value and
        /// preliminary total.
        /// </summary>
        private decimal GetMeasurementPreliminaryQuantityTotal()
        {
            decimal msrValue = PreliminaryMeasurementValue;
            decimal totalBefore = LineTotalBalance;
            decimal qtd = QuantityBalance;
            decimal quantityTotal = default(decimal);

            switch (MeasurementByEnum)
            {
                case MeasurementByEnum.ByValue:
                    quantityTotal = totalBefore > decimal.Zero ? msrValue * qtd / totalBefore : decimal.Zero;
                    break;
                case MeasurementByEnum.ByPercent:
                    quantityTotal = totalBefore > decimal.Zero ? PreliminaryMeasurementTotal * qtd / totalBefore : decimal.Zero;
                    break;
                case MeasurementByEnum.ByQuantity:
                    quantityTotal = msrValue;
                    break;
            }
            return Math.Round(quantityTotal, 6);
        }

        /// <summary>
        /// MeasurementTotal has to be set before the quantity total because the by-percent quantity
        /// reads it.
        /// </summary>
        private void RefreshTotal()
        {
            if (IsStateDatabase()) return;

            MeasurementTotal = Math.Round(GetMeasurementTotal(MeasurementValue),6);
            MeasurementQuantityTotal = GetMeasurementQuantityTotal();
        }

        /// <summary>
        /// Not called from any handler here; callers refresh the preliminary total themselves after
        /// changing preliminary values.
        /// </summary>
        public void RefreshTotalPreliminary() => PreliminaryMeasurementTotal = Math.Round(GetMeasurementPreliminaryTotal(PreliminaryMeasurementValue), 6);

        /// <summary>
        /// Computes Discount as MeasurementTotal times TaxRate percent, rounded to 6 places; for
        /// example 500 at 10 gives 50.
        /// </summary>
        private void RefleshDiscount()
        {
            Discount = Math.Round(MeasurementTotal * (TaxRate / 100M),6);
        }

        /// <summary>
        /// GuaranteeTotal is the Guarantee percentage of MeasurementTotal, for example 500 at 5
        /// gives 25. It is not rounded.
        /// </summary>
        private void RefreshGuarantee()
        {
            if (IsStateDatabase()) return;
            GuaranteeTotal = MeasurementTotal * (Guarantee / 100M);
        }

        /// <summary>
        /// Copies identity, item, quantities, prices, balances, tax rate, billing, dates, process
        /// type and dimensions from the contract line. Setting notified fields such as
        /// MeasurementByEnum, Guarantee and TaxRate may already trigger recalculation while the
        /// line is not in database state.
        /// </summary>
        public void FillByContractLine(ContractLine pContractLine)
        {
            ContractLineId = pContractLine.Id;
            SourceId = pContractLine.SourceId;
            ItemCode = pContractLine.ItemCode;
            ItemName = pContractLine.ItemName;
            Quantity = pContractLine.Quantity;
            PriceUnit = pContractLine.PriceUnit;
            QuantityBalance = pContractLine.QuantityBalance;
            LineTotalBalance = pContractLine.LineTotalBalance;
            Guarantee = pContractLine.Guarantee;
            LineTotal = pContractLine.LineTotal;
            UnitMeasureId = pContractLine.MeasureUnitId;
            MeasurementByEnum = pContractLine.MeasurementByEnum;
            TaxRate = pContractLine.TaxRate;
            UsageId = pContractLine.UsageId;
            Notes = pContractLine.Notes;
            BillingTypeEnum = pContractLine.BillingTypeEnum;
            DueDate = pContractLine.DueDateBase;
            LineProcessType = pContractLine.LineProcessType;
            WhsCode = pContractLine.WhsCode;
            PrjCode = pContractLine.PrjCode;
            CalculationTypeEnum = pContractLine.CalculationTypeEnum;
            GuaranteedMinimumTypeEnum = pContractLine.GuaranteedMinimumTypeEnum;
            PrjCode = pContractLine.PrjCode;
        }

        /// <summary>
        /// Builds a line from an imported document line, taking balances, tax rate, usage, process
        /// type and minimum type from the contract line and the rest from the import.
        /// </summary>
        public void FillByDocumentImportLine(DocumentImportLine documentImportLine, ContractLine contractLine, decimal totalLineTotal, decimal totalPriceUnit, decimal totalQuantity)
        {
            ContractLineId = contractLine.Id;
            ItemCode = documentImportLine.ItemCode;
            ItemName = documentImportLine.Description;
            // Quantity and PriceUnit carry the imported totals only for the matching measurement
            // type and are 1 otherwise, so MeasurementValue below becomes the price total when
            // measuring by value (250 times 1), the quantity total when measuring by quantity (1
            // times 8), and 1 when measuring by percent.
            Quantity = documentImportLine.MeasurementByEnum != MeasurementByEnum.ByQuantity ? decimal.One : totalQuantity;
            PriceUnit = documentImportLine.MeasurementByEnum != MeasurementByEnum.ByValue ? decimal.One : totalPriceUnit;
            QuantityBalance = contractLine.QuantityBalance;
            LineTotalBalance = contractLine.LineTotalBalance;
            LineTotal = documentImportLine.LineTotal;
            UnitMeasureId = documentImportLine.UnitMsr;
            MeasurementByEnum = documentImportLine.MeasurementByEnum;
            TaxRate = contractLine.TaxRate;
            UsageId = contractLine.UsageId;
            BillingTypeEnum = documentImportLine.BillingTypeEnum;
            DueDate = documentImportLine.DueDateBase;
            LineProcessType = contractLine.LineProcessType;
            WhsCode = documentImportLine.WhsCode;
            PrjCode = documentImportLine.ProjectCode;
            CalculationTypeEnum = documentImportLine.CalculationTypeEnum;
            GuaranteedMinimumTypeEnum = contractLine.GuaranteedMinimumTypeEnum;
            PrjCode = documentImportLine.ProjectCode;
            MeasurementValue = PriceUnit * Quantity;
        }

        /// <summary>
        /// Sets the product and takes PriceUnit from the calculation factor or the area total as
        /// the contract line chooses; any other source leaves PriceUnit as it was. Project and
        /// cost-centre codes are overwritten only where the product has a non-empty value.
        /// </summary>
        public void FillByUndertakingProduct(UndertakingProduct undertakingProduct, ContractLine contractLine)
        {
            ProductUnitId = undertakingProduct.Id;

            // A contract line with no price source stops the fill with an error naming the
            // contract line's item, after ProductUnitId has already been set.
            if (contractLine.IsProductPriceSourceNone())
                throw new Exception("Origem do preço do produto não informado na linha do contrato [{0}]-[{1}]".i18n(contractLine.ItemCode, contractLine.ItemName));

            if (contractLine.IsProductPriceSourceCalculationFactor())
                PriceUnit = undertakingProduct.CalculationFactor;
            else if (contractLine.IsProductPriceSourceAreaTotal())
                PriceUnit = undertakingProduct.AreaTotal;

            if (!string.IsNullOrEmpty(undertakingProduct.PrjCode))
                PrjCode = undertakingProduct.PrjCode;

            if (!string.IsNullOrEmpty(undertakingProduct.OcrCode))
                OcrCode = undertakingProduct.OcrCode;

            if (!string.IsNullOrEmpty(undertakingProduct.OcrCode2))
                OcrCode2 = undertakingProduct.OcrCode2;

            if (!string.IsNullOrEmpty(undertakingProduct.OcrCode3))
                OcrCode3 = undertakingProduct.OcrCode3;

            if (!string.IsNullOrEmpty(undertakingProduct.OcrCode4))
                OcrCode4 = undertakingProduct.OcrCode4;

            if (!string.IsNullOrEmpty(undertakingProduct.OcrCode5))
                OcrCode5 = undertakingProduct.OcrCode5;

            ProductPriceSourceEnum = contractLine.ProductPriceSourceEnum;
        }

        /// <summary>
        /// Marks the line as coming from a list item and measures it by the item's total. The tax
        /// bases are pushed first, then the total, the guarantee and the tax total are refreshed in
        /// that order so each step sees the previous result.
        /// </summary>
        public void FillByContractLineItem(MeasurementLineItem msrLineItem)
        {
            IsListItemOrigin = true;
            ItemCode = msrLineItem.ItemCode;
            ItemName = msrLineItem.ItemName;
            ContractLineItemId = msrLineItem.ContractLineItemId;
            ContractLineItemPrice = msrLineItem.PriceUnit;
            MeasurementValue = msrLineItem.Total;
            ContractLineItemDesc = msrLineItem.Description;
            PrjCode = msrLineItem.PrjCode;
            OcrCode = msrLineItem.OcrCode;
            OcrCode2 = msrLineItem.OcrCode2;
            OcrCode3 = msrLineItem.OcrCode3;
            OcrCode4 = msrLineItem.OcrCode4;
            OcrCode5 = msrLineItem.OcrCode5;
            MeasurementLineItemSourceEnum = msrLineItem.SourceEnum;
            ChangeFieldsOfTaxWhenChangeMsrLineValue();
            RefreshTotal();
            RefreshGuarantee();
            RefreshTaxTotal();
        }

        /// <summary>
        /// Applies only to provider contracts whose line bills by contract or by line value. It
        /// looks up the installment for the recurrence type and date, and leaves the line unchanged
        /// when none is found.
        /// </summary>
        public void SetInstallmentToLine(Contracts.Contract contract, ContractLine pContractLine, DateTime date)
        {
            if (!contract.IsProviderContract())
                return;

            if (pContractLine.IsBillingByContract() || pContractLine.IsBillingByLineValue())
            {
                Installment installment = DBContractOne.CreateObject<Installment>().GetInstallmentBy(pContractLine.RecurrenceTypeEnum, date, pContractLine.ContractId, pContractLine.Id);

                if (installment == null)
                    return;

                SetInstallmentToLine(installment);
            }
        }

        /// <summary>
        /// Takes the installment's Id, total and due date. A discount is set only when both
        /// percentage and total are positive, for example 1000 at 5 gives 50; otherwise Discount
        /// keeps its prior value.
        /// </summary>
        public void SetInstallmentToLine(Installment installment)
        {
            InstallmentId = installment.Id;
            MeasurementValue = installment.DocTotal;
            DueDate = installment.DueDate;

            if (installment.DiscPercent > 0 && installment.DocTotal > 0)
                Discount = installment.DocTotal * (installment.DiscPercent / 100);

            // Modify state is set after the values, so the balance check in the changing handler,
            // which runs only in modify state, applies to these assignments only if the line was
            // already modified.
            SetModifyState();
        }

        /// <summary>
        /// Takes the line identity, item, quantity and price from the apportionment and the source,
        /// balances, guarantee, unit, measurement type, tax rate, usage and notes from the contract
        /// line.
        /// </summary>
        public void FillByApportment(Apportionment apportionment, ContractLine contractLine)
        {
            ContractLineId = apportionment.Id;
            SourceId = contractLine.SourceId;
            ItemCode = apportionment.ItemCode;
            ItemName = apportionment.ItemName;
            Quantity = apportionment.Quantity;
            PriceUnit = apportionment.PriceUnit;
            QuantityBalance = contractLine.QuantityBalance;
            LineTotalBalance = contractLine.LineTotalBalance;
            Guarantee = contractLine.Guarantee;
            LineTotal = contractLine.LineTotal;
            UnitMeasureId = contractLine.MeasureUnitId;
            MeasurementByEnum = contractLine.MeasurementByEnum;
            TaxRate = contractLine.TaxRate;
            UsageId = contractLine.UsageId;
            Notes = contractLine.Notes;
        }

        /// <summary>
        /// Returns MeasurementQuantityTotal when it is nonzero. Otherwise an installment line with
        /// a positive price gives its share of the quantity balance, so 500 of 1000 over 4 units
        /// gives 2. Any other line gives MeasurementValue when measured by quantity, else
        /// MeasurementTotal over PriceUnit (500 over 250 is 2), or 1 when the price is zero or
        /// less.
        /// </summary>
        public decimal GeMeasuredQuantity()
        {
            int value = 1;

            if (MeasurementQuantityTotal != decimal.Zero)
                return MeasurementQuantityTotal;
            else if (IsBillingInstallment() && PriceUnit > 0)
            {
                // An installment line with no positive total balance cannot derive a quantity, so
                // it throws naming the item.
                if (LineTotalBalance <= decimal.Zero)
                    throw new Exception("Não há saldo (quantidade) suficiente para o item [{0}-{1}]".i18n(ItemCode, ItemName));

                return (MeasurementValue * QuantityBalance) / LineTotalBalance;
            }
            else
                return
                   MeasurementByEnum == MeasurementByEnum.ByQuantity ?
                        MeasurementValue :
                        PriceUnit > 0 ? MeasurementTotal / PriceUnit : value;
        }

        /// <summary>
        /// A line counts as measured when MeasurementValue is nonzero, and also at zero when it is
        /// billed by a sale-report calculation, whose value may only be known later.
        /// </summary>
        internal bool IsMeasured()
        {
            decimal value = decimal.Zero;
            if (value.Equals(MeasurementValue) && IsCalculationSaleReport())
                return true;

            return MeasurementValue != decimal.Zero;
        }

        /// <summary>
        /// Sums MeasurementTotal over other lines of the same contract line whose measurement is
        /// pending approval. T0 is this table and T1 the measurement joined on MeasurementId, and
        /// this line's own Id is excluded so it is not counted against itself. No matching rows
        /// give 0.
        /// </summary>
        public decimal GetTotalMeasurementLinePendingAproval()
        {
            TableQuery query = new TableQuery(this, true, "T0");

            Measurement measurement = DBContractOne.CreateObject<Measurement>();

            // Only the measurement total column is selected, so the returned lines carry just that
            // value.
            query.Fields.Add(m_MeasurementTotal);

            TableQuery measurementQuery = new TableQuery(measurement, false, "T1");

            query.Joins.Add(new Join(measurementQuery,
                    new WhereCollection(new QueryParam(Collumns[FieldsName.MeasurementId])
                    {
                        Value1Column = new QueryParam(measurement.Collumns[Measurement.FieldsName.Id])
                    })));

            query.Where.Add(new QueryParam(m_ContractLineId, ContractLineId));
            query.Where.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], eCondition.Equal, MeasurementStatusEnum.PendingApproved));
            query.Where.Add(new QueryParam(m_Id, eCondition.NotEqual, Id));

            List<MeasurementLine> lines = base.FillCollection<MeasurementLine>(query);
            return lines.Sum(c => c.MeasurementTotal);
        }

        /// <summary>
        /// For each of the five dimensions the contract line's code wins when it is not blank,
        /// otherwise the contract's is used. Codes and names are chosen independently, so a line
        /// code can end up paired with a contract name.
        /// </summary>
        internal void FillOcrCode(Contracts.Contract pContract, ContractLine contractLine)
        {
            OcrCode = string.IsNullOrWhiteSpace(contractLine.OcrCode) ? pContract.OcrCode : contractLine.OcrCode;
            OcrCodeName = string.IsNullOrWhiteSpace(contractLine.OcrCodeName) ? pContract.OcrCodeName : contractLine.OcrCodeName;
            OcrCode2 = string.IsNullOrWhiteSpace(contractLine.OcrCode2) ? pContract.OcrCode2 : contractLine.OcrCode2;
            OcrCode2Name = string.IsNullOrWhiteSpace(contractLine.OcrCode2Name) ? pContract.OcrCode2Name : contractLine.OcrCode2Name;
            OcrCode3 = string.IsNullOrWhiteSpace(contractLine.OcrCode3) ? pContract.OcrCode3 : contractLine.OcrCode3;
            OcrCode3Name = string.IsNullOrWhiteSpace(contractLine.OcrCode3Name) ? pContract.OcrCode3Name : contractLine.OcrCode3Name;
            OcrCode4 = string.IsNullOrWhiteSpace(contractLine.OcrCode4) ? pContract.OcrCode4 : contractLine.OcrCode4;
            OcrCode4Name = string.IsNullOrWhiteSpace(contractLine.OcrCode4Name) ? pContract.OcrCode4Name : contractLine.OcrCode4Name;
            OcrCode5 = string.IsNullOrWhiteSpace(contractLine.OcrCode5) ? pContract.OcrCode5 : contractLine.OcrCode5;
            OcrCode5Name = string.IsNullOrWhiteSpace(contractLine.OcrCode5Name) ? pContract.OcrCode5Name : contractLine.OcrCode5Name;
        }

        /// <summary>
        /// Builds the line's cost-centre keys: a line without a first-dimension cost centre takes
        /// the given one (the item's), with its name. A null or blank code leaves the line as it is.
        /// </summary>
        public void CreateKeys(string ocrCode)
        {
            if (string.IsNullOrWhiteSpace(ocrCode) || !string.IsNullOrWhiteSpace(OcrCode)) return;

            // The cost centre is read by its code so its name can be stored next to it.
            var costCenter = DBContractOne.CreateObject<Obberel.DI.B1.CenterCosts.CenterCostsCode>();
            costCenter.GetByKey(ocrCode);

            OcrCode = ocrCode;
            OcrCodeName = costCenter.OcrName;
        }

        /// <summary>
        /// Blanks each dimension whose code equals the corresponding code of any entry in the list;
        /// dimensions that match no entry keep their value.
        /// </summary>
        internal void CleanOcrCodeIFNecessary(List<CenterCostsCodeDTO> difference)
        {
            foreach (CenterCostsCodeDTO item in difference)
            {
                if (item.OcrCode == OcrCode) OcrCode = "";
                if (item.OcrCode2 == OcrCode2) OcrCode2 = "";
                if (item.OcrCode3 == OcrCode3) OcrCode3 = "";
                if (item.OcrCode4 == OcrCode4) OcrCode4 = "";
                if (item.OcrCode5 == OcrCode5) OcrCode5 = "";
            }
        }

        /// <summary>
        /// Snaps a value slightly above the balance down to the balance and records the original.
        /// With balance 1000, value 1000.005 and tolerance 0.01 it becomes 1000 and Corrected is
        /// set. A value further over the balance, or one at or below it, is left unchanged.
        /// </summary>
        public void CorrectMeasurementValue()
        {
            if (LineTotalBalance < MeasurementValue)
            {
                decimal valueToConsider = Setting.GetSetting().ValueToConsiderLowOfDecimalBalance;
                if (LineTotalBalance + valueToConsider >= MeasurementValue)
                {
                    ValueBeforeCorrection = MeasurementValue;
                    MeasurementValue = LineTotalBalance;
                    Corrected = true;
                }
            }
        }

        /// <summary>
        /// Database state means the record is as it was loaded or saved; the recalculation routines
        /// return early in that state so stored totals are kept.
        /// </summary>
        public bool IsStateDatabase() => StateRecord == eState.Database;

        public bool IsBillingInstallment() => BillingTypeEnum == BillingTypeEnum.Installment;

        public bool IsBillingRecurrence() => BillingTypeEnum == BillingTypeEnum.Recurrence;

        public bool IsBillingMeasurement() => BillingTypeEnum == BillingTypeEnum.Measurement;

        public bool IsBillingByCalculation() => BillingTypeEnum.Calculation.Equals(BillingTypeEnum);

        public bool IsBillingByMeasuredInstallment() => BillingTypeEnum.MeasuredInstallment.Equals(BillingTypeEnum);

        /// <summary>
        /// True for installment, recurrence or measured-installment billing.
        /// </summary>
        public bool IsBillingWithInstallments() => IsBillingInstallment() || IsBillingRecurrence() || IsBillingByMeasuredInstallment();

        /// <summary>
        /// Validates and copies user values without the other Validate rules; it pairs with
        /// UpdateOnlyUserFields for a save that writes just these values.
        /// </summary>
        public void UpdateUserFields()
        {
            ValidUserFields();
            UserValuesToColumns();
        }

        /// <summary>
        /// Only price-guarantee lines qualify; it loads the contract line and compares
        /// MeasurementValue with that line's current QuantityBalance.
        /// </summary>
        public bool IsNecessaryReadjustToPriceGuarantee()
        {
            if (!IsPriceGuarantee()) return false;

            ContractLine contractLine = new ContractQuery().GetContractLineById(ContractLineId);
            return MeasurementValue > contractLine.QuantityBalance;
        }

        public bool IsPriceGuarantee() => LineProcessTypeEnum == LineProcessTypeEnum.PriceGuarantee;

        /// <summary>
        /// Reloads both balances from the stored contract line so a line pending correction is
        /// checked against current figures rather than those copied when it was filled.
        /// </summary>
        internal void SetTotalsWhenPendingCorrect()
        {
            ContractLine contractLine = new ContractQuery().GetContractLineById(ContractLineId);
            QuantityBalance = contractLine.QuantityBalance;
            LineTotalBalance = contractLine.LineTotalBalance;
        }

        /// <summary>
        /// Applies only to lines billed by measurement. It throws when this total plus the totals
        /// of measurements pending correction exceeds the balance plus the tolerance, for example
        /// 600 plus 450 against 1000 plus 0.01.
        /// </summary>
        public void ValidateWhenCorrecting()
        {
            if (!(BillingTypeEnum.Measurement == BillingTypeEnum))
                return;

            MeasurementQueryService serviceQuery = new MeasurementQueryService();
            DataTable dt = serviceQuery.GetMeasurementsDataPendingCorrection(this);
            decimal measurementTotal = decimal.Zero;

            // Each returned row must have a MeasurementTotal column holding a decimal.
            foreach (DataRow row in dt.Rows)
                measurementTotal += row.Field<decimal>(FieldsName.MeasurementTotal);

            decimal valueToConsider = Setting.GetSetting().ValueToConsiderLowOfDecimalBalance;

            if (MeasurementTotal + measurementTotal > (LineTotalBalance + valueToConsider))
                throw new Exception("O valor medido do item [{0}]-[{1}], somado ao valor de medições pendentes de correção, excede ao saldo da linha do contrato.".i18n(ItemCode, ItemName));
        }

        /// <summary>
        /// Loads the contract line each time it is called and asks whether it uses a list of items.
        /// </summary>
        public bool HasContractLineWithListItem()
        {
            ContractQuery query = new ContractQuery();
            ContractLine clh = query.GetContractLineById(ContractLineId);
            return clh.UseListItem();
        }

        /// <summary>
        /// Keeps a copy of the item through its copy constructor rather than the caller's instance.
        /// </summary>
        public void FillMeasurementLineItemHist(MeasurementLineItem msrLineItem)
        {
            MeasurementLineItemHist = new MeasurementLineItem(msrLineItem);
        }

        /// <summary>
        /// Reads the first stored item linked to this line's Id; with none, the history becomes
        /// null and SaveMeasurementLineItem does nothing.
        /// </summary>
        public void FillMeasurementLineItemHist()
        {
            MeasurementLineItem mli = DBContractOne.CreateObject<MeasurementLineItem>();

            TableQuery query = new TableQuery(mli, false);
            query.Where.Add(new QueryParam(mli.Collumns[MeasurementLineItem.FieldsName.MeasurementLineId], Id));

            MeasurementLineItem item = mli.FillCollection<MeasurementLineItem>(query).FirstOrDefault();
            MeasurementLineItemHist = item;
        }

        /// <summary>
        /// Acts only on list-item lines whose history exists and has a pending change. Add and
        /// modify stamp the line Id and write the item; remove deletes it; any other line state
        /// does nothing.
        /// </summary>
        private void SaveMeasurementLineItem()
        {
            bool exists = IsListItemOrigin
                && MeasurementLineItemHist != null
                && !eState.Database.Equals(MeasurementLineItemHist.StateRecord);

            if (exists)
            {
                switch (StateRecord)
                {
                    case eState.Add:
                        MeasurementLineItemHist.MeasurementLineId = Id;
                        MeasurementLineItemHist.Add();
                        break;
                    case eState.Modified:
                        MeasurementLineItemHist.MeasurementLineId = Id;
                        MeasurementLineItemHist.Update();
                        break;
                    case eState.Remove:
                        MeasurementLineItemHist.Remove();
                        break;
                }
            }
        }

        /// <summary>
        /// Marks the line item as taken from the contract's item list; the next setter marks it as
        /// a new item instead.
        /// </summary>
        public void SetMsrLineItemSourceContractItemList()
        {
            MeasurementLineItemSourceEnum = MeasurementLineItemSourceEnum.ContractItemList;
        }

        public void SetMsrLineItemSourceNewItem()
        {
            MeasurementLineItemSourceEnum = MeasurementLineItemSourceEnum.NewItem;
        }

        /// <summary>
        /// These three predicates compare the stored source with None, ContractItemList and
        /// NewItem.
        /// </summary>
        public bool IsMsrLineItemSourceNone() => MeasurementLineItemSourceEnum.None.Equals(MeasurementLineItemSourceEnum);

        public bool IsMsrLineItemSourceContractItemList() => MeasurementLineItemSourceEnum.ContractItemList.Equals(MeasurementLineItemSourceEnum);

        public bool IsMsrLineItemSourceNewItem() => MeasurementLineItemSourceEnum.NewItem.Equals(MeasurementLineItemSourceEnum);

        /// <summary>
        /// Adds the negotiation record only when one is attached and the line is being added;
        /// afterwards it must run once the line has its Id.
        /// </summary>
        public void SaveMeasurementOwner()
        {
            if (MeasurementNegotiation == null || !eState.Add.Equals(StateRecord)) return;
            MeasurementNegotiation.MeasurementLineId = Id;
            MeasurementNegotiation.Add();
        }

        public void SaveCalculationTypeScript()
        {
            if (CalculationTypeScript == null || !eState.Add.Equals(StateRecord)) return;
            CalculationTypeScript.MeasurementLineId = Id;
            CalculationTypeScript.Add();
        }

        /// <summary>
        /// Unlike SaveCalculationTypeScript, it adds the script whatever the line state, so each
        /// call inserts another record.
        /// </summary>
        public void SaveCalculationTypeScriptInDistribution()
        {
            if (CalculationTypeScript == null) return;
            CalculationTypeScript.MeasurementLineId = Id;
            CalculationTypeScript.Add();
        }

        /// <summary>
        /// Replaces the in-memory list with the rows stored for this Id; unsaved items in the old
        /// list are dropped.
        /// </summary>
        public void FillExpenses() => Expenses = DBContractOne.GetAll<Contracts.Measurements.MeasurementLineExpense>(new KeyValuePair<string, object>
            (Contracts.Measurements.MeasurementLineExpense.FieldsName.MeasurementLineId, Id));

        public void FillExpressionFields() => ExpressionFields =
            DBContractOne.GetAll<Contracts.Measurements.MeasurementLineExpressionField>(
                new KeyValuePair<string, object>
                    (Contracts.Measurements.MeasurementLineExpressionField.FieldsName.MeasurementLineId, Id));

        public void FillSaleReports()
        {
            SaleReports = DBContractOne.GetAll<Contracts.Measurements.MeasurementLineSaleReport>(new KeyValuePair<string, object>
                (Contracts.Measurements.MeasurementLineSaleReport.FieldsName.MeasurementLineId, Id));
        }

        public void FillSaleRepRanges()
        {
            SaleRepRanges = DBContractOne.GetAll<Contracts.Measurements.MeasurementLineSaleReportRange>(new KeyValuePair<string, object>
                (Contracts.Measurements.MeasurementLineSaleReportRange.FieldsName.MeasurementLineId, Id));
        }

        public void FillGuaranteeds()
        {
            Guaranteeds = DBContractOne.GetAll<Contracts.Measurements.MeasurementLineGuaranteed>(new KeyValuePair<string, object>
                (Contracts.Measurements.MeasurementLineGuaranteed.FieldsName.MeasurementLineId, Id));
        }

        public void FillExpApportionments()
        {
            ExpApportionments = DBContractOne.GetAll<MeasurementLineExpApp>(new KeyValuePair<string, object>
                (MeasurementLineExpApp.FieldsName.MeasurementLineId, Id));
        }

        /// <summary>
        /// Loads the first negotiation stored for this line, or null when there is none.
        /// </summary>
        public void FillMeasurementOwner()
        {
            MeasurementLineNegotiation mln = DBContractOne.CreateObject<MeasurementLineNegotiation>();
            TableQuery query = new TableQuery(mln, false);
            query.Where.Add(new QueryParam(mln.Collumns[MeasurementLineNegotiation.FieldsName.MeasurementLineId], Id));
            MeasurementNegotiation = mln.FillCollection<MeasurementLineNegotiation>(query).FirstOrDefault();
        }

        /// <summary>
        /// Loads the first calculation script stored for this line, or null when there is none.
        /// </summary>
        public void FillCalculationTypeScript()
        {
            MeasurementLineCalcTypeScript calcTypeScript = DBContractOne.CreateObject<MeasurementLineCalcTypeScript>();
            TableQuery query = new TableQuery(calcTypeScript, false);
            query.Where.Add(new QueryParam(calcTypeScript.Collumns[MeasurementLineCalcTypeScript.FieldsName.MeasurementLineId], Id));
            CalculationTypeScript = calcTypeScript.FillCollection<MeasurementLineCalcTypeScript>(query).FirstOrDefault();
        }

        /// <summary>
        /// Flattens the lines of every item of every apportionment into one new list; empty
        /// apportionments contribute nothing.
        /// </summary>
        public List<MeasurementLineExpAppItemLine> GetExpItemLines()
        {
            List<MeasurementLineExpAppItemLine> lines = new List<MeasurementLineExpAppItemLine>();

            ExpApportionments.ForEach(expApp => expApp.Items.ForEach(
                item => lines.AddRange(item.Lines)));

            return lines;
        }

        public bool IsMeasurementByValue() => MeasurementByEnum.ByValue.Equals(MeasurementByEnum);

        public bool IsMeasurementByQuantity() => MeasurementByEnum.ByQuantity.Equals(MeasurementByEnum);

        public bool IsMeasurementByPercent() => MeasurementByEnum.ByPercent.Equals(MeasurementByEnum);

        /// <summary>
        /// These predicates compare CalculationTypeEnum with one value each; the IsCalculation ones
        /// below also require calculation billing.
        /// </summary>
        public bool IsCalculationTypeNone() => CalculationTypeEnum.None.Equals(CalculationTypeEnum);

        public bool IsCalculationTypeSpreadSheet() => CalculationTypeEnum.SpreadSheet.Equals(CalculationTypeEnum);

        public bool IsCalculationTypeExpression() => CalculationTypeEnum.Expression.Equals(CalculationTypeEnum);

        public bool IsCalculationTypeReport() => CalculationTypeEnum.Report.Equals(CalculationTypeEnum);

        public bool IsCalculationTypeExpApp() => CalculationTypeEnum.ExpenseApportionment.Equals(CalculationTypeEnum);

        public bool IsCalculationTypeMinimumValue() => CalculationTypeEnum.MinimumValue.Equals(CalculationTypeEnum);

        /// <summary>
        /// Any calculation type not recognised by CalculationType.IsFromSystem counts as
        /// user-defined.
        /// </summary>
        public bool IsCalculationTypeByUser() => !CalculationType.IsFromSystem(CalculationTypeId);

        public bool IsCalculationNone() => IsBillingByCalculation() && IsCalculationTypeNone();

        public bool IsCalculationSpreadSheet() => IsBillingByCalculation() && IsCalculationTypeSpreadSheet();

        public bool IsCalculationExpression() => IsBillingByCalculation() && IsCalculationTypeExpression();

        public bool IsCalculationSaleReport() => IsBillingByCalculation() && IsCalculationTypeReport();

        public bool IsCalculationExpApp() => IsBillingByCalculation() && IsCalculationTypeExpApp();

        public bool IsCalculationScript() => IsBillingByCalculation() && IsCalculationTypeByUser();

        public bool IsGuaranteedStatus() => GuaranteedStatusEnum.Guaranteed.Equals(GuaranteedStatusEnum);

        /// <summary>
        /// True for a sale-report calculation line whose value is zero or negative.
        /// </summary>
        public bool NotCreateSalesOrder()
        {
            return MeasurementValue <= decimal.Zero
                && IsCalculationSaleReport();
        }

        /// <summary>
        /// An installment line whose calculation type is minimum value.
        /// </summary>
        public bool IsInstallmentMinValue() => IsBillingInstallment() && IsCalculationTypeMinimumValue();

        public bool IsLinkedAtCalculationMinimumValue() => GuaranteedMinimumStatusEnum.LinkedAtCalculationMinimumValue.Equals(GuaranteedMinimumStatusEnum);

        public bool IsMeasurementLineSourceContractLine() => MeasurementLineSourceEnum.ContractLine.Equals(MeasurementLineSourceEnum);

        public bool IsMeasurementLineSourceMeasurementLineLinked() => MeasurementLineSourceEnum.MeasurementLineLinked.Equals(MeasurementLineSourceEnum);

        /// <summary>
        /// For each guaranteed link with a reference Id, loads that line, sets its status and
        /// updates it at once. A missing line throws, and lines already updated earlier in the loop
        /// keep their new status.
        /// </summary>
        public void SetMeasurementLineRefGuaranteedStatus(GuaranteedStatusEnum guaranteedStatus)
        {
            MeasurementQuerys query = new MeasurementQuerys();

            foreach (MeasurementLineGuaranteed line in Guaranteeds
                .Where(c => !decimal.Zero.Equals(c.MeasurementLineRefId)))
            {
                MeasurementLine msrLineRef = query.GetMeasurementLineById(line.MeasurementLineRefId);

                if (msrLineRef == null)
                    throw new Exception("Linha da medição não encontrada.".i18n());

                msrLineRef.GuaranteedStatusEnum = guaranteedStatus;
                msrLineRef.SetModifyState();
                msrLineRef.Update();
            }
        }

        /// <summary>
        /// Same pattern as the guaranteed status method, writing the minimum-guarantee status to
        /// every referenced line.
        /// </summary>
        public void SetMeasurementLineRefGuaranteedMinimumStatus(GuaranteedMinimumStatusEnum guaranteedMinimumStatus)
        {
            MeasurementQuerys query = new MeasurementQuerys();

            foreach (MeasurementLineGuaranteed line in Guaranteeds
                .Where(c => !decimal.Zero.Equals(c.MeasurementLineRefId)))
            {
                MeasurementLine msrLineRef = query.GetMeasurementLineById(line.MeasurementLineRefId);

                if (msrLineRef == null)
                    throw new Exception("Linha da medição não encontrada.".i18n());

                msrLineRef.GuaranteedMinimumStatusEnum = guaranteedMinimumStatus;

                msrLineRef.SetModifyState();
                msrLineRef.Update();

            }
        }

        /// <summary>
        /// Evaluates ProductExpressionFinal with DataTable.Compute and its column-expression
        /// syntax, for example "(10+5)*2" gives 30, then rounds to 2 places into MeasurementValue.
        /// Setting the value goes through the normal change handlers.
        /// </summary>
        public void SetMeasurementTotalFromExpressionResult()
        {
            try
            {
                DataTable dt = new DataTable();
                var v = dt.Compute(ProductExpressionFinal, "");
                MeasurementValue = Math.Round(v.To<decimal>(),2);
            }
            catch (Exception exception)
            {
                // The message shows ProductExpressionDesc and the original message; the original
                // exception object is not attached.
                string message = "Erro ao executar expressão para faturamento calculado. Expressão: {0}.{1}Erro. {2}".i18n(ProductExpressionDesc, Environment.NewLine, exception.Message);
                throw new Exception(message);
            }
        }

        /// <summary>
        /// Answers whether any line of this line's contract is flagged Guaranteed. It loads the
        /// contract line for its ContractId, joins contract T0 to contract lines T1 on the contract
        /// Id, filters both by that ContractId and Guaranteed true, and checks for at least one
        /// row.
        /// </summary>
        public bool IsGuaranteedCalculation()
        {
            
            ContractLine contractLine = new ContractQuery().GetContractLineById(ContractLineId);
            Contracts.Contract contract = DBContractOne.CreateObject<Contracts.Contract>();
            ContractLine contractLn = DBContractOne.CreateObject<ContractLine>();

            TableQuery queryContract = new TableQuery(contract, false, "T0");
            TableQuery queryContractLine = new TableQuery(contractLn, false, "T1");

            queryContract.Fields.Add(contractLn.Collumns[Contracts.Contract.FieldsName.Id]);

            QueryParam qyContract = new QueryParam(contract.Collumns[Contracts.Contract.FieldsName.Id]);
            qyContract.Value1Column = new QueryParam(contractLn.Collumns[ContractLineAbstract.FieldsName.ContractId]);

            queryContract.Joins.Add(
            new Join(queryContractLine, new WhereCollection(qyContract)));

            queryContract.Where.Add(new QueryParam(contractLn.Collumns[ContractLineAbstract.FieldsName.ContractId], contractLine.ContractId));

            WhereCollection wColQueries = new WhereCollection();
            wColQueries.Add(new QueryParam(contractLn.Collumns[ContractLineAbstract.FieldsName.Guaranteed], eCondition.Equal, true));

            queryContract.Wheres.Add(wColQueries);

            DataTable dtCntLines = contractLn.GetData(queryContract);

            return decimal.Zero != dtCntLines.Rows.Count;
        }

        /// <summary>
        /// Copies the gross-up flag and, when it is set, snapshots MeasurementValue before any
        /// gross-up along with the percent and value. Call it before the value is grossed up, or
        /// the snapshot holds the grossed value.
        /// </summary>
        public void SetGrossUpFields(BillingCalculationProcess billCalcProcess)
        {
            UseGrossUp = billCalcProcess.UseGrossUp;

            if (!UseGrossUp)
                return;

            MsrValueBeforeGrossUp = MeasurementValue;
            GrossUpPercent = billCalcProcess.GrossUpPercent;
            GrossUpValue = billCalcProcess.GrossUpValue;
        }

        /// <summary>
        /// Each date is stored only when Verify.IsValidDate accepts it, with the time removed; an
        /// invalid date leaves the previous reference unchanged.
        /// </summary>
        public void SetReferenceInitialAndFinal(DateTime referenceDateInitial, DateTime referenceDateFinal)
        {
            if (Verify.IsValidDate(referenceDateInitial))
                ReferenceDateInitial = referenceDateInitial.Date;

            if (Verify.IsValidDate(referenceDateFinal))
                ReferenceDateFinal = referenceDateFinal.Date;
        }

        /// <summary>
        /// Returns the given line's total after the prorated discount.
        /// </summary>
        public decimal GetUnitPriceAccountsForParticipation(MeasurementLine line)
        {
            return line.TotalAfterDiscProratedMsr;
        }

        /// <summary>
        /// Uses this line's values, not the line passed in. With no discount it returns PriceUnit;
        /// otherwise the discounted total over MeasurementValue, so 900 over 10 gives 90, rounded
        /// to 6 places. A zero MeasurementValue with a nonzero discount throws
        /// DivideByZeroException.
        /// </summary>
        public decimal GetUnitPriceAccountsForParticipationInMeasurementQuantity(MeasurementLine line, decimal discTotal)
        {
            if (discTotal == decimal.Zero)
                return PriceUnit;

            decimal priceUnit = Math.Round(TotalAfterDiscProratedMsr / MeasurementValue, 6);

            return priceUnit;
        }

        #endregion
    }
}
