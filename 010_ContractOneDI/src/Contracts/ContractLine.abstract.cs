/*
 * Models one persisted contract line. Each column is a TableAdapterField exposed through a typed
 * property, with enum views over the integer codes. Property-change handlers attached in the
 * constructor keep the figures consistent: editing Quantity, PriceUnit, LineTotal, the initial
 * measurement or the tax rate recomputes the derived totals, the balances and the values of the
 * in-memory installments. Installments are generated either by count or by stepping due dates up
 * to an end date, depending on the billing type. Before each add or update, a handler loads the
 * parent contract and runs a chain of validations that throws on the first broken rule, unless
 * JustUpdateHead is set.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Migration.SBO;
using Obberel.DI.B1;
using Obberel.DI.B1.Itens;
using static Obberel.DI.Connection;
using Obberel.DI;
using Obberel.Framework;
using System.Collections.Generic;
using System;
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts.Billings;
using System.Data;
using ContractOne.Common.Localizations;
using ContractOne.DI.Sbo.Itens;
using ContractOne.Common.Verifications;
using ContractOne.DI.Settings;
using ContractOne.DI.Contracts.ContractLineItems;
using ContractOne.DI.Contracts.ContractLineWeightDefs;
using ContractOne.DI.Contracts.ContractLineNegotiations;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Sbo;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Reports;
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;
using System.ComponentModel;

namespace ContractOne.DI.Contracts
{
    /// <summary>
    /// Base for concrete contract line tables. The table name comes from the derived class, and the
    /// base TableAdapter does the reading and writing of the fields declared here. Derived classes
    /// can rely on the event wiring done in the protected constructors.
    /// </summary>
    public abstract class ContractLineAbstract : TableAdapter
    {
        /// <summary>
        /// A public field, so callers can read and mutate the list directly. RefreshInstallments
        /// and the CreateInstalmentList methods clear it and rebuild it in place. SetInstallments
        /// swaps in a different list object, so a reference taken earlier through GetInstallments
        /// can go stale after that call.
        /// </summary>
        public List<Installment> InstallmentList = new();

        /// <summary>
        /// Each field pairs a column name from FieldsName with its label from FieldsDescription.
        /// Text fields pass a number in place of a DbType. For Notes, the save handler compares
        /// that field's Size against Notes.Length.
        /// </summary>
        private TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ContractId = new(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private TableAdapterField m_SourceId = new(FieldsName.SourceId, FieldsDescription.SourceId, DbType.Int32);
        private TableAdapterField m_ContractAdditiveId = new(FieldsName.ContractAdditiveId, FieldsDescription.ContractAdditiveId, DbType.Int32);
        private TableAdapterField m_ContractAdditiveLineId = new(FieldsName.ContractAdditiveLineId, FieldsDescription.ContractAdditiveLineId, DbType.Int32);
        private TableAdapterField m_LineNum = new(FieldsName.LineNum, FieldsDescription.LineNum, DbType.Int32);
        private TableAdapterField m_ItemCode = new(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        private TableAdapterField m_ItemName = new(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private TableAdapterField m_MeasureUnitId = new(FieldsName.MeasureUnitId, FieldsDescription.MeasureUnitId, 20);
        private TableAdapterField m_MeasurementById = new(FieldsName.MeasurementById, FieldsDescription.MeasurementById, DbType.Int32);
        /// <summary>
        /// Quantity, PriceUnit and LineTotal are tied together by the change handler: LineTotal is
        /// Quantity × PriceUnit, and writing LineTotal directly recomputes PriceUnit from it.
        /// </summary>
        private TableAdapterField m_Quantity = new(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
        private TableAdapterField m_PriceUnit = new(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal);
        private TableAdapterField m_LineTotal = new(FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal);
        /// <summary>
        /// The initial measurement is held both as a value and as a quantity. The change handler
        /// keeps the two in step through PriceUnit.
        /// </summary>
        private TableAdapterField m_InicialBalanceQuantity = new(FieldsName.InicialBalanceQuantity, FieldsDescription.InicialBalanceQuantity, DbType.Decimal);
        private TableAdapterField m_InicialBalance = new(FieldsName.InicialBalance, FieldsDescription.InicialBalance, DbType.Decimal);
        /// <summary>
        /// The balances are derived by UpdateBalanceLine from the totals, the initial measurement
        /// and, for recurrent billing, InstallmentsTotal.
        /// </summary>
        private TableAdapterField m_QuantityBalance = new(FieldsName.QuantityBalance, FieldsDescription.QuantityBalance, DbType.Decimal);
        private TableAdapterField m_LineTotalBalance = new(FieldsName.LineTotalBalance, FieldsDescription.LineTotalBalance, DbType.Decimal);
        private TableAdapterField m_Guarantee = new(FieldsName.Guarantee, FieldsDescription.Guarantee, DbType.Decimal);
        private TableAdapterField m_UsageId = new(FieldsName.UsageId, FieldsDescription.UsageId, DbType.Int32);
        private TableAdapterField m_BillingType = new(FieldsName.BillingType, FieldsDescription.BillingType, DbType.Int32);
        private TableAdapterField m_ApportionmentEffectiveId = new(FieldsName.ApportionmentEffectiveId, FieldsDescription.ApportionmentEffectiveId, 200);
        private TableAdapterField m_SlpCode = new(FieldsName.SlpCode, FieldsDescription.SlpCode, DbType.Int32);
        private TableAdapterField m_InstallmentsTotal = new(FieldsName.InstallmentsTotal, FieldsDescription.InstallmentsTotal, DbType.Int32);
        private TableAdapterField m_RecurrenceType = new(FieldsName.RecurrenceType, FieldsDescription.RecurrenceType, DbType.Int32);
        private TableAdapterField m_DueDateBase = new(FieldsName.DueDateBase, FieldsDescription.DueDateBase, DbType.Date);
        private TableAdapterField m_BirthdayDate = new(FieldsName.BirthdayDate, FieldsDescription.BirthdayDate, DbType.Date);
        private TableAdapterField m_Liberated = new(FieldsName.Liberated, FieldsDescription.Liberated, DbType.Boolean);
        private TableAdapterField m_Notes = new(FieldsName.Notes, FieldsDescription.Notes, 200);
        /// <summary>
        /// TaxRate is a percentage. The changing handler rejects values that ValidationExtention
        /// does not accept as a percent, and the constructor starts it at 100.
        /// </summary>
        private TableAdapterField m_TaxRate = new(FieldsName.TaxRate, FieldsDescription.TaxRate, DbType.Decimal);
        private TableAdapterField m_TaxBase = new(FieldsName.TaxBase, FieldsDescription.TaxBase, DbType.Decimal);
        private TableAdapterField m_TaxCalcBase = new(FieldsName.TaxCalcBase, FieldsDescription.TaxCalcBase, DbType.Decimal);
        private TableAdapterField m_QuantityHired = new(FieldsName.QuantityHired, FieldsDescription.QuantityHired, DbType.Decimal);
        private TableAdapterField m_OcrCode = new(FieldsName.OcrCode, FieldsDescription.OcrCode, 10);
        private TableAdapterField m_OcrCode2 = new(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 10);
        private TableAdapterField m_OcrCode3 = new(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 10);
        private TableAdapterField m_OcrCode4 = new(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 10);
        private TableAdapterField m_OcrCode5 = new(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 10);
        private TableAdapterField m_TreeType = new(FieldsName.TreeType, FieldsDescription.TreeType, DbType.Int32);
        private TableAdapterField m_QuotationLineNum = new(FieldsName.QuotationLineNum, FieldsDescription.QuotationLineNum, DbType.Int32);
        private TableAdapterField m_GroupNum = new(FieldsName.GroupNum, FieldsDescription.GroupNum, DbType.Int32);
        private TableAdapterField m_WhsCode = new(FieldsName.WhsCode, FieldsDescription.WhsCode, 20);
        private TableAdapterField m_Delivered = new(FieldsName.Delivered, FieldsDescription.Delivered, DbType.Boolean);
        private readonly TableAdapterField m_PrjCode = new(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);
        private TableAdapterField m_FinancialIndexId = new(FieldsName.FinancialIndexId, FieldsDescription.FinancialIndexId, DbType.Int32);
        private TableAdapterField m_Readjusted = new(FieldsName.Readjusted, FieldsDescription.Readjusted, DbType.Boolean);
        /// <summary>
        /// Declared with an explicit string type, size 12 and an empty default. The save handler
        /// separately rejects a Segment longer than 12 characters.
        /// </summary>
        private TableAdapterField m_Segment = new(FieldsName.Segment, FieldsDescription.Segment, DbType.String, 12, "", false, false);
        private TableAdapterField m_ParticipationPercent = new(FieldsName.ParticipationPercent, FieldsDescription.ParticipationPercent, DbType.Decimal, 18, 6);
        private TableAdapterField m_ByParticipation = new(FieldsName.ByParticipation, FieldsDescription.ByParticipation, DbType.Boolean);
        private TableAdapterField m_ContractLineRefId = new(FieldsName.ContractLineRefId, FieldsDescription.ContractLineRefId, DbType.Int32);
        private TableAdapterField m_DocumentLineSheetId = new(FieldsName.DocumentLineSheetId, FieldsDescription.DocumentLineSheetId, DbType.Int32);
        private TableAdapterField m_DateBillingBase = new(FieldsName.DateBillingBase, FieldsDescription.DateBillingBase, DbType.Date);
        private TableAdapterField m_DisagreedStatusId = new(FieldsName.DisagreedStatusId, FieldsDescription.DisagreedStatusId, DbType.Int32);
        private TableAdapterField m_LineProcessType = new(FieldsName.LineProcessType, FieldsDescription.LineProcessType, DbType.Int32);
        private TableAdapterField m_ReadjustmentValueType = new(FieldsName.ReadjustmentValueType, FieldsDescription.ReadjustmentValueType, DbType.Int32);
        private TableAdapterField m_UseListItems = new(FieldsName.UseListItems, FieldsDescription.UseListItems, DbType.Int32);
        private TableAdapterField m_DueDateBaseDay = new(FieldsName.DueDateBaseDay, FieldsDescription.DueDateBaseDay, DbType.Int32);
        private TableAdapterField m_DateBillingBaseDay = new(FieldsName.DateBillingBaseDay, FieldsDescription.DateBillingBaseDay, DbType.Int32);
        private TableAdapterField m_CalculationTypeId = new(FieldsName.CalculationTypeId, FieldsDescription.CalculationTypeId, DbType.Int32);
        private TableAdapterField m_ReferenceDate = new(FieldsName.ReferenceDate, FieldsDescription.ReferenceDate, DbType.DateTime);
        private TableAdapterField m_Guaranteed = new(FieldsName.Guaranteed, FieldsDescription.Guaranteed, DbType.Boolean);
        private TableAdapterField m_GuaranteedSeq = new(FieldsName.GuaranteedSeq, FieldsDescription.GuaranteedSeq, DbType.Int32);
        private TableAdapterField m_ChargeNegativeBalance = new(FieldsName.ChargeNegativeBalance, FieldsDescription.ChargeNegativeBalance, DbType.Boolean);

        private TableAdapterField m_Prorated = new(FieldsName.Prorated, FieldsDescription.Prorated, DbType.Boolean);
        private TableAdapterField m_AutomaticBilling = new(FieldsName.AutomaticBilling, FieldsDescription.AutomaticBilling, DbType.Boolean);
        private TableAdapterField m_ProratedBaseValue = new(FieldsName.ProratedBaseValue, FieldsDescription.ProratedBaseValue, DbType.Decimal, 18, 6);
        private TableAdapterField m_SaleRepRangeType = new(FieldsName.SaleRepRangeType, FieldsDescription.SaleRepRangeType, DbType.Int32);
        private TableAdapterField m_SaleReportValueSource = new(FieldsName.SaleReportValueSource, FieldsDescription.SaleReportValueSource, DbType.Int32);
        private TableAdapterField m_SaleReportValueBase = new(FieldsName.SaleReportValueBase, FieldsDescription.SaleReportValueBase, DbType.Decimal, 18, 6);
        private TableAdapterField m_ProductPriceSource = new(FieldsName.ProductPriceSource, FieldsDescription.ProductPriceSource, DbType.Int32);
        private TableAdapterField m_GuaranteedMinimumType = new(FieldsName.GuaranteedMinimumType, FieldsDescription.GuaranteedMinimumType, DbType.Int32);
        private TableAdapterField m_DistributionPercent = new(FieldsName.DistributionPercent, FieldsDescription.DistributionPercent, DbType.Decimal, 18, 6);
        private TableAdapterField m_CondominiumIndexTypeId = new(FieldsName.CondominiumIndexTypeId, FieldsDescription.CondominiumIndexTypeId, DbType.Int32);
        private TableAdapterField m_GrossUpPercent = new(FieldsName.GrossUpPercent, FieldsDescription.GrossUpPercent, DbType.Decimal, 18, 6);
        private TableAdapterField m_MonthlyLimit = new(FieldsName.MonthlyLimit, FieldsDescription.MonthlyLimit, DbType.Decimal, 18, 6);
        private TableAdapterField m_HasParticipation = new(FieldsName.HasParticipation, FieldsDescription.HasParticipation, DbType.Boolean);

        /// <summary>
        /// For a customer contract, the save handler rejects a non-null but empty list. A null list
        /// skips that check. ChangeStateRecordForNewLines iterates this list without a null check.
        /// </summary>
        public List<Apportionment> Apportionments { get; set; }
        /// <summary>
        /// Filled by SetLineTree from the product tree of the item, one entry per component line.
        /// </summary>
        public List<ContractLineTree> Lines { get; set; }
        public List<ContractLineItem> LineItems { get; set; }
        public List<ContractLineWeightDef> WeightDefs { get; set; }
        public List<ContractLineSaleRepRange> SaleRepRanges { get; set; }
        public List<ContractLineNegotiation> Negotiations { get; set; }
        public List<ContractLineDistributionValue> DistributionValues { get; set; }
        public List<ContractLineDistributionAccounting> DistributionAccountings { get; set; }
        /// <summary>
        /// Read by SetInstallmentIdentifields. When true, every installment is marked New, so each
        /// one is inserted again rather than kept as Original.
        /// </summary>
        public bool QuantityOfInstallmentsHasChanged { get; set; }

        public const string Reajustado = "Reajustado";
        public const string Distratado = "Distratado";
        /// <summary>
        /// Column names used by the fields, by the Notify lists in the constructor and as
        /// PropertyName in the change handlers. A few entries, such as AlternateNumber, CardCode,
        /// CardName and WeightDefinition, have no TableAdapterField here and match plain properties
        /// instead.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string AlternateNumber = "AlternateNumber";
            public static readonly string ContractAdditiveId = "ContractAdditiveId";
            public static readonly string ContractAdditiveLineId = "ContractAdditiveLineId";
            public static readonly string LineNum = "LineNum";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string MeasureUnitId = "MeasureUnitId";
            public static readonly string Quantity = "Quantity";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string LineTotal = "LineTotal";
            public static readonly string BillingType = "BillingType";
            public static readonly string RecurrenceType = "RecurrenceType";
            public static readonly string DueDateBase = "DueDateBase";
            public static readonly string InstallmentsTotal = "InstallmentsTotal";
            public static readonly string BirthdayDate = "BirthdayDate";
            public static readonly string ApportionmentEffectiveId = "ApportionmentEffectiveId";
            public static readonly string InicialBalance = "InicialBalance";
            public static readonly string InicialBalanceQuantity = "InicialBalanceQuantity";
            public static readonly string QuantityBalance = "QuantityBalance";
            public static readonly string LineTotalBalance = "LineTotalBalance";
            public static readonly string Guarantee = "Guarantee";
            public static readonly string Liberated = "Liberated";
            public static readonly string Notes = "Notes";
            public static readonly string TaxRate = "TaxRate";
            public static readonly string TaxBase = "TaxBase";
            public static readonly string TaxCalcBase = "TaxCalcBase";
            public static readonly string MeasurementById = "MeasurementById";
            public static readonly string UsageId = "UsageId";
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrCode2 = "OcrCode2";
            public static readonly string OcrCode3 = "OcrCode3";
            public static readonly string OcrCode4 = "OcrCode4";
            public static readonly string OcrCode5 = "OcrCode5";
            public static readonly string SourceId = "SourceId";
            public static readonly string QuantityHired = "QuantityHired";
            public static readonly string TreeType = "TreeType";
            public static readonly string QuotationLineNum = "QuotationLineNum";
            public static readonly string GroupNum = "GroupNum";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string Delivered = "Delivered";
            public static readonly string PrjCode = "PrjCode";
            public static readonly string U_KeyNfe = "U_KayNfe";
            public static readonly string FinancialIndexId = "FinancialIndexId";
            public static readonly string Readjusted = "Readjusted";
            public static readonly string Segment = "Segment";
            public static readonly string ParticipationPercent = "ParticipationPercent";
            public static readonly string ByParticipation = "ByParticipation";
            public static readonly string SlpCode = "SlpCode";
            public static readonly string ContractLineRefId = "ContractLineRefId";
            public static readonly string DocumentLineSheetId = "DocumentLineSheetId";
            public static readonly string DateBillingBase = "DateBillingBase";
            public static readonly string DisagreedStatusId = "DisagreedStatusId";
            public static readonly string LineProcessType = "LineProcessType";
            public static readonly string ReadjustmentValueType = "ReadjustmentValueType";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string UseListItems = "UseListItems";
            public static readonly string DueDateBaseDay = "DueDateBaseDay";
            public static readonly string DateBillingBaseDay = "DateBillingBaseDay";
            public static readonly string CalculationTypeId = "CalculationTypeId";
            public static readonly string ReferenceDate = "ReferenceDate";
            public static readonly string Guaranteed = "Guaranteed";
            public static readonly string GuaranteedSeq = "GuaranteedSeq";
            public static readonly string WeightDefinition = "WeightDefinition";
            public static readonly string Prorated = "Prorated";
            public static readonly string AutomaticBilling = "AutomaticBilling";
            public static readonly string ProratedBaseValue = "ProratedBaseValue";
            public static readonly string SaleRepRangeType = "SaleRepRangeType";
            public static readonly string SaleReportValueSource = "SaleReportValueSource";
            public static readonly string SaleReportValueBase = "SaleReportValueBase";
            public static readonly string ChargeNegativeBalance = "ChargeNegativeBalance";
            public static readonly string ProductPriceSource = "ProductPriceSource";
            public static readonly string GuaranteedMinimumType = "GuaranteedMinimumType";
            public static readonly string DistributionPercent = "DistributionPercent";
            public static readonly string CondominiumIndexTypeId = "CondominiumIndexTypeId";
            public static readonly string GrossUpPercent = "GrossUpPercent";
            public static readonly string MonthlyLimit = "MonthlyLimit";
            public static readonly string HasParticipation = "HasParticipation";
        }

        /// <summary>
        /// Labels for each column, passed through i18n. Because they are static readonly fields,
        /// they are translated once, when the struct is first used, and not on each read.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Linha do contrato".i18n();
            public static readonly string ContractId = "Nº do Contrato".i18n();
            public static readonly string AlternateNumber = "Nº Alternativo".i18n();
            public static readonly string ContractAdditiveId = "Nº Aditivo".i18n();
            public static readonly string ContractAdditiveLineId = "Nº Linha do Aditivo".i18n();
            public static readonly string LineNum = "Nº da Linha".i18n();
            public static readonly string ItemCode = "Nº do Item".i18n();
            public static readonly string ItemName = "Descrição".i18n();
            public static readonly string MeasureUnitId = "Unidade".i18n();
            public static readonly string Quantity = "Quantidade".i18n();
            public static readonly string PriceUnit = "Preço Unitário".i18n();
            public static readonly string LineTotal = "Total da Linha".i18n();
            public static readonly string BillingType = "Faturamento".i18n();
            public static readonly string RecurrenceType = "Recorrência".i18n();
            public static readonly string DueDateBase = "Vencimento Base".i18n();
            public static readonly string InstallmentsTotal = "Parcelas".i18n();
            public static readonly string BirthdayDate = "Aniversário da linha".i18n();
            public static readonly string ApportionmentEffectiveId = "Rateio".i18n();
            public static readonly string InicialBalanceQuantity = "Medição Inicial (Quantidade)".i18n();
            public static readonly string InicialBalance = "Medição Inicial".i18n();
            public static readonly string QuantityBalance = "Saldo (Quantidade)".i18n();
            public static readonly string LineTotalBalance = "Saldo ($)".i18n();
            public static readonly string Guarantee = "Caução (%)".i18n();
            public static readonly string Liberated = "Liberado".i18n();
            public static readonly string Notes = "Notas".i18n();
            public static readonly string TaxRate = "% Tributável".i18n();
            public static readonly string TaxBase = "Total Tributável".i18n();
            public static readonly string TaxCalcBase = "Base de Cálculo".i18n();
            public static readonly string MeasurementById = "Tipo de Medição".i18n();
            public static readonly string UsageId = "Utilização Padrão".i18n();
            public static readonly string OcrCode = "Centro de Lucro 1".i18n();
            public static readonly string OcrCode2 = "Centro de Lucro 2".i18n();
            public static readonly string OcrCode3 = "Centro de Lucro 3".i18n();
            public static readonly string OcrCode4 = "Centro de Lucro 4".i18n();
            public static readonly string OcrCode5 = "Centro de Lucro 5".i18n();
            public static readonly string SourceId = "Origem".i18n();
            public static readonly string QuantityHired = "Quantidade de itens (entrega)".i18n();
            public static readonly string TreeType = "Estrutura".i18n();
            public static readonly string QuotationLineNum = "Nº linha cotação".i18n();
            public static readonly string GroupNum = "Cond Pgto".i18n();
            public static readonly string WhsCode = "Depósito".i18n();
            public static readonly string Delivered = "Entregue".i18n();
            public static readonly string PrjCode = "Projeto".i18n();
            public static readonly string U_KeyNfe = "Chave de Acesso".i18n();
            public static readonly string FinancialIndexId = "Índice Financeiro".i18n();
            public static readonly string Readjusted = "Reajustado".i18n();
            public static readonly string Segment = "Segmento".i18n();
            public static readonly string ParticipationPercent = "% Participação".i18n();
            public static readonly string ByParticipation = "Por Participação".i18n();
            public static readonly string SlpCode = "Responsável".i18n();
            public static readonly string ContractLineRefId = "Linha de Ref.".i18n();
            public static readonly string DocumentLineSheetId = "Cód. Linha de doc. planilha".i18n();
            public static readonly string DateBillingBase = "Data de faturamento base".i18n();
            public static readonly string DisagreedStatusId = "Distratado".i18n();
            public static readonly string LineProcessType = "Processo".i18n();
            public static readonly string ReadjustmentValueType = "Tipo do valor do reajuste".i18n();
            public static readonly string CardCode = "Parceiro".i18n();
            public static readonly string CardName = "Nome do Parceiro".i18n();
            public static readonly string UseListItems = "Utiliza Lista de Itens".i18n();
            public static readonly string DueDateBaseDay = "Dia base para vencimento".i18n();
            public static readonly string DateBillingBaseDay = "Dia base para faturamento".i18n();
            public static readonly string CalculationTypeId = "Tipo de Cálculo".i18n();
            public static readonly string ReferenceDate = "Referência Inicial".i18n();
            public static readonly string Guaranteed = "Garantido".i18n();
            public static readonly string GuaranteedSeq = "Sequência Gar.".i18n();
            public static readonly string WeightDefinition = "Def. Peso".i18n();
            public static readonly string Prorated = "Pro Rata".i18n();
            public static readonly string AutomaticBilling = "Faturamento Automático?".i18n();
            public static readonly string ProratedBaseValue = "Valor base pro rata".i18n();
            public static readonly string SaleRepRangeType = "Tipo de intervalo de valor".i18n();
            public static readonly string SaleReportValueSource = "Origem do valor do inf. de venda".i18n();
            public static readonly string SaleReportValueBase = "Valor base do inf. de venda".i18n();
            public static readonly string ChargeNegativeBalance = "Cobrar saldo negativo".i18n();
            public static readonly string ProductPriceSource = "Origem Preço Produto".i18n();
            public static readonly string GuaranteedMinimumType = "Garantido Mínimo".i18n();
            public static readonly string DistributionPercent = "% Distribuição".i18n();
            public static readonly string CondominiumIndexTypeId = "Índice de Cál. do Condomínio".i18n();
            public static readonly string GrossUpPercent = "% Gross Up".i18n();
            public static readonly string MonthlyLimit = "Limite Valor Mensal".i18n();
            public static readonly string HasParticipation = "Possui Participação".i18n();
        }

        /// <summary>
        /// The defaults (Quantity 1, TaxRate 100, measurement by value) are assigned before the
        /// handlers are attached, so they cause no recalculation and no validation. The changing
        /// handler gets its own list of field names and the changed handler a longer one. The same
        /// save handler covers both add and update.
        /// </summary>
        protected ContractLineAbstract(string tableName) : base(tableName, true)
        {
            Quantity = 1;
            TaxRate = 100;
            MeasurementByEnum = MeasurementByEnum.ByValue;
            PropertyChanging += ContractLine_PropertyChanging;
            PropertyChangingNotify = new List<string> { FieldsName.Quantity, FieldsName.LineTotalBalance, FieldsName.InicialBalance, FieldsName.InicialBalanceQuantity, FieldsName.PriceUnit, FieldsName.TaxRate };
            PropertyChanged += ContractLinePropertyChanged;
            PropertyChangedNotify = new List<string> { FieldsName.Quantity, FieldsName.LineTotalBalance, FieldsName.InicialBalance, FieldsName.InicialBalanceQuantity, FieldsName.PriceUnit, FieldsName.LineTotal, FieldsName.QuantityBalance, FieldsName.TaxRate, FieldsName.BillingType, FieldsName.RecurrenceType, FieldsName.BirthdayDate, FieldsName.DueDateBase};
            OnBeforeAdd += ContractLine_OnBeforeSave;
            OnBeforeUpdate += ContractLine_OnBeforeSave;
        }

        /// <summary>
        /// Shared validation for add and update. It throws on the first broken rule, so the order
        /// of the checks decides which message a user sees when several rules fail at once.
        /// JustUpdateHead bypasses all of it, including the Notes, segment and item checks.
        /// </summary>
        private void ContractLine_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            if (JustUpdateHead)
                return;

            Setting setting = Setting.GetSetting();
            // The contract is read fresh by ContractId on each save. The two flags are computed
            // before the null check below, so they are false when the contract is missing and the
            // exception that follows is the one reported.
            Contract contract = new ContractQuery().GetContractById(ContractId);
            var isCustomerContract = contract != null && contract.IsConstumerContract();
            var isProviderContract = contract != null && contract.IsProviderContract();

            // A new line is limited to 100 characters of Notes. The later check against the field
            // Size applies to every save.
            if (StateRecord == eState.New && Notes.Length > 100)
                throw new Exception("O campo notas não pode ultrapassar 100 caracteres.".i18n());

            // A line typed into the contract comes from the contract, as those it copies from requests and quotations
            // (the per-measurement report joins the line's source).
            if (StateRecord == eState.New && SourceEnum == LineSourceNum.None)
                SourceEnum = LineSourceNum.Contract;

            // For a new line, Id is usually still zero in this message.
            if (contract == null)
                throw new Exception("Contrato não informado para linha {0}".i18n(Id));

            // Only a customer contract with a non-null, empty apportionment list fails here. A
            // null list passes.
            if (contract.IsConstumerContract())
                if(Apportionments != null)
                    if (Apportionments.Count == 0)
                        throw new ArgumentException("Deve existir ao menos uma linha de rateio para a linha do contrato!".i18n());

            if (string.IsNullOrEmpty(MeasureUnitId))
                throw new ArgumentException("Unidade de Medida é obrigatório.".i18n());

            if (MeasurementById == 0)
                throw new ArgumentException("Tipo de Medição é obrigatório".i18n());

            // Usage is mandatory only when Verify.IsBrCompany reports a Brazilian company.
            if (UsageId == 0 && Verify.IsBrCompany())
                throw new ArgumentException("O campo utilização é obrigatório".i18n());

            // The project is required only when the setting ProjectInContract is on.
            if (setting.ProjectInContract && string.IsNullOrEmpty(PrjCode))
                throw new Exception("O campo Projeto na linha do contrato é obrigatório.".i18n());
            if (Segment.Length > 12)
                throw new Exception("Campo Segmento não pode conter mais que 12 caracteres. Total atual: [{0}]".i18n(Segment.Length));
            if (Notes.Length > m_Notes.Size)
                throw new Exception("Campo {0} não pode conter mais que {1} caracteres. Total atual: [{2}]".i18n(FieldsDescription.Notes, m_Notes.Size, Notes.Length));

            // Recurrence and measured-installment lines are billed per installment, so an initial
            // measurement of either kind is rejected for them.
            if (IsBillingByLineValue())
                if (InicialBalance != 0 || InicialBalanceQuantity != 0)
                    throw new Exception("Medição inicial ou Medição Inicial (Quantidade) não deve ser informada para itens com faturamento recorrente".i18n());
            if (string.IsNullOrEmpty(ItemCode))
                throw new Exception("Código do item não informado".i18n());

            // The distribution percent is enforced only on records that are not new. A new line
            // can be saved once without it.
            if (CalculationTypeEnum == CalculationTypeEnum.DistributionInvestor && DistributionPercent <= 0 && StateRecord != eState.New)
                    throw new Exception("Não foi informado o [% Distribuição] nos parametros do tipo de cálculo distribuição a investidores!".i18n());

            // These two bounds run on every save. The balance-based bounds further down run only
            // for new lines or for a pending contract.
            CheckIfInicialBalanceIsLowerThenLineTotal();
            CheckIfInicialQuantityIsLowerThenQuantityTotal();
            // A new DimensionService is created on each save and handed to the dimension check.
            CheckIfDimensionNeeded(setting, contract, new DimensionService());

            // Both contract kinds run the impeditive checks. A customer contract also needs a
            // warehouse for stock items. Any other contract forbids quantity-based measurement for
            // installment and recurrent billing.
            if (contract.IsConstumerContract())
            {
                CheckImpeditiveValidation();
                AssertStockControl();
            }
            else
            {
                CheckImpeditiveValidation();
                if (MeasurementByEnum != MeasurementByEnum.ByValue && IsBillingByContract())
                    throw new Exception("Linha de faturamento parcelado só pode ser medido por valor".i18n());

                if (MeasurementByEnum != MeasurementByEnum.ByValue && IsBillingByLineValue())
                    throw new Exception("Linha de faturamento recorrente só pode ser medido por valor".i18n());
            }

            // Passing false means a wrong readjustment type only throws; the field is not reset to
            // None.
            if (StateRecord.Equals(eState.New))
                ValidReadjustmentValueType(false);

            // The initial measurement is bounded by the line total, times InstallmentsTotal for
            // recurrent billing, when the line is new or when it is modified while the contract is
            // pending approval. Once approved, existing lines skip this bound.
            if (StateRecord.Equals(eState.New) || (IsModifyState() && contract.IsPendingApproval()))
            {
                ValidInitialBalance(InicialBalance);
                ValidInitialBalanceQuantity(InicialBalanceQuantity);
            }
            
            // Each of these checks throws on failure. isCustomerContract is false whenever the
            // contract is not a customer contract, which makes the customer-only options fail for
            // provider contracts.
            ValidCalculationType(false);
            ValidSaleRepType();
            ValidGuaranteedMinimumType(GuaranteedMinimumTypeEnum, isCustomerContract);
            ValidBillingCalculation(isCustomerContract);
            ValidGuaranteedFields(isCustomerContract);
            ValidChargeNegativeBalance(isCustomerContract);
            ValidNegotiatedLimit(isCustomerContract);
        }


        /// <summary>
        /// While true, the save handler returns at once, so only the raw field values are written.
        /// Toggle it with SetJustUpdateHead and SetNotJustUpdateHead.
        /// </summary>
        [Browsable(false)]
        public bool JustUpdateHead { get; private set; }

        /// <summary>
        /// While true, both change handlers return at once, so setting fields recomputes nothing.
        /// Use it for bulk loads, and reset it with SetNotUsePropertyEventsFalse before edits that
        /// rely on the recalculation.
        /// </summary>
        [Browsable(false)]
        public bool NotUsePropertyEvents { get; private set; }

        /// <summary>
        /// CardCode and CardName are plain properties with no TableAdapterField behind them.
        /// SetInstallmentIdentifields copies the card data from the contract, not from these.
        /// </summary>
        [Browsable(false)]
        public string CardCode { get; set; }

        [Browsable(false)]
        public string CardName { get; set; }

        [Browsable(false)]
        public string OcrCodeName { get; set; }

        [Browsable(false)]
        public string OcrCode2Name { get; set; }

        [Browsable(false)]
        public string OcrCode3Name { get; set; }

        [Browsable(false)]
        public string OcrCode4Name { get; set; }

        [Browsable(false)]
        public string OcrCode5Name { get; set; }

        [Browsable(false)]
        public int WeightDefinition { get; set; }

        /// <summary>
        /// Combined with installment billing in ShouldCalcCalcDaysProratedFromLastInst. That
        /// combination stops RefreshInstallments and SetQuantityOfInstallmentsByInterval, and is
        /// required by RefreshInstallmentsBy.
        /// </summary>
        [Browsable(false)]
        public bool CalcDaysProratedFromLastInst { get; set; }
        [Browsable(false)]
        public bool RefreshInstTotal { get; set; }

        public int SlpCode
        {
            get { return m_SlpCode.GetInt32(); }
            set { m_SlpCode.Value = value; }
        }

        [Browsable(false)]
        public int TreeType
        {
            get => m_TreeType.GetInt32();
            set => m_TreeType.Value = value;
        }

        public string WhsCode
        {
            get => m_WhsCode.GetString();
            set => m_WhsCode.Value = value;
        }

        /// <summary>
        /// Another view of the TreeType column, cast to the item tree type enum.
        /// </summary>
        [Browsable(false)]
        public BoItemTreeTypesEnum TreeTypeEnum
        {
            get => (BoItemTreeTypesEnum)m_TreeType.GetInt32();
            set => m_TreeType.Value = (int)value;
        }

        [Browsable(false)]
        public int QuotationLineNum
        {
            get => m_QuotationLineNum.GetInt32();
            set => m_QuotationLineNum.Value = value;
        }

        /// <summary>
        /// Chaining to the table-name constructor first applies the defaults and attaches the
        /// handlers, and only then does CopyBy bring over the values of the source line.
        /// </summary>
        protected ContractLineAbstract(ContractLineAbstract pContractLine) : this(pContractLine.TableName)
        {
            base.CopyBy(pContractLine);
        }

        /// <summary>
        /// Id and LineNum both carry IsPrimaryKey in their PropertyParams.
        /// </summary>
        [PropertyParams(IsPrimaryKey = true, Description = "Id")]
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        [PropertyParams(IsPrimaryKey = true, Description = "Linha do Contrato")]
        public int LineNum
        {
            get => m_LineNum.GetInt32();
            set => m_LineNum.Value = value;
        }

        public int ContractId
        {
            get => m_ContractId.GetInt32();
            set => m_ContractId.Value = value;
        }

        public string AlternateNumber { get; set; }

        public int SourceId
        {
            get => m_SourceId.GetInt32();
            set => m_SourceId.Value = value;
        }

        public int ContractAdditiveId
        {
            get => m_ContractAdditiveId.GetInt32();
            set => m_ContractAdditiveId.Value = value;
        }

        public int ContractAdditiveLineId
        {
            get => m_ContractAdditiveLineId.GetInt32();
            set => m_ContractAdditiveLineId.Value = value;
        }

        public int InstallmentsTotal
        {
            get { return m_InstallmentsTotal.GetInt32(); }
            set { m_InstallmentsTotal.Value = value; }
        }

        /// <summary>
        /// Shares the SourceId column. The save handler sets it to Contract for new lines that have
        /// no source.
        /// </summary>
        public LineSourceNum SourceEnum
        {
            get => (LineSourceNum)m_SourceId.GetInt32();
            set => m_SourceId.Value = (int)value;
        }
        /// <summary>
        /// Every assignment also runs SetLineTree, which queries the product tree of the item.
        /// Setting an item code therefore hits the database and can fill Lines.
        /// </summary>
        [Browsable(false)]
        public string ItemCode
        {
            get => m_ItemCode.GetString();
            set
            {
                m_ItemCode.Value = value;
                SetLineTree();
            }
        }

        [Browsable(false)]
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

        [Browsable(false)]
        public int MeasurementById
        {
            get => m_MeasurementById.GetInt32();
            set => m_MeasurementById.Value = value;
        }

        /// <summary>
        /// Writes through MeasurementById, so the save check that the id is non-zero applies to
        /// this enum too.
        /// </summary>
        public MeasurementByEnum MeasurementByEnum
        {
            get => (MeasurementByEnum)MeasurementById;
            set => MeasurementById = value.To<int>();
        }

        /// <summary>
        /// A change raises the Quantity branch of the changed handler, which first checks that
        /// Quantity is not below the initial measured quantity.
        /// </summary>
        [Browsable(false)]
        public decimal Quantity
        {
            get => m_Quantity.GetDecimal();
            set => m_Quantity.Value = value;
        }

        public decimal PriceUnit
        {
            get { return m_PriceUnit.GetDecimal(); }
            set { m_PriceUnit.Value = value; }
        }

        [Browsable(false)]
        public decimal LineTotal
        {
            get => m_LineTotal.GetDecimal();
            set => m_LineTotal.Value = value;
        }

        public string ApportionmentEffectiveId
        {
            get => m_ApportionmentEffectiveId.GetString();
            set => m_ApportionmentEffectiveId.Value = value;
        }

        [Browsable(false)]
        public decimal Guarantee
        {
            get { return m_Guarantee.GetDecimal(); }
            set { m_Guarantee.Value = value; }
        }

        public decimal QuantityBalance
        {
            get => m_QuantityBalance.GetDecimal();
            set => m_QuantityBalance.Value = value;
        }

        [Browsable(false)]
        public decimal LineTotalBalance
        {
            get => m_LineTotalBalance.GetDecimal();
            set => m_LineTotalBalance.Value = value;
        }

        public decimal InicialBalance
        {
            get { return m_InicialBalance.GetDecimal(); }
            set { m_InicialBalance.Value = value; }
        }

        public decimal InicialBalanceQuantity
        {
            get { return m_InicialBalanceQuantity.GetDecimal(); }
            set { m_InicialBalanceQuantity.Value = value; }
        }

        public bool Liberated
        {
            get => m_Liberated.GetBool();
            set => m_Liberated.Value = value;
        }

        public string Notes
        {
            get => m_Notes.GetString();
            set => m_Notes.Value = value;
        }

        [PropertyParams(LabelFormat = "{0:n0} %")]
        public decimal TaxRate
        {
            get { return m_TaxRate.GetDecimal(); }
            set { m_TaxRate.Value = value; }
        }

        [PropertyParams(LabelFormat = "{0:n6}")]
        public decimal TaxBase
        {
            get => m_TaxBase.GetDecimal();
            private set => m_TaxBase.Value = value;
        }

        public int UsageId
        {
            get { return m_UsageId.GetInt32(); }
            set { m_UsageId.Value = value; }
        }

        /// <summary>
        /// Still read by CheckIfDimensionNeeded for dimension 1. OcrCode2 to OcrCode5 feed
        /// dimensions 2 to 5.
        /// </summary>
        [Obsolete(ObsoleteMessages.OcrCodeMessage)]
        public string OcrCode
        {
            get => m_OcrCode.GetString();
            set => m_OcrCode.Value = value;
        }

        [Obsolete(ObsoleteMessages.OcrCodeMessage)]
        public string OcrCode2
        {
            get => m_OcrCode2.GetString();
            set => m_OcrCode2.Value = value;
        }

        [Obsolete(ObsoleteMessages.OcrCodeMessage)]
        public string OcrCode3
        {
            get => m_OcrCode3.GetString();
            set => m_OcrCode3.Value = value;
        }

        [Obsolete(ObsoleteMessages.OcrCodeMessage)]
        public string OcrCode4
        {
            get => m_OcrCode4.GetString();
            set => m_OcrCode4.Value = value;
        }

        [Obsolete(ObsoleteMessages.OcrCodeMessage)]
        public string OcrCode5
        {
            get => m_OcrCode5.GetString();
            set => m_OcrCode5.Value = value;
        }

        [Browsable(false)]
        public int RecurrenceType
        {
            get => m_RecurrenceType.GetInt32();
            set => m_RecurrenceType.Value = value;
        }

        public RecurrenceTypeEnum RecurrenceTypeEnum
        {
            get => (RecurrenceTypeEnum)m_RecurrenceType.GetInt32();
            set => m_RecurrenceType.Value = (int)value;
        }

        /// <summary>
        /// Setting the integer also forces measurement by value for Recurrence and
        /// MeasuredInstallment. Both this setter and the enum setter below clear AutomaticBilling
        /// unless the type is Installment.
        /// </summary>
        public int BillingType
        {
            get => m_BillingType.GetInt32();
            set
            {
                m_BillingType.Value = value;
                SetMeasumentByValue((BillingTypeEnum)value);
                ResetAutomaticBillingWhenNotInstallment();
            }
        }

        /// <summary>
        /// Unlike the integer setter, this one does not touch the measurement type.
        /// </summary>
        public BillingTypeEnum BillingTypeEnum
        {
            get => (BillingTypeEnum)m_BillingType.GetInt32();
            set
            {
                m_BillingType.Value = (int)value;
                ResetAutomaticBillingWhenNotInstallment();
            }
        }

        /// <summary>
        /// Writes the field directly rather than through the property. For example, switching from
        /// Installment to Recurrence turns AutomaticBilling off, while setting Installment leaves
        /// it as it was.
        /// </summary>
        void ResetAutomaticBillingWhenNotInstallment()
        {
            if (m_BillingType.GetInt32() != (int)BillingTypeEnum.Installment)
                m_AutomaticBilling.Value = false;
        }

        /// <summary>
        /// Only these two billing types force measurement by value. Every other type leaves the
        /// measurement type as it is.
        /// </summary>
        void SetMeasumentByValue(BillingTypeEnum value)
        {
            if (value == BillingTypeEnum.Recurrence
                || value == BillingTypeEnum.MeasuredInstallment)
                MeasurementByEnum = MeasurementByEnum.ByValue;
        }

        [Browsable(false)]
        public DateTime DueDateBase
        {
            get => m_DueDateBase.GetDateTime();
            set => m_DueDateBase.Value = value;
        }

        /// <summary>
        /// Nullable in the API, but filled from GetDateTime. WasInformedBirthdayDate compares it to
        /// DateTime.MinValue as its "not set" value.
        /// </summary>
        public DateTime? BirthdayDate
        {
            get => m_BirthdayDate.GetDateTime();
            set => m_BirthdayDate.Value = value;
        }

        public decimal QuantityHired
        {
            get => m_QuantityHired.GetDecimal();
            set => m_QuantityHired.Value = value;
        }

        public bool Delivered
        {
            get => m_Delivered.GetBool();
            set => m_Delivered.Value = value;
        }

        [Browsable(false)]
        public int FinancialIndexId
        {
            get => m_FinancialIndexId.GetInt32();
            set => m_FinancialIndexId.Value = value;
        }

        public bool Readjusted
        {
            get => m_Readjusted.GetBool();
            set => m_Readjusted.Value = value;
        }

        public string Segment
        {
            get => m_Segment.GetString();
            set => m_Segment.Value = value;
        }

        [Obsolete(ObsoleteMessages.ParticipationPercentMessage)]
        public decimal ParticipationPercent
        {
            get => m_ParticipationPercent.GetDecimal();
            set => m_ParticipationPercent.Value = value;
        }

        [Obsolete(ObsoleteMessages.ByParticipationMessage)]
        public bool ByParticipation
        {
            get => m_ByParticipation.GetBool();
            set => m_ByParticipation.Value = value;
        }

        public int ContractLineRefId
        {
            get => m_ContractLineRefId.GetInt32();
            set => m_ContractLineRefId.Value = value;
        }

        public int LineProcessType
        {
            get { return m_LineProcessType.GetInt32(); }
            set { m_LineProcessType.Value = value; }
        }

        public LineProcessTypeEnum LineProcessTypeEnum
        {
            get => (LineProcessTypeEnum)m_LineProcessType.GetInt32();
            set => m_LineProcessType.Value = (int)value;
        }

        [Browsable(false)]
        public decimal TaxCalcBase
        {
            get => m_TaxCalcBase.GetDecimal();
            set => m_TaxCalcBase.Value = value;
        }

        public int GroupNum
        {
            get => m_GroupNum.GetInt32();
            set => m_GroupNum.Value = value;
        }

        public string PrjCode
        {
            get => m_PrjCode.GetString();
            set => m_PrjCode.Value = value;
        }

        [Browsable(false)]
        public int DocumentLineSheetId
        {
            get { return m_DocumentLineSheetId.GetInt32(); }
            set { m_DocumentLineSheetId.Value = value; }
        }

        public DateTime DateBillingBase
        {
            get => m_DateBillingBase.GetDateTime();
            set => m_DateBillingBase.Value = value;
        }

        /// <summary>
        /// The setter is private. Change the status through DisagreedStatusEnum or
        /// UpdateDisagreementLine.
        /// </summary>
        public int DisagreedStatusId
        {
            get => m_DisagreedStatusId.GetInt32();
            private set => m_DisagreedStatusId.Value = value;
        }

        public DisagreementContractTypeEnum DisagreedStatusEnum
        {
            get => (DisagreementContractTypeEnum)DisagreedStatusId;
            set => DisagreedStatusId = value.To<int>(); 
        }

        public int ReadjustmentValueType
        {
            get => m_ReadjustmentValueType.GetInt32();
            set => m_ReadjustmentValueType.Value = value;
        }

        public ReadjustmentValueTypeEnum ReadjustmentValueTypeEnum
        {
            get => (ReadjustmentValueTypeEnum)ReadjustmentValueType;
            set => ReadjustmentValueType = (int)value;
        }

        [Browsable(false)]
        public int UseListItems
        {
            get { return m_UseListItems.GetInt32(); }
            set { m_UseListItems.Value = value; }
        }

        [Browsable(false)]
        public eYesNo UseListItemsEnum
        {
            get => (eYesNo)UseListItems;
            set => UseListItems = (int)value;
        }

        [Browsable(false)]
        public int DueDateBaseDay
        {
            get { return m_DueDateBaseDay.GetInt32(); }
            set { m_DueDateBaseDay.Value = value; }
        }

        [Browsable(false)]
        public int DateBillingBaseDay
        {
            get { return m_DateBillingBaseDay.GetInt32(); }
            set { m_DateBillingBaseDay.Value = value; }
        }

        [Browsable(false)]
        public int CalculationTypeId
        {
            get { return m_CalculationTypeId.GetInt32(); }
            set { m_CalculationTypeId.Value = value; }
        }

        [Browsable(false)]
        public CalculationTypeEnum CalculationTypeEnum
        {
            get => (CalculationTypeEnum)CalculationTypeId;
            set => CalculationTypeId = (int)value;
        }

        public DateTime ReferenceDate
        {
            get => m_ReferenceDate.GetDateTime();
            set => m_ReferenceDate.Value = value;
        }

        /// <summary>
        /// Guaranteed gates several options: the MinimumValue calculation type under installment
        /// billing, the minimum-value guaranteed type, and ChargeNegativeBalance.
        /// </summary>
        public bool Guaranteed
        {
            get { return m_Guaranteed.GetBoolean(); }
            set { m_Guaranteed.Value = value; }
        }

        [Obsolete(ObsoleteMessages.GuaranteedSeqMessage)]
        public int GuaranteedSeq
        {
            get { return m_GuaranteedSeq.GetInt32(); }
            set { m_GuaranteedSeq.Value = value; }
        }

        public bool Prorated
        {
            get { return m_Prorated.GetBoolean(); }
            set { m_Prorated.Value = value; }
        }
        public bool AutomaticBilling
        {
            get { return m_AutomaticBilling.GetBoolean(); }
            set { m_AutomaticBilling.Value = value; }
        }
        public decimal ProratedBaseValue
        {
            get { return m_ProratedBaseValue.GetDecimal(); }
            set { m_ProratedBaseValue.Value = value; }
        }

        public int SaleRepRangeType
        {
            get { return m_SaleRepRangeType.GetInt32(); }
            set { m_SaleRepRangeType.Value = value; }
        }

        public SaleRepRangeTypeEnum SaleRepRangeTypeEnum
        {
            get => (SaleRepRangeTypeEnum)SaleRepRangeType;
            set => SaleRepRangeType = (int)value;
        }

        public int SaleReportValueSource
        {
            get { return m_SaleReportValueSource.GetInt32(); }
            set { m_SaleReportValueSource.Value = value; }
        }

        public SaleReportValueSourceEnum SaleReportValueSourceEnum
        {
            get => (SaleReportValueSourceEnum)SaleReportValueSource;
            set => SaleReportValueSource = (int)value;
        }

        public decimal SaleReportValueBase
        {
            get { return m_SaleReportValueBase.GetDecimal(); }
            set { m_SaleReportValueBase.Value = value; }
        }

        public bool ChargeNegativeBalance
        {
            get { return m_ChargeNegativeBalance.GetBoolean(); }
            set { m_ChargeNegativeBalance.Value = value; }
        }

        public int ProductPriceSource
        {
            get { return m_ProductPriceSource.GetInt32(); }
            set { m_ProductPriceSource.Value = value; }
        }

        public ProductPriceSourceEnum ProductPriceSourceEnum
        {
            get => (ProductPriceSourceEnum)ProductPriceSource;
            set => ProductPriceSource = (int)value;
        }

        public int GuaranteedMinimumType
        {
            get { return m_GuaranteedMinimumType.GetInt32(); }
            set { m_GuaranteedMinimumType.Value = value; }
        }

        public decimal DistributionPercent
        {
            get { return m_DistributionPercent.GetDecimal(); }
            set { m_DistributionPercent.Value = value; }
        }

        public GuaranteedMinimumTypeEnum GuaranteedMinimumTypeEnum
        {
            get => (GuaranteedMinimumTypeEnum)GuaranteedMinimumType;
            set => GuaranteedMinimumType = (int)value;
        }

        public int CondominiumIndexTypeId
        {
            get => m_CondominiumIndexTypeId.GetInt32();
            set => m_CondominiumIndexTypeId.Value = value;
        }

        public CondominiumIndexTypeEnum CondominiumIndexTypeEnum
        {
            get => (CondominiumIndexTypeEnum)CondominiumIndexTypeId;
            set => CondominiumIndexTypeId = (int)value;
        }

        public decimal GrossUpPercent
        {
            get => m_GrossUpPercent.GetDecimal();
            set => m_GrossUpPercent.Value = value;
        }

        public decimal MonthlyLimit
        {
            get => m_MonthlyLimit.GetDecimal();
            set => m_MonthlyLimit.Value = value;
        }

        public bool HasParticipation
        {
            get => m_HasParticipation.GetBoolean();
            set => m_HasParticipation.Value = value;
        }


        /// <summary>
        /// Keeps the derived values consistent after a field changes. Each branch follows the same
        /// order: totals first, then the tax base, then the balances, and installment values last.
        /// UpdateInstallmentsValue hands this line to each installment only after the other figures
        /// have been recomputed. Fields in the notify list with no branch here, such as the
        /// balances, cause nothing.
        /// </summary>
        private void ContractLinePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (NotUsePropertyEvents)
                return;

            if (e.PropertyName == FieldsName.Quantity)
            {
                // Rejects a Quantity below InicialBalanceQuantity before anything is recomputed.
                CheckQuantityLessInitialBalanceQuantity();
                // Rounded to 6 places. For example, Quantity 3 × PriceUnit 12.5 gives LineTotal
                // 37.5. Set inside this handler, it does not run the LineTotal branch.
                LineTotal = Math.Round(Quantity * PriceUnit, 6);
                RefreshTaxBase();
                UpdateBalanceLine();
                UpdateInstallmentsValue();
            }
            else if (e.PropertyName == FieldsName.InicialBalance)
            {
                // A negative initial measurement throws before its quantity is derived from it.
                CheckIfValueLessZero(InicialBalance);
                UpdateInicialBalanceQuantity();
                UpdateBalanceLine();
                UpdateInstallmentsValue();
            }
            else if (e.PropertyName == FieldsName.InicialBalanceQuantity)
            {
                CheckIfValueLessZero(InicialBalanceQuantity);
                UpdateInicialBalance();
                UpdateBalanceLine();
                UpdateInstallmentsValue();
                // Unlike the value branch above, a change to the initial quantity also rebuilds
                // the installment list.
                RefreshInstallments();
            }
            else if (e.PropertyName == FieldsName.PriceUnit)
            {
                LineTotal = Math.Round(Quantity * PriceUnit, 6);
                RefreshTaxBase();
                // The initial value is derived from quantity × new price first. The initial
                // quantity is then derived back from that value, so both follow the price. For
                // example, a quantity of 2 at a new price of 15 gives a value of 30 and then a
                // quantity of 2 again.
                UpdateInicialBalance();
                UpdateBalanceLine();
                UpdateInicialBalanceQuantity();
                UpdateInstallmentsValue();
                RefreshInstallments();
            }
            else if (e.PropertyName == FieldsName.DueDateBase ||
                    e.PropertyName == FieldsName.BirthdayDate ||
                    e.PropertyName == FieldsName.BillingType ||
                    e.PropertyName == FieldsName.RecurrenceType)
            {
                // In prorated-from-last-installment mode, a birthday date change is ignored
                // entirely. Changes to the other date and billing fields still recompute balances,
                // but RefreshInstallments returns early in that mode.
                if (ShouldCalcCalcDaysProratedFromLastInst() && FieldsName.BirthdayDate.Equals(e.PropertyName))
                    return;

                RefreshInstallments();
                UpdateBalanceLine();
                UpdateInstallmentsValue();
            }
            else if (e.PropertyName == FieldsName.LineTotal)
            {
                // This reverses the Quantity × PriceUnit rule: LineTotal 100 with Quantity 4 gives
                // PriceUnit 25. With a Quantity of 0 the current PriceUnit is kept.
                if (Quantity != 0)
                    PriceUnit = LineTotal / Quantity;
                RefreshTaxBase();
                UpdateBalanceLine();
                UpdateInicialBalanceQuantity();
                UpdateInstallmentsValue();
            }
            else if (e.PropertyName == FieldsName.TaxRate)
            {
                RefreshTaxBase();
            }
        }

        /// <summary>
        /// Does nothing when the list is empty. Otherwise each installment gets the same value from
        /// GetInstallmentValue, used as both DocTotal and MinimumValue, and is marked modified so
        /// the change is persisted.
        /// </summary>
        void UpdateInstallmentsValue()
        {
            if (!ContainsInstallments())
                return;

            InstallmentList.ForEach(c =>
            {
                c.DocTotal = c.MinimumValue = c.GetInstallmentValue(this);
                c.SetModifyState();
            });
        }

        void CheckQuantityLessInitialBalanceQuantity()
        {
            if (Quantity < InicialBalanceQuantity)
                throw new Exception("A quantidade não pode ser menor que quantidade inicial medida".i18n());
        }


        /// <summary>
        /// Example: an initial quantity of 3 at a price of 20 gives an initial value of 60. A
        /// positive quantity with a zero price throws. A zero quantity gives 0 whatever the price.
        /// </summary>
        private void UpdateInicialBalance()
        {
            if (InicialBalanceQuantity > 0 && PriceUnit == 0) throw new Exception("Preço unitário não pode ser zero.".i18n());
            InicialBalance = InicialBalanceQuantity * PriceUnit;
        }

        /// <summary>
        /// Sets the disagreement status, marks the record modified and writes it at once through
        /// Update.
        /// </summary>
        public void UpdateDisagreementLine(DisagreementContractTypeEnum disagreementStatusEnum)
        {
            DisagreedStatusEnum = disagreementStatusEnum;
            SetModifyState();
            Update();
        }

        /// <summary>
        /// Example: an initial value of 25 at a price of 10 gives 2.5, rounded to 7 places. A zero
        /// or negative price yields 0, except that a positive initial value with a zero price
        /// throws.
        /// </summary>
        private void UpdateInicialBalanceQuantity()
        {
            if (InicialBalance > 0 && PriceUnit == 0) throw new Exception("Preço unitário não pode ser zero.".i18n());
            InicialBalanceQuantity = PriceUnit > 0 ? Math.Round(Convert.ToDecimal(InicialBalance / PriceUnit), 7) : 0;
        }

        private void CheckIfValueLessZero(decimal decimalValue)
        {
            if (decimalValue < 0)
                throw new Exception("Valor Negativo não é permitido".i18n());
        }

        /// <summary>
        /// The value bound is the single line total here. The larger recurrent bound lives in
        /// GetBalanceToValidMsrInitial.
        /// </summary>
        private void CheckIfInicialBalanceIsLowerThenLineTotal()
        {
            if (InicialBalance > LineTotal)
                throw new ArgumentException("A Medição Inicial não pode ser maior que o valor total da linha.".i18n());
        }

        /// <summary>
        /// Builds the component lines from the product tree lines whose Father is ItemCode. Removed
        /// lines and blank codes are skipped. An unsaved line (Id 0) is cleared first, so changing
        /// its item re-imports the components. A saved line keeps the Lines it already has, because
        /// entries are added only when the list is empty.
        /// </summary>
        internal void SetLineTree()
        {
            if (StateRecord == eState.Remove || string.IsNullOrEmpty(ItemCode))
                return;

            //Recriando a lista para trazer a opção de importar novamente os itens da ProductTree em atualizações
            if (Convert.ToDecimal(Id) == 0)
                Lines?.Clear(); 

            ProductTree productTreeSbo = new ProductTree(Connection.Instance.ConnectionParameter.CompanyDb);
            ProductTreeLine productTreeLineSbo = new ProductTreeLine(Connection.Instance.ConnectionParameter.CompanyDb);
            TableQuery query = new TableQuery(productTreeLineSbo);
            query.Where.Add(new QueryParam(productTreeLineSbo.Collumns[ProductTreeLine.FieldsName.Father], ItemCode));
            List<ProductTreeLine> linesProductTree = productTreeLineSbo.FillCollection<ProductTreeLine>(query);

            if (Lines.IsNullOrEmpty()) Lines = new List<ContractLineTree>();

            if (Lines.Count == 0)
            {
                foreach (var item in linesProductTree)
                {
                    ContractLineTree lineTree = DBContractOne.CreateObject<ContractLineTree>();
                    lineTree.ItemCode = item.Code;
                    lineTree.ItemName = item.ItemName;
                    lineTree.Quantity = item.Quantity;
                    lineTree.PriceUnit = item.Price;
                    // A component with a quantity of zero or less takes its price as the total.
                    // For example, quantity 0 and price 5 give 5, while quantity 2 and price 5
                    // give 10.
                    lineTree.LineTotal = lineTree.Quantity > 0 ? lineTree.PriceUnit * lineTree.Quantity : lineTree.PriceUnit;
     
                    Lines.Add(lineTree);
                }
            }
        }

        private void CheckIfInicialQuantityIsLowerThenQuantityTotal()
        {
            if (InicialBalanceQuantity > Quantity)
                throw new ArgumentException("A quantidade da Medição Inicial não pode ser maior que a quantidade total da linha.".i18n());
        }

        /// <summary>
        /// Three cases, chosen by billing type. Recurrent billing: Quantity 2, LineTotal 50 and 12
        /// installments give QuantityBalance 24 and LineTotalBalance 600. Calculated billing zeroes
        /// both balances. Otherwise, LineTotal 100, InicialBalance 30 and PriceUnit 10 give
        /// LineTotalBalance 70 and QuantityBalance 7.
        /// </summary>
        private void UpdateBalanceLine()
        {
            // Balances are recomputed while the record is new or modified. For other states the
            // stored balances are left as they are.
            if (IsModifyState() || IsEqualStateRecord(eState.New))
            {
                if (IsBillingByLineValue())
                {
                    QuantityBalance = Quantity * InstallmentsTotal;
                    LineTotalBalance = LineTotal * InstallmentsTotal;
                }
                else if (IsBillingByCalculation())
                {
                    SetBalanceZeroByCalculationBilling();
                }
                else
                {
                    LineTotalBalance = Math.Round(LineTotal - InicialBalance, 6);
                    // A zero or negative price is replaced by 1 so the division cannot fail. If
                    // the rounded result is exactly 0, the quantity balance falls back to Quantity
                    // − InicialBalanceQuantity.
                    decimal priceValid = (PriceUnit > 0 ? PriceUnit : 1);
                    decimal quantityBalance = Math.Round(LineTotalBalance / priceValid, 6);
                    QuantityBalance = Decimal.Zero.Equals(quantityBalance) ? (Quantity - InicialBalanceQuantity) : quantityBalance;
                }
            }
        }

        /// <summary>
        /// The check is repeated here, so calling this outside UpdateBalanceLine has no effect
        /// unless billing is by calculation.
        /// </summary>
        private void SetBalanceZeroByCalculationBilling()
        {
            if (IsBillingByCalculation())
                QuantityBalance = LineTotalBalance = 0;
        }

        /// <summary>
        /// Example: LineTotal 200 with TaxRate 50 gives a TaxBase of 100.00. TaxCalcBase subtracts
        /// Guarantee as it stands: a Guarantee of 10 gives 190.00. Both results are rounded to 2
        /// places.
        /// </summary>
        private void RefreshTaxBase()
        {
            TaxBase = Math.Round(LineTotal * (TaxRate / 100), 2);
            TaxCalcBase = Math.Round(LineTotal - Guarantee, 2);
        }

        /// <summary>
        /// Runs before a value is stored, so the incoming value is read from field.ValueNew. Events
        /// whose sender is not a TableAdapterField are ignored. The Quantity branch is empty.
        /// </summary>
        private void ContractLine_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (NotUsePropertyEvents)
                return;

            TableAdapterField field = sender as TableAdapterField;

            if (field == null)
                return;

            if (e.PropertyName == FieldsName.Quantity)
            {
            }
            else if (e.PropertyName == FieldsName.TaxRate)
            {
                // An invalid percentage throws here, before TaxRate is replaced.
                ValidationExtention.ThowExceptionIfNotPercentValue(field.ValueNew.To<decimal>());
            }
            else if (e.PropertyName == FieldsName.InstallmentsTotal)
            {
                InstallmentsTotal = field.ValueNew.To<int>();
            }
        }

        internal bool IsLibered()
        {
            return Liberated;
        }

        /// <summary>
        /// True only for a strictly positive value balance. A zero or negative balance counts as
        /// none.
        /// </summary>
        public bool HasBalance()
        {
            return LineTotalBalance > 0;
        }

        /// <summary>
        /// Skipped for a line with no contract (ContractId 0) or when the setting does not make
        /// dimensions mandatory. Otherwise dimensions 1 to 5 are checked one after another with the
        /// same message.
        /// </summary>
        public void CheckIfDimensionNeeded(Setting settings, Contract contract, DimensionService dimensionService)
        {
            if (ContractId == 0 || !settings.IsMandatoryDimensionContract)
                return;

            CompanySource companySource = contract.GetCompanySource();
            string exceptionMsg = "Centro de Custo é obrigatório na linha.".i18n();

            Contract.CheckDimension(dimensionService, 1, OcrCode, exceptionMsg);
            Contract.CheckDimension(dimensionService, 2, OcrCode2, exceptionMsg);
            Contract.CheckDimension(dimensionService, 3, OcrCode3, exceptionMsg);
            Contract.CheckDimension(dimensionService, 4, OcrCode4, exceptionMsg);
            Contract.CheckDimension(dimensionService, 5, OcrCode5, exceptionMsg);
        }

        /// <summary>
        /// Rebuilds the installments from scratch and returns true if any were produced. Any
        /// earlier list content is discarded, including installments loaded from storage. Recurrent
        /// billing steps by dates; other billing steps by count.
        /// </summary>
        public bool RefreshInstallments()
        {
            if (!WasInformedFieldsToRefresInstallment() || ShouldCalcCalcDaysProratedFromLastInst())
                return false;

            InstallmentList.Clear();

            if (IsBillingByLineValue())
                CreateInstalmentListByDateInterval();
            else
                CreateInstalmentListByQuantity();

            return !InstallmentList.IsEmpty();
        }


        /// <summary>
        /// Proceeds only for installment billing, with a real end date, while the
        /// prorated-from-last-installment mode is on. It then steps due dates up to finalDate
        /// rather than up to BirthdayDate.
        /// </summary>
        public bool RefreshInstallmentsBy(DateTime finalDate)
        {
            if (!(IsBillingByContract() && (!DateTime.MinValue.Equals(finalDate))) || !ShouldCalcCalcDaysProratedFromLastInst()) return false;
            InstallmentList.Clear();

            CreateInstalmentListByDateInterval(finalDate);

            return !InstallmentList.IsEmpty();
        }

        /// <summary>
        /// Requires a billing type, a non-zero InstallmentsTotal and a recurrence. Recurrent
        /// billing also needs a birthday date. Measurement billing never generates installments.
        /// Calculated billing normally fails on the count, since SetFieldsBillingByCalculation sets
        /// it to 0.
        /// </summary>
        bool WasInformedFieldsToRefresInstallment()
        {
            if (!WasInformedBillingType())
                return false;

            if (InstallmentsTotal == 0 || !WasInformedRecurrence())
                return false;

            if (IsBillingByLineValue() && (!WasInformedBirthdayDate() || !WasInformedRecurrence()))
                return false;

            if (IsBillingByMeasurement())
                return false;

            return true;
        }

        /// <summary>
        /// Only the date parts are compared. A due date on the end date itself, at any time of day,
        /// still counts.
        /// </summary>
        bool IsFirstDateLessOrEqualThanLastDate(DateTime firstDate, DateTime lastDate)
        {
            return firstDate.Date <= lastDate.Date;
        }

        /// <summary>
        /// Starts from an installment filled from this line and keeps adding the next one while its
        /// due date is on or before the birthday date. InstallmentsTotal then becomes the number
        /// produced. If the first due date already falls after the birthday date, the list stays
        /// empty and InstallmentsTotal keeps its old value.
        /// </summary>
        void CreateInstalmentListByDateInterval()
        {
            if (!WasInformedDueDate() || !WasInformedBirthdayDate())
                return;

            InstallmentList.Clear();
            Installment installment = DBContractOne.CreateObject<Installment>();
            installment.FillByContractLine(this);

            for (; IsFirstDateLessOrEqualThanLastDate(installment.DueDate, BirthdayDate.To<DateTime>()); installment = installment.GetNextInstallment(this))
            {
                InstallmentList.Add(installment);
            }

            if (!InstallmentList.IsEmpty())
            {
                InstallmentsTotal = InstallmentList.Count;
            }
        }

        /// <summary>
        /// Same stepping as above, bounded by finalDate. It needs only the base due date, not a
        /// birthday date.
        /// </summary>
        void CreateInstalmentListByDateInterval(DateTime finalDate)
        {
            if (!WasInformedDueDate() || DateTime.MinValue == finalDate)
                return;

            InstallmentList.Clear();
            Installment installment = DBContractOne.CreateObject<Installment>();
            installment.FillByContractLine(this);

            for (; IsFirstDateLessOrEqualThanLastDate(installment.DueDate, finalDate); installment = installment.GetNextInstallment(this))
            {
                InstallmentList.Add(installment);
            }

            if (!InstallmentList.IsEmpty())
                InstallmentsTotal = InstallmentList.Count;
        }

        /// <summary>
        /// Computes the count from the base due date and the birthday date, then rebuilds the
        /// installment list. It also requires an editable contract and valid dates on both ends,
        /// and does nothing in prorated-from-last-installment mode.
        /// </summary>
        public void SetQuantityOfInstallmentsByInterval(Contract contract)
        {
            if (!IsBillingByLineValue())
                return;

            if (!(IsBillingByContract()
                && contract.IsEditbale()
                && BirthdayDate.HasValue
                && Verify.IsValidDate(DueDateBase)
                && Verify.IsValidDate(BirthdayDate.To<DateTime>()))
                || ShouldCalcCalcDaysProratedFromLastInst())
                return;

            InstallmentsTotal = CalcQuantityOfInstallmentsByInterval(DueDateBase, BirthdayDate.To<DateTime>(), RecurrenceTypeEnum);
            RefreshInstallments();
        }

        /// <summary>
        /// Counts the due dates from dueDate up to birthdayDate, inclusive. The base date counts as
        /// the first. Each later date is computed from the original base date and its sequence
        /// number, not from the previous date. A base date after birthdayDate returns 0.
        /// </summary>
        int CalcQuantityOfInstallmentsByInterval(DateTime dueDate, DateTime birthdayDate, RecurrenceTypeEnum recurrenceTypeEnum)
        {
            int sequence = 1;
            int quantity = 0;
            DateTime dueDateAux = dueDate;
            Installment installment = new();

            while (IsFirstDateLessOrEqualThanLastDate(dueDateAux, birthdayDate))
            {
                sequence++;
                dueDateAux = installment.GetNextInstallmentDueDate(dueDate, sequence, recurrenceTypeEnum);
                quantity++;
            }

            return quantity;
        }

        /// <summary>
        /// DateTime.MinValue serves as "not set" for dates.
        /// </summary>
        bool WasInformedDueDate()
        {
            return DueDateBase != DateTime.MinValue;
        }

        /// <summary>
        /// A null BirthdayDate is not equal to DateTime.MinValue, so under this check it counts as
        /// set.
        /// </summary>
        bool WasInformedBirthdayDate()
        {
            return BirthdayDate != DateTime.MinValue;
        }

        /// <summary>
        /// Adds installments until the sequence passes InstallmentsTotal. The one whose sequence
        /// equals InstallmentsTotal gets its total set through SetDocTotalOfLastInstallment, so the
        /// final installment can differ from the others.
        /// </summary>
        void CreateInstalmentListByQuantity()
        {
            InstallmentList.Clear();
            Installment installment = DBContractOne.CreateObject<Installment>();
            installment.FillByContractLine(this);

            for (; !(installment.Sequence > InstallmentsTotal); installment = installment.GetNextInstallment(this))
            {
                if (installment.Sequence == InstallmentsTotal)
                    installment.SetDocTotalOfLastInstallment(this);

                InstallmentList.Add(installment);
            }
        }

        /// <summary>
        /// Replaces the list object itself and keeps InstallmentsTotal equal to its count.
        /// </summary>
        public void SetInstallments(List<Installment> listOfInstallments)
        {
            InstallmentList = listOfInstallments;
            InstallmentsTotal = InstallmentList.Count;
        }

        /// <summary>
        /// Returns the live list, so changes made by the caller affect this line.
        /// </summary>
        public List<Installment> GetInstallments()
        {
            return InstallmentList;
        }

        /// <summary>
        /// Returns a new list, without the closed installments.
        /// </summary>
        public List<Installment> GetInstallmentsDontClosed()
        {
            return InstallmentList.Where(x=>x.InstallmentStatusEnum != InstallmentStatusEnum.Closed).ToList();
        }

        public bool ListOfInstallmentsIsEmpty()
        {
            return InstallmentList.Count == 0;
        }

        public bool ContainsInstallments()
        {
            return InstallmentList.Count != 0;
        }

        /// <summary>
        /// Stamps each installment with the contract and line keys and the card of the contract.
        /// The state becomes New when the count changed, or Original otherwise. Run this after the
        /// line has its Id, since the Id is copied as it stands at the time of the call.
        /// </summary>
        protected void SetInstallmentIdentifields(Contract contract)
        {
            InstallmentList.ForEach(c =>
            {
                c.StateRecord = QuantityOfInstallmentsHasChanged ? eState.New : eState.Original;
                c.ContractId = ContractId;
                c.ContractLineId = Id;
                c.CardName = contract.CardName;
                c.CardCode = contract.CardCode;
            });
        }

        /// <summary>
        /// A new line with installment or recurrent billing is the case where the installments
        /// still have to be added.
        /// </summary>
        public bool IsInstallmentToAdd()
        {
            return Verify.IsEqualStateRecord(this, eState.New) && (IsBillingByContract() || IsBillingByLineValue());
        }

        /// <summary>
        /// Run for every contract kind during save. The first failing assertion throws, in this
        /// order: billing type, recurrence, recurrence for measurement, installment count, single
        /// installment.
        /// </summary>
        public void CheckImpeditiveValidation()
        {
            AssertBillingTypeIsNotNone();
            AssertRecurenceIsNotNone();
            AssertRecurrenceType();
            AssertInstallmentQuantityIsNotZero();
            AssertInstallmentsQuantityForSingleInstallment();
        }

        /// <summary>
        /// Installment and recurrent billing need at least one installment. Measurement billing
        /// must have none.
        /// </summary>
        void AssertInstallmentQuantityIsNotZero()
        {
            if ((IsBillingByContract() || IsBillingByLineValue()) && InstallmentsTotal == 0)
                throw new Exception("Informe a quantidade de parcelas".i18n());

            if (IsBillingByMeasurement() && InstallmentsTotal > 0)
                throw new Exception("Faturamento por medição não pode possuir parcelas.".i18n());
        }

        /// <summary>
        /// Lines marked for removal are exempt from both checks. Usage is enforced only for a
        /// Brazilian company.
        /// </summary>
        public void CheckImpeditiveLineItensForApportionment()
        {
            if (Quantity == 0 && StateRecord != eState.Remove)
                throw new Exception("Quantidade não informada".i18n());

            if (UsageId == 0 && StateRecord != eState.Remove && Verify.IsBrCompany())
                throw new Exception("Utilização não informada".i18n());
        }

        void AssertRecurenceIsNotNone()
        {
            if (!WasInformedRecurrence())
                throw new Exception("Informe a recorrência".i18n());
        }

        bool WasInformedRecurrence()
        {
            return RecurrenceTypeEnum != RecurrenceTypeEnum.None;
        }

        void AssertBillingTypeIsNotNone()
        {
            if (!WasInformedBillingType())
                throw new Exception("Informe o tipo de faturamento".i18n());
        }

        bool WasInformedBillingType()
        {
            return BillingTypeEnum != BillingTypeEnum.None;
        }

        /// <summary>
        /// Measurement billing accepts only None or NoRecurrence. Any other recurrence throws.
        /// </summary>
        public void AssertRecurrenceType()
        {
            if (IsBillingByMeasurement() && !IsNoRecurrence() && WasInformedRecurrence())
                throw new Exception("Faturamento por medição não possue recorrência.".i18n());
        }

        /// <summary>
        /// NoRecurrence limits the count to 1. For example, InstallmentsTotal 2 with NoRecurrence
        /// throws.
        /// </summary>
        public void AssertInstallmentsQuantityForSingleInstallment()
        {
            if (IsNoRecurrence() && InstallmentsIsGreaterOne())
                throw new Exception("Itens sem recorrência devem conter apenas uma parcela".i18n());
        }

        public bool IsDisagreementNone()
        {
            return DisagreementContractTypeEnum.None.Equals(DisagreedStatusEnum);
        }

        public bool IsDisagreementParcial()
        {
            return DisagreementContractTypeEnum.Parcial.Equals(DisagreedStatusEnum);
        }

        public bool IsDisagreementTotal()
        {
            return DisagreementContractTypeEnum.Total.Equals(DisagreedStatusEnum);
        }

        public bool IsDisagreementConclusion()
        {
            return DisagreementContractTypeEnum.Conclusion.Equals(DisagreedStatusEnum);
        }

        /// <summary>
        /// Total and Conclusion are grouped together, and Parcial with None below.
        /// </summary>
        public bool IsDisagreementTotalOrConclusion()
        {
            return IsDisagreementTotal() || IsDisagreementConclusion();
        }

        public bool IsDisagreementParcialOrNone()
        {
            return IsDisagreementParcial() || IsDisagreementNone();
        }

        bool InstallmentsIsGreaterOne()
        {
            return InstallmentsTotal > 1;
        }

        public bool IsNoRecurrence()
        {
            return RecurrenceTypeEnum == RecurrenceTypeEnum.NoRecurrence;
        }

        public bool IsBillingByMeasurement()
        {
            return BillingTypeEnum.Measurement.Equals(BillingTypeEnum);
        }

        /// <summary>
        /// Recurrence and MeasuredInstallment are billed per installment from the line value.
        /// Several methods treat the two alike for balances, bounds and date stepping.
        /// </summary>
        public bool IsBillingByLineValue()
        {
            return IsBillingByRecurrence() || IsBillingByMeasuredInstallment();
        }

        public bool IsBillingByContract()
        {
            return BillingTypeEnum.Installment.Equals(BillingTypeEnum);
        }

        public bool IsBillingByCalculation()
        {
            return BillingTypeEnum.Calculation.Equals(BillingTypeEnum);
        }

        public bool IsBillingByRecurrence()
        {
            return BillingTypeEnum.Recurrence.Equals(BillingTypeEnum);
        }
        public bool IsBillingByMeasuredInstallment()
        {
            return BillingTypeEnum.MeasuredInstallment.Equals(BillingTypeEnum);
        }
        /// <summary>
        /// These predicates test the range type and value source of the line itself. The overloads
        /// below test a value passed in by the caller instead.
        /// </summary>
        public bool IsSaleRepRangeTypeNone()
        {
            return SaleRepRangeTypeEnum.None.Equals(SaleRepRangeTypeEnum);
        }
        public bool IsSaleRepRangeTypeOneValueRange()
        {
            return SaleRepRangeTypeEnum.OneValueRange.Equals(SaleRepRangeTypeEnum);
        }
        public bool IsSaleRepRangeTypeEachValueRange()
        {
            return SaleRepRangeTypeEnum.EachValueRange.Equals(SaleRepRangeTypeEnum);
        }
        public bool IsSaleRepValueSourceNone()
        {
            return SaleReportValueSourceEnum.None.Equals(SaleReportValueSourceEnum);
        }
        public bool IsSaleRepValueSourcePercAboutSaleReport()
        {
            return SaleReportValueSourceEnum.PercentageAboutSaleReport.Equals(SaleReportValueSourceEnum);
        }
        public bool IsSaleRepValueSourceFixedValue()
        {
            return SaleReportValueSourceEnum.FixedValue.Equals(SaleReportValueSourceEnum);
        }
        public bool IsSaleRepValueSourceHighestValue()
        {
            return SaleReportValueSourceEnum.HighestValue.Equals(SaleReportValueSourceEnum);
        }

        /// <summary>
        /// Lets callers test a value source that has not been stored on the line.
        /// </summary>
        public bool IsSaleRepValueSourceNone(SaleReportValueSourceEnum valueSource)
        {
            return SaleReportValueSourceEnum.None.Equals(valueSource);
        }

        public bool IsSaleRepValueSourcePercAboutSaleReport(SaleReportValueSourceEnum valueSource)
        {
            return SaleReportValueSourceEnum.PercentageAboutSaleReport.Equals(valueSource);
        }
        public bool IsSaleRepValueSourceFixedValue(SaleReportValueSourceEnum valueSource)
        {
            return SaleReportValueSourceEnum.FixedValue.Equals(valueSource);
        }
        public bool IsSaleRepValueSourceHighestValue(SaleReportValueSourceEnum valueSource)
        {
            return SaleReportValueSourceEnum.HighestValue.Equals(valueSource);
        }

        /// <summary>
        /// Both sides are rounded to 6 places before comparing. For example, 99.9999996 rounds to
        /// 100.000000 and matches a balance of 100.
        /// </summary>
        public void VerifyTotalInstallments(decimal totalInstallments)
        {
            if (Math.Round(totalInstallments, 6) != Math.Round(LineTotalBalance, 6))
                throw new Exception("Acumulado do total de parcelas é diferente do valor do item".i18n());
        }

        /// <summary>
        /// The database lookup runs only when WhsCode is empty, because of the short-circuit.
        /// </summary>
        void AssertStockControl()
        {
            if (string.IsNullOrEmpty(WhsCode) && ControlsStock(ItemCode))
                throw new ArgumentException("Depósito é obrigatório.".i18n());
        }

        /// <summary>
        /// Queries items with this code and InvntItem equal to "Y". Any match counts as
        /// stock-controlled.
        /// </summary>
        public bool ControlsStock(string itemCode)
        {
            Item itemSbo = new Item(Connection.Instance.ConnectionParameter.CompanyDb);
            TableQuery query = new TableQuery(itemSbo);
            query.Where.Add(new QueryParam(itemSbo.Collumns[Item.FieldsName.ItemCode], itemCode));
            query.Where.Add(new QueryParam(itemSbo.Collumns[Item.FieldsName.InvntItem], eCondition.Equal, "Y"));

            return itemSbo.FillCollection<Item>(query).Count > 0;
        }

        /// <summary>
        /// Applies the currency to the installments already in the list. Installments generated
        /// later are not covered by this call.
        /// </summary>
        public void SetCurrency(string currency)
        {
            foreach (var installment in InstallmentList)
            {
                installment.Currency = currency;
            }
        }

        /// <summary>
        /// Builds a new list on each call: 13 pairs of column name and label, in display order.
        /// </summary>
        public List<KeyValuePair<string, string>> GetFieldsToReport()
        {
            List<KeyValuePair<string, string>> listFieldsToReport = new()
            {
                new KeyValuePair<string, string>(FieldsName.Id, FieldsDescription.Id),
                new KeyValuePair<string, string>(FieldsName.LineNum, FieldsDescription.LineNum),
                new KeyValuePair<string, string>(FieldsName.ItemCode, FieldsDescription.ItemCode),
                new KeyValuePair<string, string>(FieldsName.ItemName, FieldsDescription.ItemName),
                new KeyValuePair<string, string>(FieldsName.Quantity, FieldsDescription.Quantity),
                new KeyValuePair<string, string>(FieldsName.PriceUnit, FieldsDescription.PriceUnit),
                new KeyValuePair<string, string>(FieldsName.LineTotal, FieldsDescription.LineTotal),
                new KeyValuePair<string, string>(FieldsName.QuantityBalance, FieldsDescription.QuantityBalance),
                new KeyValuePair<string, string>(FieldsName.LineTotalBalance, FieldsDescription.LineTotalBalance),
                new KeyValuePair<string, string>(FieldsName.DueDateBase, FieldsDescription.DueDateBase),
                new KeyValuePair<string, string>(FieldsName.BirthdayDate, FieldsDescription.BirthdayDate),
                new KeyValuePair<string, string>(FieldsName.InstallmentsTotal, FieldsDescription.InstallmentsTotal),
                new KeyValuePair<string, string>(FieldsName.Liberated, FieldsDescription.Liberated)
            };

            return listFieldsToReport;
        }

        /// <summary>
        /// Only children still in the Original state are moved to the given state. Children already
        /// New, modified or removed keep their state. All four lists must be non-null, since none
        /// of them is checked.
        /// </summary>
        public void ChangeStateRecordForNewLines(eState state)
        {
            foreach (var installment in InstallmentList)
            {
                if (installment.StateRecord == eState.Original)
                    installment.StateRecord = state;
            }

            foreach (var apportionment in Apportionments)
            {
                if (apportionment.StateRecord == eState.Original)
                    apportionment.StateRecord = state;
            }

            foreach (var line in Lines)
            {
                if (line.StateRecord == eState.Original)
                    line.StateRecord = state;
            }

            foreach (var item in LineItems)
            {
                if (item.StateRecord == eState.Original)
                    item.StateRecord = state;
            }
        }

        /// <summary>
        /// Any measurement type other than ByQuantity counts here, including one left unset.
        /// </summary>
        public bool IsNotMeasurementByQuantity() => this.MeasurementByEnum != MeasurementByEnum.ByQuantity;

        public bool IsMeasurementByValue() => MeasurementByEnum.ByValue.Equals(MeasurementByEnum);

        public bool IsMeasurementByQuantity() => MeasurementByEnum.ByQuantity.Equals(MeasurementByEnum);

        public bool IsPriceGuarantee() => LineProcessTypeEnum == LineProcessTypeEnum.PriceGuarantee;

        public bool IsPriceList() => ReadjustmentValueTypeEnum == ReadjustmentValueTypeEnum.PriceList;

        /// <summary>
        /// The chained assignment sets InicialBalance first and then InicialBalanceQuantity. Each
        /// assignment goes through its property like any other write to it.
        /// </summary>
        public void SetInitialBalanceZero()
        {
            InicialBalanceQuantity = InicialBalance = 0;
        }

        public bool IsReadjustmentValueTypeNone() => ReadjustmentValueTypeEnum.None.Equals(ReadjustmentValueTypeEnum);

        /// <summary>
        /// A line is readjustable when it is not a price guarantee and still has a positive value
        /// balance.
        /// </summary>
        public bool IsValidLineToReadjust() => !IsPriceGuarantee() && LineTotalBalance > 0;

        public bool IsCondominiumIndexTypeNone() => CondominiumIndexTypeEnum.None.Equals(CondominiumIndexTypeEnum);
        public bool IsCondominiumIndexTypeCommonCharges() => CondominiumIndexTypeEnum.CommonCharges.Equals(CondominiumIndexTypeEnum);
        public bool IsCondominiumIndexTypeCondominiumFee() => CondominiumIndexTypeEnum.CondominiumFee.Equals(CondominiumIndexTypeEnum);


        /// <summary>
        /// A readjustment type is allowed only for recurrent billing. With setNone the field is
        /// cleared before the exception, so the caller gets the error and a reset value together.
        /// </summary>
        public void ValidReadjustmentValueType(bool setNone)
        {
            if (!IsBillingByLineValue() && !IsReadjustmentValueTypeNone())
            {
                if (setNone)
                    ReadjustmentValueTypeEnum = ReadjustmentValueTypeEnum.None;

                throw new Exception("Tipo do valor do reajuste não deve ser informado quando tipo de faturamento não for recorrente.".i18n());
            }
        }

        /// <summary>
        /// The bound comes from GetBalanceToValidMsrInitial. Equal values pass; only a strictly
        /// larger initial value throws.
        /// </summary>
        public void ValidInitialBalance(decimal initialBalance)
        {
            decimal valueToValid = GetBalanceToValidMsrInitial();

            if (initialBalance > valueToValid)
                throw new Exception("Valor da medição inicial não pode ser superior ao saldo da linha".i18n());
        }

        public void ValidInitialBalanceQuantity(decimal initialBalanceQuantity)
        {
            decimal valueToValid = GetQuantityBalanceToValidMsrInitial();

            if (initialBalanceQuantity > valueToValid)
                throw new Exception("Quantidade da medição inicial não pode ser superior ao saldo quantidade da linha".i18n());
        }

        /// <summary>
        /// For measurement or installment billing, the bound is the line total. For recurrent
        /// billing it is the total times the count: LineTotal 50 with 12 installments allows up to
        /// 600. Calculated billing returns 0, so any positive initial value is rejected.
        /// </summary>
        public decimal GetBalanceToValidMsrInitial()
        {
            switch (BillingTypeEnum)
            {
                case BillingTypeEnum.Measurement: return LineTotal;
                case BillingTypeEnum.Installment: return LineTotal;
                case BillingTypeEnum.Recurrence: return LineTotal * InstallmentsTotal;
                case BillingTypeEnum.MeasuredInstallment: return LineTotal * InstallmentsTotal;
                default: return 0;
            }
        }

        /// <summary>
        /// Same rule for quantities: Quantity 2 with 12 recurrent installments allows up to 24.
        /// </summary>
        public decimal GetQuantityBalanceToValidMsrInitial()
        {
            switch (BillingTypeEnum)
            {
                case BillingTypeEnum.Measurement: return Quantity;
                case BillingTypeEnum.Installment: return Quantity;
                case BillingTypeEnum.Recurrence: return Quantity * InstallmentsTotal;
                case BillingTypeEnum.MeasuredInstallment: return Quantity * InstallmentsTotal;
                default: return 0;
            }
        }

        /// <summary>
        /// Recomputes the date terms of each installment from the ReferenceDate of the line.
        /// </summary>
        public void RefreshInstallmentDateTerms()
        {
            foreach (var installment in InstallmentList)
                installment.RefreshInstallmentDateTerms(ReferenceDate);
        }

        public bool ShouldCalcCalcDaysProratedFromLastInst()
        {
            return CalcDaysProratedFromLastInst && IsBillingByContract();
        }

        public bool IsCalculationTypeNone() => CalculationTypeEnum.None.Equals(CalculationTypeEnum);

        public bool IsCalculationTypeSpreadSheet() => CalculationTypeEnum.SpreadSheet.Equals(CalculationTypeEnum);

        public bool IsCalculationTypeExpression() => CalculationTypeEnum.Expression.Equals(CalculationTypeEnum);

        public bool IsCalculationTypeReport() => CalculationTypeEnum.Report.Equals(CalculationTypeEnum);

        public bool IsCalculationTypeExpApportionment() => CalculationTypeEnum.ExpenseApportionment.Equals(CalculationTypeEnum);

        public bool IsCalculationTypeMinimumValue() => CalculationTypeEnum.MinimumValue.Equals(CalculationTypeEnum);

        public bool IsCalculationTypeDistributionInvestor() => CalculationTypeEnum.DistributionInvestor.Equals(CalculationTypeEnum);

        public bool IsProductPriceSourceNone() => ProductPriceSourceEnum.None.Equals(ProductPriceSourceEnum);

        public bool IsProductPriceSourceCalculationFactor() => ProductPriceSourceEnum.CalculationFactor.Equals(ProductPriceSourceEnum);

        public bool IsProductPriceSourceAreaTotal() => ProductPriceSourceEnum.AreaTotal.Equals(ProductPriceSourceEnum);

        public bool CanUseExpressionParam() => IsBillingByCalculation() && IsCalculationTypeExpression() && !ChargeNegativeBalance;

        public bool IsGuaranteedMinimumTypeNone() => GuaranteedMinimumTypeEnum.None.Equals(GuaranteedMinimumTypeEnum);

        public bool IsGuaranteedMinimumTypeMinimumValue() => GuaranteedMinimumTypeEnum.MinimumValue.Equals(GuaranteedMinimumTypeEnum);

        /// <summary>
        /// Prepares a line switched to calculated billing. The initial measurement is cleared, the
        /// count is set to 0 and the recurrence to monthly. Unsaved installments are dropped, and
        /// the saved ones are marked for removal, which ValidBillingCalculation then accepts.
        /// </summary>
        public void SetFieldsBillingByCalculation()
        {
            if (!IsBillingByCalculation())
                return;

            SetInitialBalanceZero();
            InstallmentsTotal = 0;
            RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly;
            //excluindo as novas parcelas
            InstallmentList.RemoveAll(c => eState.New.Equals(c.StateRecord));
            //ajustando lista de parcelas para remover as antigas
            InstallmentList.ForEach(c => c.StateRecord = eState.Remove);
        }

        /// <summary>
        /// Only these three calculation types set the measurement type. The others leave it
        /// unchanged.
        /// </summary>
        public void SetFieldsByCalculationType()
        {
            switch (CalculationTypeEnum)
            {
                case CalculationTypeEnum.SpreadSheet:
                    MeasurementByEnum = MeasurementByEnum.ByQuantity;
                    break;
                case CalculationTypeEnum.Report:
                    MeasurementByEnum = MeasurementByEnum.ByValue;
                    break;
                case CalculationTypeEnum.Expression:
                    MeasurementByEnum = MeasurementByEnum.ByValue;
                    break;
            }
        }

        /// <summary>
        /// Under installment billing, only None or MinimumValue with Guaranteed pass. Any other
        /// type falls to the else branch and throws there as non-calculated. Calculated billing
        /// rejects MinimumValue. Every other billing type requires None. With setNone, the type is
        /// cleared before each throw.
        /// </summary>
        public void ValidCalculationType(bool setNone)
        {
            if (IsBillingByContract() && IsCalculationTypeMinimumValue())
            {
                if (!Guaranteed)
                {
                    if (setNone)
                        CalculationTypeEnum = CalculationTypeEnum.None;

                    throw new Exception("Tipo de cálculo \"Valor Mínimo\" disponível apenas para faturamento parcelado e garantido.".i18n());
                }
            }
            else
            {
                var calculationTypeDesc = GetCalculationTypeDesc();
                if (IsBillingByCalculation() && IsCalculationTypeMinimumValue())
                {
                    if (setNone)
                        CalculationTypeEnum = CalculationTypeEnum.None;

                    throw new Exception("Tipo de cálculo \"Valor Mínimo\" disponível apenas para faturamento parcelado.".i18n());
                }
                else if (!IsBillingByCalculation() && !IsCalculationTypeNone())
                {
                    if (setNone)
                        CalculationTypeEnum = CalculationTypeEnum.None;

                    throw new Exception("Tipo de cálculo {0} disponível apenas para faturamento calculado.".i18n(calculationTypeDesc));
                }
            }
        }
        
        /// <summary>
        /// Allowed for calculated billing with the sales report type, or for any calculation id
        /// that is not a defined CalculationTypeEnum value, whatever the billing type.
        /// </summary>
        public bool CanUseSaleRepRange()
        {
            return (IsBillingByCalculation() && IsCalculationTypeReport()) || IsCalculationTypeManual();
        }

        /// <summary>
        /// An id with no matching enum member counts as user-defined.
        /// </summary>
        public bool IsCalculationTypeManual()
        {
            var isCalculationTypeFromSystem = System.Enum.IsDefined(typeof(CalculationTypeEnum), CalculationTypeId);
            return !isCalculationTypeFromSystem;
        }

        public void ValidSaleRepType()
        {
            if (!IsSaleRepRangeTypeNone() && !CanUseSaleRepRange())
                throw new Exception("Tipo de intervalo de valor disponível apenas para itens faturados por \"Cálculo\" e tipo de cálculo \"Informativo de Venda\" ou definido pelo usuário.".i18n());
        }

        /// <summary>
        /// A null or empty negotiation list passes. Otherwise the contract must be a customer
        /// contract, and the line must be calculated, use an expression, and not charge a negative
        /// balance.
        /// </summary>
        public void ValidNegotiatedLimit(bool isCustomerContract)
        {
            if (Negotiations is not null && Negotiations.Any())
            {
                if (!isCustomerContract)
                    throw new Exception("Definição de limite negociado disponível apenas para contratos de cliente.".i18n());

                if (!CanUseExpressionParam())
                    throw new Exception("Definição de limite negociado permitido apenas para faturamento calculado, com tipo de cálculo expressão e que não cobre saldo negativo".i18n());
            }
        }

        /// <summary>
        /// Tests the type passed in rather than the field. The save handler passes the line's own
        /// type. Only MinimumValue is constrained.
        /// </summary>
        public void ValidGuaranteedMinimumType(GuaranteedMinimumTypeEnum guaranteedMinimumTypeEnum, bool isCustomerContract)
        {
            if (GuaranteedMinimumTypeEnum.MinimumValue.Equals(guaranteedMinimumTypeEnum))
            {
                if (!isCustomerContract)
                    throw new Exception("Garantido mínimo (Valor mínimo) disponível apenas para contratos de cliente.".i18n());

                if (!(IsBillingByCalculation() && IsCalculationTypeExpression()) || !Guaranteed)
                    throw new Exception("Garantido mínimo (Valor mínimo) disponível apenas para faturamento calculado e tipo de cálculo expressão garantido.".i18n());
            }
        }

        /// <summary>
        /// Rejects user-created calculation types on provider contracts. The save handler does not
        /// call this method.
        /// </summary>
        public void ValidCalculationTypeFromSystem(bool isProviderContract)
        {
            if (isProviderContract
                && !CalculationType.IsFromSystem(CalculationTypeId))
                throw new Exception("Tipo de cálculo criado pelo usuário disponível apenas para contratos de cliente.".i18n());
        }

        /// <summary>
        /// A null or zero calculation id returns false without asking CalculationType.
        /// </summary>
        public bool CalculationTypeIsFromuUserOrDistribution()
        {
            if(Verify.IsNullOrZero(CalculationTypeId))
                return false;

            return CalculationType.IsFromUserOrDistributionInvestor(CalculationTypeId);
            
        }


        /// <summary>
        /// Applies only to calculated billing. The line must have no count and no installment other
        /// than those marked Remove, no initial measurement, a recurrence other than NoRecurrence,
        /// a calculation type and a reference date. Each type adds its own measurement and price or
        /// quantity rules.
        /// </summary>
        public void ValidBillingCalculation(bool isCustomerContract)
        {
            if (!IsBillingByCalculation())
                return;

            if (!0.Equals(InstallmentsTotal) || InstallmentList.Any(c => !eState.Remove.Equals(c.StateRecord)))
                throw new Exception("Faturamento por cálculo não pode ter parcelas".i18n());

            if (!decimal.Zero.Equals(InicialBalance) || !decimal.Zero.Equals(InicialBalanceQuantity))
                throw new Exception("Faturamento por cálculo não pode ter medição inicial".i18n());

            if (IsNoRecurrence())
                throw new Exception("Faturamento por cálculo deve conter recorrência".i18n());

            if (IsCalculationTypeNone())
                throw new Exception("É necessário informar tipo de cálculo quando faturamento for calculado.".i18n());

            if (IsCalculationTypeSpreadSheet())
            {
                if (!IsMeasurementByQuantity())
                    throw new Exception("É necessário informar tipo de medição [Quantidade] quando tipo de cálculo for [Planilha]".i18n());

                if (decimal.Zero.Equals(PriceUnit))
                    throw new Exception("É necessário informar preço quando tipo de cálculo for planilha.".i18n());
            }

            if (IsCalculationTypeExpression())
            {
                if (!IsMeasurementByValue())
                    throw new Exception("É necessário informar tipo de medição [Valor] quando tipo de cálculo for [Expressão]".i18n());

                if (decimal.Zero.Equals(PriceUnit))
                    throw new Exception("É necessário informar preço quando tipo de cálculo for expressão.".i18n());
            }

            if (IsCalculationTypeReport())
            {
                if (!IsMeasurementByValue())
                    throw new Exception("É necessário informar tipo de medição [Valor] quando tipo de cálculo for [Informativo de Venda]".i18n());

                if (Quantity <= 0)
                    throw new Exception("É necessário informar quantidade quando tipo de cálculo for informativo de venda.".i18n());
            }

            if (IsCalculationTypeExpApportionment())
            {
                if (!isCustomerContract)
                    throw new Exception("Tipo de cálculo [Rateio de Despesas] disponível apenas para contratos de cliente".i18n());

                if (!IsMeasurementByValue())
                    throw new Exception("É necessário informar tipo de medição [Valor] quando tipo de cálculo for [Rateio de Despesas]".i18n());
            }

            if (DateTime.MinValue.Equals(ReferenceDate))
                throw new Exception("É necessário informar referência inicial quando o tipo de faturamento for cálculo".i18n());
        }

        /// <summary>
        /// A guaranteed line must belong to a customer contract and must not use the sales report
        /// calculation type.
        /// </summary>
        public void ValidGuaranteedFields(bool isCustomerContract)
        {
            if (Guaranteed)
            {
                if (!isCustomerContract)
                    throw new Exception("Linha garantida disponível apenas para contratos de cliente.".i18n());

                if (IsCalculationTypeReport())
                    throw new Exception("Linha com tipo de cálculo \"Informativo de Venda\" não pode ser \"Garantida\"".i18n());
            }
        }

        /// <summary>
        /// Charging a negative balance needs a customer contract and a guaranteed line, and is
        /// refused for measurement billing.
        /// </summary>
        public void ValidChargeNegativeBalance(bool isCustomerContract)
        {
            if (ChargeNegativeBalance)
            {
                if (!isCustomerContract)
                    throw new Exception("Parâmetro \"Cobrar saldo negativo\" disponível apenas para contratos de cliente.".i18n());

                if (!Guaranteed)
                    throw new Exception("Parâmetro \"Cobrar saldo negativo\" permitido apenas para itens garantidos".i18n());

                if (IsBillingByMeasurement())
                    throw new Exception("Parâmetro \"Cobrar saldo negativo\" não é permitido para itens faturados por medição".i18n());
            }
        }

        /// <summary>
        /// Returns a translated label for the calculation type. Types without a case here, such as
        /// DistributionInvestor and user-defined ids, get the undefined label.
        /// </summary>
        public string GetCalculationTypeDesc()
        {
            switch (CalculationTypeEnum)
            {
                case CalculationTypeEnum.SpreadSheet:
                    return "Planilha".i18n();
                case CalculationTypeEnum.Report:
                    return "Informativo de Venda".i18n();
                case CalculationTypeEnum.Expression:
                    return "Expressão".i18n();
                case CalculationTypeEnum.ExpenseApportionment:
                    return "Rateio de Despesas".i18n();
                case CalculationTypeEnum.MinimumValue:
                    return "Valor Mínimo".i18n();
                default:
                    return "Não Definido".i18n();
            }
        }

        /// <summary>
        /// Pair this with SetNotJustUpdateHead after saving the header only. Otherwise later saves
        /// of this line also skip validation.
        /// </summary>
        public void SetJustUpdateHead()
        {
            JustUpdateHead = true;
        }

        public void SetNotJustUpdateHead()
        {
            JustUpdateHead = false;
        }

        /// <summary>
        /// Pair this with SetNotUsePropertyEventsFalse. Otherwise later edits leave totals,
        /// balances and installments stale.
        /// </summary>
        public void SetNotUsePropertyEventsTrue()
        {
            NotUsePropertyEvents = true;
        }

        public void SetNotUsePropertyEventsFalse()
        {
            NotUsePropertyEvents = false;
        }
    }
}
