/*
 * Holds one billing calculation line of a contract as a TableAdapter record. Each column is a
 * TableAdapterField declared with a name from FieldsName and a label from FieldsDescription, and
 * each public property reads or writes that field, with enum-typed twins that cast the stored
 * Int32. Beside the columns it carries child lists, created empty by the constructor, and plain
 * auto-properties such as Sel, IsNotValid and ErrorMessage. The money path runs DocTotal and
 * DiscPercent through SetDocTotalToAllow, which derives the after-discount total, the discount
 * total, DocTotalToAllow and the gross-up amount in a fixed order. GetDocTotalToAllow and
 * GetMeasurementValueByBillCalc then expose the result. The Is... predicates classify the record
 * by billing type, measurement, calculation type and related codes, and GetInfo uses them to build
 * a text describing how the billed value is formed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.ProductExtraCosts;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using Obberel.DI;
using LanguageExtension = ContractOne.Common.Localizations.LanguageExtension;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;

namespace ContractOne.DI.Contracts.Billings.Domain.BillingCalculations
{
    public class BillingCalculation : TableAdapter, IDocumentTotal, IDocumentTotalToAllow
    {
        /// <summary>
        /// Column names for the TableAdapterField instances below. Each string equals the name of
        /// the property it backs, and each m_ field is created with the matching entry, so changing
        /// a value here changes the name that field is built with.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string DocId = "DocId";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string ContractId = "ContractId";
            public static readonly string ProductSaleReportType = "ProductSaleReportType";
            public static readonly string ClassificationId = "ClassificationId";
            public static readonly string ClassificationType = "ClassificationType";
            public static readonly string ClassificationProvisionType = "ClassificationProvisionType";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string SourceId = "SourceId";
            public static readonly string BillingType = "BillingType";
            public static readonly string MeasurementById = "MeasurementById";
            public static readonly string RecurrenceType = "RecurrenceType";
            public static readonly string CalculationTypeId = "CalculationTypeId";
            public static readonly string ReferenceDate = "ReferenceDate";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string DisagreedStatusId = "DisagreedStatusId";
            public static readonly string Quantity = "Quantity";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string Sequence = "Sequence";
            public static readonly string DateBilling = "DateBilling";
            public static readonly string DiscPercent = "DiscPercent";
            public static readonly string TaxTotal = "TaxTotal";
            public static readonly string DiscTotal = "DiscTotal";
            public static readonly string DueDate = "DueDate";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string InstallmentDocTotal = "InstallmentDocTotal";
            public static readonly string AllowBillType = "AllowBillType";
            public static readonly string ProductExpressionDesc = "ProductExpressionDesc";
            public static readonly string Expression = "Expression";
            public static readonly string ExpressionFinal = "ExpressionFinal";
            public static readonly string SaleReportTotal = "SaleReportTotal";
            public static readonly string GuaranteedTotal = "GuaranteedTotal";
            public static readonly string GuaranteedOwnerTotal = "GuaranteedOwnerTotal";
            public static readonly string GuaranteedMinimumTotal = "GuaranteedMinimumTotal";
            public static readonly string Guaranteed = "Guaranteed";
            public static readonly string GuaranteedSeq = "GuaranteedSeq";
            public static readonly string RmvCalculationTypeId = "RmvCalculationTypeId";
            public static readonly string SaleRepRangeType = "SaleRepRangeType";
            public static readonly string SaleReportValueSource = "SaleReportValueSource";
            public static readonly string SaleReportValueBase = "SaleReportValueBase";
            public static readonly string SaleRepValueAfterCalc = "SaleRepValueAfterCalc";
            public static readonly string ChargeNegativeBalance = "ChargeNegativeBalance";
            public static readonly string DocTotalAfterDiscount = "DocTotalAfterDiscount";
            public static readonly string BaseValue = "BaseValue";
            public static readonly string NegotiatedValue = "NegotiatedValue";
            public static readonly string NegotiationType = "NegotiationType";
            public static readonly string GuaranteedMinimumType = "GuaranteedMinimumType";
            public static readonly string CondominiumIndexTypeId = "CondominiumIndexTypeId";
            public static readonly string CondominiumMeasurementLineSource = "CondominiumMeasurementLineSource";
            public static readonly string ExtraCostType = "ExtraCostType";
            public static readonly string GrossUpPercent = "GrossUpPercent";
            public static readonly string GrossUpValue = "GrossUpValue";
            public static readonly string DocTotalToAllow = "DocTotalToAllow";
            public static readonly string MonthlyLimit = "MonthlyLimit";
        }

        /// <summary>
        /// Labels passed as the second argument to each TableAdapterField. Because these are static
        /// readonly, every LanguageExtension.i18n call here runs only once, when the struct's
        /// static fields are first initialized. The stored text therefore does not follow a
        /// language change made after that point.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string DocId = LanguageExtension.i18n("Código");
            public static readonly string CompanyId = LanguageExtension.i18n("Empresa");
            public static readonly string ContractId = LanguageExtension.i18n("Contrato");
            public static readonly string ProductSaleReportType = LanguageExtension.i18n("Informativo de Venda Padrão");
            public static readonly string ClassificationId = LanguageExtension.i18n("Classificação");
            public static readonly string ClassificationType = LanguageExtension.i18n("Tipo de Classificação");
            public static readonly string ClassificationProvisionType = LanguageExtension.i18n("Tipo de faturamento (Distribuição)");
            public static readonly string ContractLineId = LanguageExtension.i18n("Linha");
            public static readonly string ItemCode = LanguageExtension.i18n("Nº do Item");
            public static readonly string ItemName = LanguageExtension.i18n("Descrição");
            public static readonly string CardCode = LanguageExtension.i18n("Parceiro");
            public static readonly string CardName = LanguageExtension.i18n("Nome do Parceiro");
            public static readonly string SourceId = LanguageExtension.i18n("Origem");
            public static readonly string BillingType = LanguageExtension.i18n("Faturamento");
            public static readonly string MeasurementById = LanguageExtension.i18n("Tipo de Medição");
            public static readonly string RecurrenceType = LanguageExtension.i18n("Recorrência");
            public static readonly string CalculationTypeId = LanguageExtension.i18n("Tipo de Cálculo");
            public static readonly string ReferenceDate = LanguageExtension.i18n("Referência Inicial");
            public static readonly string ReferenceDateInitial = LanguageExtension.i18n("Referência Inicial");
            public static readonly string ReferenceDateFinal = LanguageExtension.i18n("Referência Final");
            public static readonly string DisagreedStatusId = LanguageExtension.i18n("Distratado");
            public static readonly string Quantity = LanguageExtension.i18n("Quantidade");
            public static readonly string PriceUnit = LanguageExtension.i18n("Preço Unitário");
            public static readonly string Sequence = LanguageExtension.i18n("Parcela");
            public static readonly string DateBilling = LanguageExtension.i18n("Data do Faturamento");
            public static readonly string DiscPercent = LanguageExtension.i18n("% Desconto");
            public static readonly string TaxTotal = LanguageExtension.i18n("Impostos");
            public static readonly string DiscTotal = LanguageExtension.i18n("Descontos");
            public static readonly string DueDate = LanguageExtension.i18n("Vencimento");
            public static readonly string DocTotal = LanguageExtension.i18n("Total");
            public static readonly string InstallmentDocTotal = "InstallmentDocTotal"; 
            public static readonly string AllowBillType = LanguageExtension.i18n("Tipo de Faturamento");
            public static readonly string ProductExpressionDesc = LanguageExtension.i18n("Desc. Expressão");
            public static readonly string Expression = LanguageExtension.i18n("Expressão");
            public static readonly string ExpressionFinal = LanguageExtension.i18n("Expressão Final");
            public static readonly string SaleReportTotal = LanguageExtension.i18n("Total Inf. Venda");
            public static readonly string GuaranteedTotal = LanguageExtension.i18n("Total Garantidos");
            public static readonly string GuaranteedOwnerTotal = LanguageExtension.i18n("Total Garantidos do Prop.");
            public static readonly string GuaranteedMinimumTotal = LanguageExtension.i18n("Total Garantido Mínimo");
            public static readonly string Guaranteed = LanguageExtension.i18n("Garantido");
            public static readonly string GuaranteedSeq = LanguageExtension.i18n("Sequência Gar.");
            public static readonly string RmvCalculationTypeId = LanguageExtension.i18n("Tipo de Cálculo RMV");
            public static readonly string SaleRepRangeType = LanguageExtension.i18n("Tipo de intervalo de valor");
            public static readonly string SaleReportValueSource = LanguageExtension.i18n("Origem do valor do inf. de venda");
            public static readonly string SaleReportValueBase = LanguageExtension.i18n("Valor base do inf. de venda");
            public static readonly string SaleRepValueAfterCalc = LanguageExtension.i18n("Valor do inf. venda após cálculo");
            public static readonly string ChargeNegativeBalance = LanguageExtension.i18n("Cobrar saldo negativo");
            public static readonly string DocTotalAfterDiscount = LanguageExtension.i18n("Total após desconto");
            public static readonly string BaseValue = LanguageExtension.i18n("Valor Base");
            public static readonly string NegotiatedValue = LanguageExtension.i18n("Valor Negociado");
            public static readonly string NegotiationType = LanguageExtension.i18n("Tipo de Negociação");
            public static readonly string GuaranteedMinimumType = LanguageExtension.i18n("Garantido Mínimo");
            public static readonly string CondominiumIndexTypeId = LanguageExtension.i18n("Índice de Cál. do Condomínio");
            public static readonly string CondominiumMeasurementLineSource = LanguageExtension.i18n("Origem do Item");
            public static readonly string ExtraCostType = LanguageExtension.i18n("Tipo de Cobrança Extra");
            public static readonly string GrossUpPercent = "% Gross Up";
            public static readonly string GrossUpValue = LanguageExtension.i18n("Valor Gross Up");
            public static readonly string DocTotalToAllow = LanguageExtension.i18n("Total a Liberar");
            public static readonly string MonthlyLimit = LanguageExtension.i18n("Limite Valor Mensal");
        }

        #region Constructor
        /// <summary>
        /// Empty override of the TableAdapter hook. In this class, setup is done by the field
        /// initializers and the constructor.
        /// </summary>
        public override void Create()
        {

        }

        /// <summary>
        /// Creates every child list empty, so callers can Add or iterate without null checks.
        /// BillCalcNegotiation and BillCalcSript are left null, which is why
        /// GenerateMsrToOwnerFromNegotiation tests for null before reading the negotiation.
        /// </summary>
        public BillingCalculation()
        {
            Condominiums = new List<CondominiumDistribution>();
            Expenses = new List<BillingCalculationExpense>();
            Expressions = new List<BillingCalculationExpression>();
            Reports = new List<BillingCalculationSaleReport>();
            ReportRanges = new List<BillingCalculationSaleReportRange>();
            Guarannteeds = new List<BillingCalculationGuaranteed>();
            GuarannteedsOwner = new List<BillingCalculationGuaranteedOwner>();
            GuaranteedsMinimum = new List<BillingCalculationGuaranteedMinimum>();
            ExpApportionments = new List<BillingCalculationExpApp>();
        }
        #endregion

        #region Fields
        /// <summary>
        /// Each column is a readonly TableAdapterField built from its FieldsName entry, its
        /// FieldsDescription label and a type. The properties in the Properties region only read
        /// and write the field's Value, so the field instance is the single store for that column's
        /// data.
        /// </summary>
        private readonly TableAdapterField m_DocId = new TableAdapterField(
            FieldsName.DocId, FieldsDescription.DocId, DbType.Int32);
        
        private readonly TableAdapterField m_CompanyId = new TableAdapterField(
            FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        
        private readonly TableAdapterField m_ContractId = new TableAdapterField(
            FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        
        private readonly TableAdapterField m_ProductSaleReportType = new TableAdapterField(
            FieldsName.ProductSaleReportType, FieldsDescription.ProductSaleReportType, DbType.Int32);
        
        private readonly TableAdapterField m_ClassificationId = new TableAdapterField(
            FieldsName.ClassificationId, FieldsDescription.ClassificationId, DbType.Int32);
        
        private readonly TableAdapterField m_ClassificationType = new TableAdapterField(
            FieldsName.ClassificationType, FieldsDescription.ClassificationType, DbType.Int32);
        
        private readonly TableAdapterField m_ClassificationProvisionType = new TableAdapterField(
            FieldsName.ClassificationProvisionType, FieldsDescription.ClassificationProvisionType, DbType.Int32);
        
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(
            FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        
        /// <summary>
        /// String columns use the overload that takes a number instead of a DbType: 40 here, 200
        /// for ItemName and CardName, 15 for CardCode, 100 for ProductExpressionDesc and 4000 for
        /// the two expression columns. Their properties read them back with GetString.
        /// </summary>
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(
            FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        
        private readonly TableAdapterField m_ItemName = new TableAdapterField(
            FieldsName.ItemName, FieldsDescription.ItemName, 200);

        private readonly TableAdapterField m_CardCode = new TableAdapterField(
            FieldsName.CardCode, FieldsDescription.CardCode, 15);
        
        private readonly TableAdapterField m_CardName = new TableAdapterField(
            FieldsName.CardName, FieldsDescription.CardName, 200);



        /// <summary>
        /// DueDate is declared as DbType.Date, while DateBilling and the three reference dates use
        /// DbType.DateTime. All of them are read back through GetDateTime.
        /// </summary>
        private readonly TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, 
            FieldsDescription.DueDate, DbType.Date);

        /// <summary>
        /// DocTotal, InstallmentDocTotal, DiscPercent, the sale-report base and after-calc values,
        /// the negotiation values, the gross-up pair, DocTotalToAllow and MonthlyLimit pass 18 and
        /// 6 after DbType.Decimal. Quantity, PriceUnit, TaxTotal, DiscTotal and the report and
        /// guaranteed totals are declared with DbType.Decimal alone.
        /// </summary>
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, 
            FieldsDescription.DocTotal, DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_InstallmentDocTotal = new TableAdapterField(FieldsName.InstallmentDocTotal, 
            FieldsDescription.InstallmentDocTotal, DbType.Decimal, 18, 6);
        
        private readonly TableAdapterField m_CalculationTypeId = new TableAdapterField(FieldsName.CalculationTypeId, 
            FieldsDescription.CalculationTypeId, DbType.Decimal);
        
        private readonly TableAdapterField m_BillingType = new TableAdapterField(FieldsName.BillingType, 
            FieldsDescription.BillingType, DbType.Int32);
        
        private readonly TableAdapterField m_MeasurementById = new TableAdapterField(FieldsName.MeasurementById, 
            FieldsDescription.MeasurementById, DbType.Int32);
        
        private readonly TableAdapterField m_RecurrenceType = new TableAdapterField(FieldsName.RecurrenceType, 
            FieldsDescription.RecurrenceType, DbType.Int32);
        
        private readonly TableAdapterField m_SourceId = new TableAdapterField(FieldsName.SourceId, 
            FieldsDescription.SourceId, DbType.Int32);
        
        private readonly TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, 
            FieldsDescription.Quantity, DbType.Decimal);
        
        private readonly TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, 
            FieldsDescription.PriceUnit, DbType.Decimal);
        
        private readonly TableAdapterField m_DateBilling = new TableAdapterField(FieldsName.DateBilling, 
            FieldsDescription.DateBilling, DbType.DateTime);

        private readonly TableAdapterField m_DiscPercent = new TableAdapterField(FieldsName.DiscPercent, 
            FieldsDescription.DiscPercent, DbType.Decimal, 18, 6);
        
        private readonly TableAdapterField m_Sequence = new TableAdapterField(FieldsName.Sequence, 
            FieldsDescription.Sequence, DbType.Int32);
        
        private readonly TableAdapterField m_TaxTotal = new TableAdapterField(FieldsName.TaxTotal, 
            FieldsDescription.TaxTotal, DbType.Decimal);
        
        private readonly TableAdapterField m_DiscTotal = new TableAdapterField(FieldsName.DiscTotal, 
            FieldsDescription.DiscTotal, DbType.Decimal);

        private readonly TableAdapterField m_AllowBillType = new TableAdapterField(FieldsName.AllowBillType, 
            FieldsDescription.AllowBillType, DbType.Int32);
        
        private readonly TableAdapterField m_ReferenceDate = new TableAdapterField(FieldsName.ReferenceDate, 
            FieldsDescription.ReferenceDate, DbType.DateTime);
        
        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial,
            FieldsDescription.ReferenceDateInitial, DbType.DateTime);
        
        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal,
            FieldsDescription.ReferenceDateFinal, DbType.DateTime);
        
        private readonly TableAdapterField m_DisagreedStatusId = new TableAdapterField(FieldsName.DisagreedStatusId,
            FieldsDescription.DisagreedStatusId, DbType.Int32);
        
        private readonly TableAdapterField m_ProductExpressionDesc = new TableAdapterField(FieldsName.ProductExpressionDesc, 
            FieldsDescription.ProductExpressionDesc, 100);
        
        private readonly TableAdapterField m_Expression = new TableAdapterField(FieldsName.Expression,
            FieldsDescription.Expression, 4000);
        
        private readonly TableAdapterField m_ExpressionFinal = new TableAdapterField(FieldsName.ExpressionFinal,
            FieldsDescription.ExpressionFinal, 4000);

        private readonly TableAdapterField m_SaleReportTotal = new TableAdapterField(FieldsName.SaleReportTotal, 
            FieldsDescription.SaleReportTotal, DbType.Decimal);

        private readonly TableAdapterField m_GuaranteedTotal = new TableAdapterField(FieldsName.GuaranteedTotal, 
            FieldsDescription.GuaranteedTotal, DbType.Decimal);

        private readonly TableAdapterField m_GuaranteedOwnerTotal = new TableAdapterField(FieldsName.GuaranteedOwnerTotal, 
            FieldsDescription.GuaranteedOwnerTotal, DbType.Decimal);

        private readonly TableAdapterField m_GuaranteedMinimumTotal = new TableAdapterField(FieldsName.GuaranteedMinimumTotal, 
            FieldsDescription.GuaranteedMinimumTotal, DbType.Decimal);
        
        /// <summary>
        /// Guaranteed and ChargeNegativeBalance are the only Boolean columns, and both are read
        /// with GetBoolean.
        /// </summary>
        private readonly TableAdapterField m_Guaranteed = new TableAdapterField(FieldsName.Guaranteed, 
            FieldsDescription.Guaranteed, DbType.Boolean);

        private readonly TableAdapterField m_GuaranteedSeq = new TableAdapterField(FieldsName.GuaranteedSeq, 
            FieldsDescription.GuaranteedSeq, DbType.Int32);

        private readonly TableAdapterField m_ChargeNegativeBalance = new TableAdapterField(FieldsName.ChargeNegativeBalance, 
            FieldsDescription.ChargeNegativeBalance, DbType.Boolean);

        private readonly TableAdapterField m_RmvCalculationTypeId = new TableAdapterField(FieldsName.RmvCalculationTypeId, 
            FieldsDescription.RmvCalculationTypeId, DbType.Int32);

        private readonly TableAdapterField m_SaleRepRangeType = new TableAdapterField(FieldsName.SaleRepRangeType, 
            FieldsDescription.SaleRepRangeType, DbType.Int32);

        private readonly TableAdapterField m_SaleReportValueSource = new TableAdapterField(FieldsName.SaleReportValueSource, 
            FieldsDescription.SaleReportValueSource, DbType.Int32);

        /// <summary>
        /// SaleReportValueBase and SaleRepValueAfterCalc hold decimal amounts with 18 and 6. The
        /// HighestValue text path reads SaleRepValueBaseIsGreater; it does not compare these two
        /// columns itself.
        /// </summary>
        private readonly TableAdapterField m_SaleReportValueBase = new TableAdapterField(FieldsName.SaleReportValueBase, 
            FieldsDescription.SaleReportValueBase, DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_SaleRepValueAfterCalc = new TableAdapterField(FieldsName.SaleRepValueAfterCalc, 
            FieldsDescription.SaleRepValueAfterCalc, DbType.Decimal, 18, 6);
        
        private readonly TableAdapterField m_DocTotalAfterDiscount = new TableAdapterField(
            FieldsName.DocTotalAfterDiscount, FieldsDescription.DocTotalAfterDiscount, DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_BaseValue = new TableAdapterField(
            FieldsName.BaseValue, FieldsDescription.BaseValue, DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_NegotiatedValue = new TableAdapterField(
            FieldsName.NegotiatedValue, FieldsDescription.NegotiatedValue, DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_NegotiationType = new TableAdapterField(
            FieldsName.NegotiationType, FieldsDescription.NegotiationType, DbType.Int32);

        private readonly TableAdapterField m_GuaranteedMinimumType = new TableAdapterField(
            FieldsName.GuaranteedMinimumType, FieldsDescription.GuaranteedMinimumType, DbType.Int32);

        private readonly TableAdapterField m_CondominiumIndexTypeId = new TableAdapterField(
            FieldsName.CondominiumIndexTypeId, FieldsDescription.CondominiumIndexTypeId, DbType.Int32);

        private readonly TableAdapterField m_CondominiumMeasurementLineSource = new TableAdapterField(
            FieldsName.CondominiumMeasurementLineSource, FieldsDescription.CondominiumMeasurementLineSource, DbType.Int32);

        private readonly TableAdapterField m_ExtraCostType= new TableAdapterField(
            FieldsName.ExtraCostType, FieldsDescription.ExtraCostType, DbType.Int32);

        private readonly TableAdapterField m_GrossUpPercent = new TableAdapterField(
            FieldsName.GrossUpPercent, FieldsDescription.GrossUpPercent, DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_GrossUpValue = new TableAdapterField(
            FieldsName.GrossUpValue, FieldsDescription.GrossUpValue, DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_DocTotalToAllow = new TableAdapterField(
            FieldsName.DocTotalToAllow, FieldsDescription.DocTotalToAllow, DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_MonthlyLimit = new TableAdapterField(
            FieldsName.MonthlyLimit, FieldsDescription.MonthlyLimit, DbType.Decimal, 18, 6);
        #endregion

        #region Properties
        /// <summary>
        /// These auto-properties have no TableAdapterField behind them. They live only on the
        /// object and are not part of the column set declared above.
        /// </summary>
        public bool Sel { get; set; }
        public bool IsNotValid { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Child collections filled by other code. The constructor makes each one start as an empty
        /// list, but the public setters still allow any of them to be replaced, including with
        /// null.
        /// </summary>
        public List<CondominiumDistribution> Condominiums { get; set; }
        public List<BillingCalculationExpense> Expenses { get; set; }
        public List<BillingCalculationExpression> Expressions { get; set; }
        public List<BillingCalculationSaleReport> Reports { get; set; }
        public List<BillingCalculationSaleReportRange> ReportRanges { get; set; }
        public List<BillingCalculationGuaranteed> Guarannteeds { get; set; }
        public List<BillingCalculationGuaranteedOwner> GuarannteedsOwner { get; set; }
        public List<BillingCalculationGuaranteedMinimum> GuaranteedsMinimum { get; set; }
        public List<BillingCalculationExpApp> ExpApportionments { get; set; }
        /// <summary>
        /// Optional related objects that start null. Only BillCalcNegotiation is read inside this
        /// class, in GenerateMsrToOwnerFromNegotiation.
        /// </summary>
        public BillingCalculationNegotiation BillCalcNegotiation { get; set; }
        public BillingCalculationScript BillCalcSript { get; set; }
        public decimal DocTotalTemp { get; set; }
        /// <summary>
        /// Read only by GetExpressiontTextBySaleRepValueSourceHighestValue, and no method in this
        /// class assigns it. Whatever decides the comparison must set it before the sale-report
        /// text is requested, otherwise the default false is used.
        /// </summary>
        public bool SaleRepValueBaseIsGreater { get; set; }
        public Int32 SeqToAllow { get; set; }
        public bool ShouldWaitingAllowSalesOrder { get; set; }
        public bool AllowSumOfOwnersValuesSmallerThanTotalToRelease { get; set; }
        
        /// <summary>
        /// Código de identificação do faturamento
        /// </summary>
        public Int32 DocId
        {
            // Every typed property delegates to its field. The getter converts with GetInt32,
            // GetString, GetDecimal, GetDateTime or GetBoolean, and the setter stores the value in
            // Value.
            get { return m_DocId.GetInt32(); }
            set { m_DocId.Value = value; }
        }
        
        /// <summary>
        /// Empresa que foi criado o faturamento
        /// </summary>
        public Int32 CompanyId
        {
            get { return m_CompanyId.GetInt32(); }
            set { m_CompanyId.Value = value; }
        }
        
        /// <summary>
        /// Código do contrato no qual o faturamento está vinculado
        /// </summary>
        public Int32 ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        /// <summary>
        /// Código do tipo de inf. de venda padrão
        /// </summary>
        public Int32 ProductSaleReportType 
        {
            get { return m_ProductSaleReportType.GetInt32(); }
            set { m_ProductSaleReportType.Value = value; }
        }

        /// <summary>
        /// Código do tipo de inf. de venda padrão
        /// </summary>
        public ProductSaleReportTypeEnum ProductSaleReportTypeEnum
        {
            // Enum twins like this one cast the stored Int32 without any range check. An integer
            // with no matching member yields an undefined enum value, so every Is... predicate for
            // that enum returns false and switches over it fall to their default branch.
            get { return (ProductSaleReportTypeEnum)ProductSaleReportType; }
            set { ProductSaleReportType = (Int32)value; }
        }
        
        /// <summary>
        /// Código da classificação de rateio na qual o faturamento está vinculado.
        /// </summary>
        public Int32 ClassificationId
        { 
            get { return m_ClassificationId.GetInt32(); }
            set { m_ClassificationId.Value = value; }
        }
        
        /// <summary>
        /// Código do tipo da classificação de rateio na qual o faturamento está vinculado.
        /// </summary>
        public Int32 ClassificationType 
        { 
            get { return m_ClassificationType.GetInt32(); }
            set { m_ClassificationType.Value = value; }
        }

        /// <summary>
        /// Enumerador contendo as opções de Tipo da classificação.
        /// </summary>
        public ClassificationTypeEnum ClassificationTypeEnum
        {
            // Read by IsClassificationCondominium. Setting either this or ClassificationType
            // changes the same stored column.
            get { return (ClassificationTypeEnum) ClassificationType; }
            set { ClassificationType = (Int32) value; }
        }
        
        /// <summary>
        /// Tipo de faturamento a ser respeitado nesse rateio.
        /// </summary>
        public Int32 ClassificationProvisionType 
        { 
            get { return m_ClassificationProvisionType.GetInt32(); }
            set { m_ClassificationProvisionType.Value = value; }
        }

        /// <summary>
        /// The provision type is exposed only through this pair; no predicate in this class tests
        /// it.
        /// </summary>
        public ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum
        {
            get { return (ClassificationProvisionTypeEnum) ClassificationProvisionType; }
            set { ClassificationProvisionType = (Int32) value; }
        }
        
        /// <summary>
        /// Código do item de contrato na qual esse faturamento está sendo vinculado.
        /// </summary>
        public Int32 ContractLineId
        { 
            get { return m_ContractLineId.GetInt32(); }
            set { m_ContractLineId.Value = value; }
        }
        
        /// <summary>
        /// Código do item de contrato na qual esse faturamento está sendo vinculado.
        /// </summary>
        public String ItemCode 
        { 
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }
        
        /// <summary>
        /// Descrição do item de contrato na qual esse faturamento está sendo vinculado.
        /// </summary>
        public String ItemName 
        { 
            get { return m_ItemName.GetString(); }
            set { m_ItemName.Value = value; }
        }
        
        /// <summary>
        /// Codigo do parceiro de negócios
        /// </summary>
        public String CardCode 
        { 
            get { return m_CardCode.GetString(); }
            set { m_CardCode.Value = value; }
        }
        
        /// <summary>
        /// Nome do parceiro de negócios
        /// </summary>
        public String CardName 
        { 
            get { return m_CardName.GetString(); }
            set { m_CardName.Value = value; }
        }
        
        /// <summary>
        /// Origem do faturamento, tabela de origem
        /// </summary>
        public Int32 SourceId 
        { 
            get { return m_SourceId.GetInt32(); }
            set { m_SourceId.Value = value; }
        }

        /// <summary>
        /// Origem do faturamento, tabela de origem
        /// </summary>
        public LineSourceNum SourceEnum
        {
            // SourceEnum views SourceId as a LineSourceNum. Setting either property writes the
            // same column.
            get { return (LineSourceNum)SourceId; }
            set { SourceId = (Int32)value; }
        }
        
        /// <summary>
        /// Tipo de faturamento: cálculo, medição, parcelado
        /// </summary>
        public Int32 BillingType 
        { 
            get { return m_BillingType.GetInt32(); }
            set { m_BillingType.Value = value; }
        }

        public BillingTypeEnum BillingTypeEnum
        {
            // Drives the IsBillingBy... predicates and the top-level switch in GetInfo.
            get { return (BillingTypeEnum) BillingType; }
            set { BillingType = (Int32) value; }
        }
        
        /// <summary>
        /// Medição do faturamento: valor ou quantidade
        /// </summary>
        public Int32 MeasurementById
        { 
            get { return m_MeasurementById.GetInt32(); }
            set { m_MeasurementById.Value = value; }
        }

        /// <summary>
        /// Medição do faturamento: valor ou quantidade
        /// </summary>
        public MeasurementByEnum MeasurementByEnum
        {
            // The ByValue and ByQuantity checks built on this feed IsCalculationQuantity and the
            // value-based calculation predicates.
            get { return (MeasurementByEnum)MeasurementById; }
            set { MeasurementById = (Int32)value; }
        }
        
        /// <summary>
        /// Recorrência do faturamento
        /// </summary>
        public Int32 RecurrenceType 
        {
            get { return m_RecurrenceType.GetInt32(); }
            set { m_RecurrenceType.Value = value; }
        }
        
        /// <summary>
        /// Quantidade do faturamento
        /// </summary>
        public Decimal Quantity 
        { 
            get { return m_Quantity.GetDecimal(); } 
            set { m_Quantity.Value = value; }
        }
        
        /// <summary>
        /// Preço Unitário do faturamento
        /// </summary>
        public Decimal PriceUnit 
        { 
            get { return m_PriceUnit.GetDecimal(); } 
            set { m_PriceUnit.Value = value; }
        }
        
        /// <summary>
        /// Recorrência do faturamento
        /// </summary>
        public RecurrenceTypeEnum RecurrenceTypeEnum
        {
            get { return (RecurrenceTypeEnum) RecurrenceType; }
            set { RecurrenceType = (Int32)value; }
        }
        
        /// <summary>
        /// Sequência da parcela
        /// </summary>
        public Int32 Sequence 
        { 
            get { return m_Sequence.GetInt32(); } 
            set { m_Sequence.Value = value; }
        }

        /// <summary>
        /// Data de Vencimento da parcela
        /// </summary>
	    public DateTime DueDate 
	    { 
            get { return m_DueDate.GetDateTime(); }
            set { m_DueDate.Value = value; }
	    }

        /// <summary>
        /// Data do Faturamento
        /// </summary>
        public DateTime DateBilling 
        { 
            get { return m_DateBilling.GetDateTime(); } 
            set { m_DateBilling.Value = value; }
        }

        /// <summary>
        /// Percentual de Desconto
        /// </summary>
        public Decimal DiscPercent
        { 
            // Percentage in 0 to 100 form, so 10 means ten percent. SetDocTotalAfterDiscount
            // divides it by 100 before subtracting it from one.
            get { return m_DiscPercent.GetDecimal(); } 
            set { m_DiscPercent.Value = value; }
        }
        
        /// <summary>
        /// Total dos impostos. Não editável.
        /// </summary>
        public Decimal TaxTotal
        { 
            // The private setter keeps outside code from assigning the tax total, and no method in
            // this class calls it. The value read here is whatever the field already holds.
            get { return m_TaxTotal.GetDecimal(); }
            private set { m_TaxTotal.Value = value; }
        }
        
        /// <summary>
        /// Total dos descontos
        /// </summary>
        public Decimal DiscTotal 
        { 
            // Filled by SetDiscTotal only while it is still zero. A non-zero value, whether set by
            // a caller or left by an earlier run, is kept.
            get { return m_DiscTotal.GetDecimal(); } 
            set { m_DiscTotal.Value = value; }
        }

        /// <summary>
        /// Valor Total do faturamento
        /// </summary>
        public Decimal DocTotal 
        { 
            // Starting amount of the SetDocTotalToAllow chain and the value returned by
            // GetDocumentTotal. The chain reads it but never changes it.
            get { return m_DocTotal.GetDecimal(); } 
            set { m_DocTotal.Value = value; }
        }

        public Decimal InstallmentDocTotal
        {
            get { return m_InstallmentDocTotal.GetDecimal(); }
            set { m_InstallmentDocTotal.Value = value; }
        }

        /// <summary>
        /// Tipo de cálculo na qual o faturamento de calculo foi tirado da tabela tabela de tipo de cálculos de venda "@EX_CALCTYPE"
        /// </summary>
        public Int32 CalculationTypeId
        { 
            get { return m_CalculationTypeId.GetInt32(); }
            set { m_CalculationTypeId.Value = value; }
        }

        /// <summary>
        /// Tipo de faturamento. Linha, acúmulo, avulso
        /// </summary>
        public Int32 AllowBillType
        { 
            get { return m_AllowBillType.GetInt32(); }
            set { m_AllowBillType.Value = value; }
        }

        public AllowBillTypeEnum AllowBillTypeEnum
        {
            get { return (AllowBillTypeEnum)AllowBillType; }
            set { AllowBillType = (Int32)value; }
        }
        
        /// <summary>
        /// Tipo de cálculo do faturamento
        /// </summary>
        public CalculationTypeEnum CalculationTypeEnum
        {
            // Selects which calculation predicates are true and, in GetInstallmentText, whether
            // the minimum-value formula is used.
            get { return (CalculationTypeEnum)CalculationTypeId; }
            set { CalculationTypeId = (Int32)value; }
        }
        
        /// <summary>
        /// Data de referência do faturamento
        /// </summary>
        public DateTime ReferenceDate 
        { 
            get { return m_ReferenceDate.GetDateTime(); }
            set { m_ReferenceDate.Value = value; }
        }
        
        /// <summary>
        /// Data inicial de referência do faturamento
        /// </summary>
        public DateTime ReferenceDateInitial 
        { 
            get { return m_ReferenceDateInitial.GetDateTime(); } 
            set { m_ReferenceDateInitial.Value = value; }
        }
        
        /// <summary>
        /// Data final de referência do faturamento
        /// </summary>
        public DateTime ReferenceDateFinal 
        { 
            get { return m_ReferenceDateFinal.GetDateTime(); } 
            set { m_ReferenceDateFinal.Value = value; }
        }
        
        /// <summary>
        /// Status do faturamento para distrato
        /// </summary>
        public Int32 DisagreedStatusId 
        { 
            get { return m_DisagreedStatusId.GetInt32(); }
            set { m_DisagreedStatusId.Value = value; }
        }

        /// <summary>
        /// Status do faturamento para distrato
        /// </summary>
        public DisagreementContractTypeEnum DisagreedStatusEnum
        {
            get { return (DisagreementContractTypeEnum) DisagreedStatusId; }
            set { DisagreedStatusId = (Int32) value; }
        }
        
        /// <summary>
        /// Expressão do Faturamento
        /// </summary>
        public String Expression 
        { 
            get { return m_Expression.GetString(); }
            set { m_Expression.Value = value; }
        }
        
        /// <summary>
        /// Expressão do Faturamento Final (após tradução)
        /// </summary>
        public String ExpressionFinal 
        { 
            // Stored beside Expression. GetExpressionTextExpression builds its text from
            // ProductExpressionDesc and Expression only.
            get { return m_ExpressionFinal.GetString(); }
            set { m_ExpressionFinal.Value = value; }
        }
        
        /// <summary>
        /// Descrição da planilha
        /// </summary>
        public String ProductExpressionDesc 
        { 
            get { return m_ProductExpressionDesc.GetString(); }
            set { m_ProductExpressionDesc.Value = value; }
        }
        
        /// <summary>
        /// Total de Informação de Venda
        /// </summary>
        public Decimal SaleReportTotal 
        { 
            get { return m_SaleReportTotal.GetDecimal(); }
            set { m_SaleReportTotal.Value = value; }
        }
        
        /// <summary>
        /// Total dos Garantidos
        /// </summary>
        public Decimal GuaranteedTotal 
        { 
            get { return m_GuaranteedTotal.GetDecimal(); }
            set { m_GuaranteedTotal.Value = value; }
        }
        
        /// <summary>
        /// Total dos Garantidos do Proprietários
        /// </summary>
        public Decimal GuaranteedOwnerTotal 
        { 
            get { return m_GuaranteedOwnerTotal.GetDecimal(); }
            set { m_GuaranteedOwnerTotal.Value = value; }
        }

        /// <summary>
        /// Total dos Garantidos Mínimos
        /// </summary>
        public Decimal GuaranteedMinimumTotal 
        { 
            get { return m_GuaranteedMinimumTotal.GetDecimal(); }
            set { m_GuaranteedMinimumTotal.Value = value; }
        }
        
        /// <summary>
        /// Se Garantido, liberar, ser faturado garantido por administradora para cobrar do proprietário.
        /// </summary>
        public Boolean Guaranteed 
        { 
            get { return m_Guaranteed.GetBoolean(); }
            set { m_Guaranteed.Value = value; }
        }
        
        /// <summary>
        /// Sequência Garantido
        /// </summary>
        public Int32 GuaranteedSeq 
        { 
            get { return m_GuaranteedSeq.GetInt32(); }
            set { m_GuaranteedSeq.Value = value; }
        }

        /// <summary>
        /// Referencia os valores em aberto do referido proprietário mesmo que estejam zerados ou negativos.
        /// </summary>
        public bool ChargeNegativeBalance
        { 
            get { return m_ChargeNegativeBalance.GetBoolean(); }
            set { m_ChargeNegativeBalance.Value = value; }
        }

        public Int32 RmvCalculationTypeId
        {
            get { return m_RmvCalculationTypeId.GetInt32(); }
            set { m_RmvCalculationTypeId.Value = value; }
        }
        
        public RmvCalculationTypeEnum RmvCalculationTypeEnum
        {
            // Only None and Direct change the info text. CubicMeter, Volume and any other value
            // all lead GetExpressionTextBySaleRepTypeNone to the plain quantity label.
            get { return (RmvCalculationTypeEnum) RmvCalculationTypeId; }
            set { RmvCalculationTypeId = (Int32) value; }
        }

        public Int32 SaleRepRangeType
        {
            get { return m_SaleRepRangeType.GetInt32(); }
            set { m_SaleRepRangeType.Value = value; }
        }

        public SaleRepRangeTypeEnum SaleRepRangeTypeEnum
        {
            // Chooses which range text GetExpressionTextSaleReportByRange returns.
            get { return (SaleRepRangeTypeEnum)SaleRepRangeType; }
            set { SaleRepRangeType = (Int32)value; }
        }

        public Int32 SaleReportValueSource
        {
            get { return m_SaleReportValueSource.GetInt32(); }
            set { m_SaleReportValueSource.Value = value; }
        }

        public SaleReportValueSourceEnum SaleReportValueSourceEnum
        {
            // Top-level choice made in GetExpressionTextSaleReport.
            get { return (SaleReportValueSourceEnum) SaleReportValueSource; }
            set { SaleReportValueSource = (Int32) value; }
        }

        public Decimal SaleReportValueBase
        {
            get { return m_SaleReportValueBase.GetDecimal(); }
            set { m_SaleReportValueBase.Value = value; }
        }

        public Decimal SaleRepValueAfterCalc
        {
            get { return m_SaleRepValueAfterCalc.GetDecimal(); }
            set { m_SaleRepValueAfterCalc.Value = value; }
        }
        
        /// <summary>
        /// Total após desconto.
        /// </summary>
        public Decimal DocTotalAfterDiscount
        {
            // Written by SetDocTotalAfterDiscount as DocTotal less the percentage discount,
            // rounded to two places. It is then read by SetDiscTotal, by the DocTotalToAllow
            // division and by SetGrossUpValue.
            get { return m_DocTotalAfterDiscount.GetDecimal(); }
            set { m_DocTotalAfterDiscount.Value = value; }
        }

        /// <summary>
        /// Valor base (Faturamento por Negociação)
        /// </summary>
        public Decimal BaseValue
        {
            get { return m_BaseValue.GetDecimal(); }
            set { m_BaseValue.Value = value; }
        }

        /// <summary>
        /// Valor a ser negociado com parceiro (Fat. por Negociação)
        /// </summary>
        public Decimal NegotiatedValue
        {
            get { return m_NegotiatedValue.GetDecimal(); }
            set { m_NegotiatedValue.Value = value; }
        }

        /// <summary>
        /// Tipo da Negociação. Somente válido para fat. por negociação
        /// </summary>
        public Int32 NegotiationType
        {
            get { return m_NegotiationType.GetInt32(); }
            set { m_NegotiationType.Value = value; }
        }
        
        public ExpParamNegotiationTypeEnum NegotiationTypeEnum
        {
            get { return (ExpParamNegotiationTypeEnum) NegotiationType; }
            set { NegotiationType = (Int32) value; }
        }
        
        /// <summary>
        /// Garantido Mínimo, utilizado para definir se o faturamento é uma parcela ou se é um garantido minimo
        /// </summary>
        public Int32 GuaranteedMinimumType
        {
            get { return m_GuaranteedMinimumType.GetInt32(); }
            set { m_GuaranteedMinimumType.Value = value; }
        }

        public GuaranteedMinimumTypeEnum GuaranteedMinimumTypeEnum
        {
            get { return (GuaranteedMinimumTypeEnum) GuaranteedMinimumType; }
            set { GuaranteedMinimumType = (Int32) value; }
        }
        
        /// <summary>
        /// Tipo do índice para definir qual os itens de contrato respeitar: Taxa de condomínio, Encargos comuns ou Nenhum.
        /// </summary>
        public Int32 CondominiumIndexTypeId
        {
            get { return m_CondominiumIndexTypeId.GetInt32(); }
            set { m_CondominiumIndexTypeId.Value = value; }
        }

        public CondominiumIndexTypeEnum CondominiumIndexTypeEnum
        {
            get { return (CondominiumIndexTypeEnum)CondominiumIndexTypeId; }
            set { CondominiumIndexTypeId = (Int32)value; }
        }
        
        /// <summary>
        /// Origem da linha de medição. Pode ser de um item de contrato ou despesa avulsa.
        /// </summary>
        public Int32 CondominiumMeasurementLineSource
        {
            get { return m_CondominiumMeasurementLineSource.GetInt32(); }
            set { m_CondominiumMeasurementLineSource.Value = value; }
        }

        public CondominiumMeasurementLineSourceEnum CondominiumMeasurementLineSourceEnum
        {
            get { return (CondominiumMeasurementLineSourceEnum)CondominiumMeasurementLineSource; }
            set { CondominiumMeasurementLineSource = (Int32)value; }
        }
        
        /// <summary>
        /// Tipo da Cobrança Extra: Custo ou Desconto
        /// </summary>
        public Int32 ExtraCostType
        {
            get { return m_ExtraCostType.GetInt32(); }
            set { m_ExtraCostType.Value = value; }
        }
        
        public ProductExtraCostTypeEnum ExtraCostTypeEnum
        {
            get { return (ProductExtraCostTypeEnum) ExtraCostType; }
            set { ExtraCostType = (Int32) value; }
        }
        
        /// <summary>
        /// Percentual Gross Up, usado quando o valor de imposto excede o preconizado.
        /// </summary>
        public Decimal GrossUpPercent
        {
            // Percentage in 0 to 100 form, used to build the gross-up divisor in
            // SetDocTotalToAllow. A value of 0 leaves DocTotalToAllow equal to
            // DocTotalAfterDiscount.
            get { return m_GrossUpPercent.GetDecimal(); }
            set { m_GrossUpPercent.Value = value; }
        } 
        
        /// <summary>
        /// Valor Gross Up, usado quando o valor de imposto excede o preconizado.
        /// </summary>
        public Decimal GrossUpValue
        {
            // Set by SetGrossUpValue to the non-negative difference between DocTotalToAllow and
            // DocTotalAfterDiscount. UseGrossUp needs both this and GrossUpPercent to be above
            // zero.
            get { return m_GrossUpValue.GetDecimal(); }
            set { m_GrossUpValue.Value = value; }
        }

        /// <summary>
        /// Valor total a liberar do documento apenas
        /// </summary>
        public Decimal DocTotalToAllow
        {
            // Final amount produced by SetDocTotalToAllow. It is returned by both
            // GetDocTotalToAllow and GetMeasurementValueByBillCalc, so those return whatever is
            // stored if the chain has not run since DocTotal or the percentages last changed.
            get { return m_DocTotalToAllow.GetDecimal(); }
            set { m_DocTotalToAllow.Value = value; }
        }

        /// <summary>
        /// Valor limite mensal para o faturamento configurado em um ou mais Itens de Contrato
        /// </summary>
        public Decimal MonthlyLimit
        {
            get { return m_MonthlyLimit.GetDecimal(); }
            set { m_MonthlyLimit.Value = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each simple predicate compares one enum twin with a single member using Equals, which
        /// for enums gives the same result as ==. The composite predicates further down combine
        /// these.
        /// </summary>
        public Boolean IsMeasurementByValue() => MeasurementByEnum.ByValue.Equals(MeasurementByEnum);
        public Boolean IsMeasurementByQuantity() => MeasurementByEnum.ByQuantity.Equals(MeasurementByEnum);
        public Boolean IsBillingByMeasurement() => BillingTypeEnum.Measurement.Equals(BillingTypeEnum);

        /// <summary>
        /// Installment, Recurrence and MeasuredInstallment all count as installment billing here.
        /// GetInfo, by contrast, gives Installment its own text and groups the other two.
        /// </summary>
        public Boolean IsBillingByInstallment() =>
            BillingTypeEnum.Installment.Equals(BillingTypeEnum) ||
            BillingTypeEnum.Recurrence.Equals(BillingTypeEnum) ||
            BillingTypeEnum.MeasuredInstallment.Equals(BillingTypeEnum);
        
        public Boolean IsBillingByCalculation() => BillingTypeEnum.Calculation.Equals(BillingTypeEnum);
        /// <summary>
        /// Calculation type predicates over CalculationTypeEnum. They do not check BillingType; the
        /// composite predicates below add that check.
        /// </summary>
        public Boolean IsCalculationTypeNone() => CalculationTypeEnum.None.Equals(CalculationTypeEnum);
        public Boolean IsCalculationTypeSpreadSheet() => CalculationTypeEnum.SpreadSheet.Equals(CalculationTypeEnum);
        public Boolean IsCalculationTypeExpression() => CalculationTypeEnum.Expression.Equals(CalculationTypeEnum);
        public Boolean IsCalculationTypeReport() => CalculationTypeEnum.Report.Equals(CalculationTypeEnum);
        public Boolean IsCalculationTypeExpApp() => CalculationTypeEnum.ExpenseApportionment.Equals(CalculationTypeEnum);
		public Boolean IsCalculationTypeMinimumValue() => CalculationTypeEnum.MinimumValue.Equals(CalculationTypeEnum);
        /// <summary>
        /// True whenever CalculationType.IsFromSystem reports the stored id as not from the system.
        /// The decision rests wholly on that method, not on CalculationTypeEnum.
        /// </summary>
        public Boolean IsCalculationTypeByUser() => !CalculationType.IsFromSystem(CalculationTypeId);
        /// <summary>
        /// Each composite check requires BillingType Calculation, and most also require a
        /// measurement mode and a calculation type. For example, billing Calculation with
        /// measurement ByValue and type Report makes IsCalculationValueSaleReport true and
        /// IsCalculationValue false.
        /// </summary>
        public Boolean IsCalculationNone() => IsBillingByCalculation() && IsCalculationTypeNone();
        public Boolean IsCalculationQuantity() => IsBillingByCalculation() && IsMeasurementByQuantity() && IsCalculationTypeSpreadSheet();
        public Boolean IsCalculationValue() => IsBillingByCalculation() && IsMeasurementByValue() && IsCalculationTypeExpression();
        public Boolean IsCalculationValueSaleReport() => IsBillingByCalculation() && IsMeasurementByValue() && IsCalculationTypeReport();
        public Boolean IsCalculationValueExpApp() => IsBillingByCalculation() && IsMeasurementByValue() && IsCalculationTypeExpApp();
        /// <summary>
        /// Checks only for calculation billing plus a user calculation type. The measurement mode
        /// is not consulted.
        /// </summary>
        public Boolean IsCalculationScript() => IsBillingByCalculation() && IsCalculationTypeByUser();
        /// <summary>
        /// Requires one of the three installment billing types together with the MinimumValue
        /// calculation type.
        /// </summary>
        public Boolean IsInstallmentMinimumValue() => IsBillingByInstallment() && IsCalculationTypeMinimumValue();
        /// <summary>
        /// Rmv calculation type predicates. Of these, only None and Direct are consulted elsewhere
        /// in this class, to pick the quantity label.
        /// </summary>
        public Boolean IsRmvCalculationTypeNone() => RmvCalculationTypeEnum.None.Equals(RmvCalculationTypeEnum);
        public Boolean IsRmvCalculationTypeDirect() => RmvCalculationTypeEnum.Direct.Equals(RmvCalculationTypeEnum);
        public Boolean IsRmvCalculationTypeCubicMeter() => RmvCalculationTypeEnum.CubicMeter.Equals(RmvCalculationTypeEnum);
        public Boolean IsRmvCalculationTypeVolume() => RmvCalculationTypeEnum.Volume.Equals(RmvCalculationTypeEnum);

        /// <summary>
        /// Range-type predicates. GetExpressionTextSaleReportByRange switches on the same enum
        /// directly rather than calling these.
        /// </summary>
        public Boolean IsSaleRepRangeTypeNone()
        {
            return SaleRepRangeTypeEnum.None.Equals(SaleRepRangeTypeEnum);
        }        
        
        public Boolean IsSaleRepRangeTypeOneValueRange()
        {
            return SaleRepRangeTypeEnum.OneValueRange.Equals(SaleRepRangeTypeEnum);
        }        
        
        public Boolean IsSaleRepRangeTypeEachValueRange()
        {
            return SaleRepRangeTypeEnum.EachValueRange.Equals(SaleRepRangeTypeEnum);
        }

        /// <summary>
        /// Value-source predicates, matching the cases of the switch in
        /// GetExpressionTextSaleReport.
        /// </summary>
        public Boolean IsSaleRepValueSourceNone()
        {
            return SaleReportValueSourceEnum.None.Equals(SaleReportValueSourceEnum);
        }
            
        public Boolean IsSaleRepValueSourcePercAboutSaleReport()
        {
            return SaleReportValueSourceEnum.PercentageAboutSaleReport.Equals(SaleReportValueSourceEnum);   
        }
        
        public Boolean IsSaleRepValueSourceFixedValue()
        {
            return SaleReportValueSourceEnum.FixedValue.Equals(SaleReportValueSourceEnum);
        }
        
        public Boolean IsSaleRepValueSourceHighestValue()
        {
            return SaleReportValueSourceEnum.HighestValue.Equals(SaleReportValueSourceEnum);
        }

        /// <summary>
        /// Negotiation type predicates over NegotiationTypeEnum.
        /// </summary>
        public Boolean IsNegotiationTypeNone() => ExpParamNegotiationTypeEnum.None.Equals(NegotiationTypeEnum);
        public Boolean IsNegotiationTypeNegotiatedLimit() => ExpParamNegotiationTypeEnum.NegotiatedLimit.Equals(NegotiationTypeEnum);
        public Boolean IsNegotiationTypeFixedValue() => ExpParamNegotiationTypeEnum.FixedValue.Equals(NegotiationTypeEnum);
        public Boolean IsGuaranteedMinimumTypeNone() => GuaranteedMinimumTypeEnum.None.Equals(GuaranteedMinimumTypeEnum);
        public Boolean IsGuaranteedMinimumTypeMinimumValue() => GuaranteedMinimumTypeEnum.MinimumValue.Equals(GuaranteedMinimumTypeEnum);

        /// <summary>
        /// Condominium index type predicates over CondominiumIndexTypeEnum.
        /// </summary>
        public bool IsCondominiumIndexTypeNone() => CondominiumIndexTypeEnum.None.Equals(CondominiumIndexTypeEnum);
        public bool IsCondominiumIndexTypeCommonCharges() => CondominiumIndexTypeEnum.CommonCharges.Equals(CondominiumIndexTypeEnum);
        public bool IsCondominiumIndexTypeCondominiumFee() => CondominiumIndexTypeEnum.CondominiumFee.Equals(CondominiumIndexTypeEnum);
        /// <summary>
        /// The this qualifier makes the property reference explicit, because the property and the
        /// enum type share one name.
        /// </summary>
        public bool IsClassificationCondominium() => ClassificationTypeEnum.Condominium.Equals(this.ClassificationTypeEnum);
        /// <summary>
        /// Extra cost type predicates, one for each ProductExtraCostTypeEnum member named here.
        /// </summary>
        public bool IsExtraCostTypeNone() => ProductExtraCostTypeEnum.None.Equals(ExtraCostTypeEnum);
        public bool IsExtraCostTypeCost() => ProductExtraCostTypeEnum.Cost.Equals(ExtraCostTypeEnum);
        public bool IsExtraCostTypeDiscount() => ProductExtraCostTypeEnum.Discount.Equals(ExtraCostTypeEnum);

        /// <summary>
        /// Both values must be positive. After SetDocTotalToAllow with DocTotalAfterDiscount 900
        /// and GrossUpPercent 10, GrossUpValue is 100 and this returns true. With a negative
        /// after-discount total the value is clamped to zero, so this returns false even though the
        /// percentage is set.
        /// </summary>
        public bool UseGrossUp() => GrossUpPercent > Decimal.Zero && GrossUpValue > Decimal.Zero;

        /// <summary>
        /// Returns false when no negotiation object has been attached.
        /// </summary>
        public bool GenerateMsrToOwnerFromNegotiation() => BillCalcNegotiation != null && BillCalcNegotiation.GenerateMsrToOwner;
        /// <summary>
        /// Members of IDocumentTotal and IDocumentTotalToAllow. Both return stored values without
        /// recomputing, so SetDocTotalToAllow must have run for the second one to reflect the
        /// current DocTotal.
        /// </summary>
        public decimal GetDocumentTotal() => DocTotal;
        public decimal GetDocTotalToAllow() => DocTotalToAllow;

        /// <summary>
        /// Applies DiscPercent to DocTotal and rounds to two places. For example, DocTotal 1000
        /// with DiscPercent 10 gives 1000 * 0.9 = 900.00, while DocTotal -50 is passed through
        /// undiscounted as -50.00.
        /// </summary>
        private void SetDocTotalAfterDiscount()
        {
            // Only negative totals skip the discount. Zero goes through the multiplication and
            // stays zero.
            decimal tmp = DocTotal < Decimal.Zero ? DocTotal : DocTotal * (Decimal.One - (DiscPercent / 100));
            
            // Math.Round on a decimal with two digits rounds exact midpoints to even, so 291.665
            // becomes 291.66 and 291.675 becomes 291.68. For example, 333.33 at 12.5 percent gives
            // 291.66375, stored as 291.66.
            DocTotalAfterDiscount = Math.Round(tmp, 2); 
        }

        private void SetGrossUpValue()
        {
            // The gross-up amount is the part of DocTotalToAllow above the after-discount total.
            // For 1000 and 900 that is 100.
            decimal tmp = DocTotalToAllow - DocTotalAfterDiscount;
            // Negative differences are stored as zero. They arise when the after-discount total is
            // negative: -900 / 0.9 = -1000, and -1000 minus -900 is -100.
            GrossUpValue = tmp > Decimal.Zero ? tmp : Decimal.Zero;
        }

        /// <summary>
        /// Runs the money chain in a fixed order. The after-discount total comes first because both
        /// SetDiscTotal and the division read it; the discount total follows, then DocTotalToAllow,
        /// and SetGrossUpValue comes last because it needs the new DocTotalToAllow. Reordering
        /// these steps would compute from the previous run's values.
        /// </summary>
        public void SetDocTotalToAllow()
        {
            SetDocTotalAfterDiscount();
            SetDiscTotal();
            // Grosses the after-discount total up so that removing GrossUpPercent of the result
            // gives it back: 900 at 10 percent gives 900 / 0.9 = 1000.00. With GrossUpPercent 0
            // the divisor is 1. With exactly 100 the divisor is zero, and decimal division throws
            // DivideByZeroException.
            DocTotalToAllow = Math.Round(DocTotalAfterDiscount / ( Decimal.One - (GrossUpPercent / 100)), 2);
            SetGrossUpValue();
        }

        /// <summary>
        /// Derives the discount amount only when none is stored yet and both totals are non-zero;
        /// DocTotal 1000 with an after-discount total of 900 gives 100. A 100 percent discount
        /// makes the after-discount total zero, so DiscTotal stays zero. An existing non-zero
        /// DiscTotal is not refreshed, even if DiscPercent has changed.
        /// </summary>
        public void SetDiscTotal ()
        {
            if (DiscTotal == Decimal.Zero && DocTotal != Decimal.Zero && DocTotalAfterDiscount != Decimal.Zero)
                DiscTotal = DocTotal - DocTotalAfterDiscount;
        }
        /// <summary>
        /// The measurement value taken from this record is its DocTotalToAllow, that is, the
        /// grossed-up after-discount amount.
        /// </summary>
        public decimal GetMeasurementValueByBillCalc()
        {
            return DocTotalToAllow;
        }
        /// <summary>
        /// Builds a description of how the billed value is formed, chosen by BillingTypeEnum.
        /// Billing types not listed in the switch, and calculation records matched by none of the
        /// four checks, produce an empty string.
        /// </summary>
        public string GetInfo()
        {
            var info = new StringBuilder();

            switch (BillingTypeEnum)
            {
                // Measurement billing gets a fixed placeholder label that uses no values from the
                // record.
                case BillingTypeEnum.Measurement:
                    info.Append(LanguageExtension.i18n("Faturamento por Medição: [VALOR DA MEDIÇÃO]"));
                    break;
                
                // Installment defers to GetInstallmentText, which adds the minimum-value deduction
                // when the calculation type is MinimumValue.
                case BillingTypeEnum.Installment:
                    info.Append(LanguageExtension.i18n("Faturamento Parcelado: {0}", new object[] { GetInstallmentText() }));
                    break;
                
                // Recurrence and MeasuredInstallment share one label and always use the bare
                // installment text, without the minimum-value check.
                case BillingTypeEnum.Recurrence:
                case BillingTypeEnum.MeasuredInstallment:
                    info.Append(LanguageExtension.i18n("Faturamento Recorrente/Parcelado Medido: {0}", new object[] { GetExpressionTextByInstallmentOrRecurrent() }));
                    break;
                
                // This branch tests the composite predicates, which also need a matching
                // measurement mode. A calculation record whose mode does not fit its type, for
                // example Expression with ByQuantity, gets no text.
                case BillingTypeEnum.Calculation:

                    // The checks run in order and the first match wins. Each one requires a
                    // different CalculationTypeEnum member.
                    if (IsCalculationQuantity())
                        info.Append(LanguageExtension.i18n("Faturamento Calculado (Planilha): {0}", new object[] { GetExpressionTextExpense() }));
                    
                    else if (IsCalculationValue())
                    {
                        // The newline is passed as the format argument, so the label ends its
                        // line. AppendLine then writes the description and expression on their own
                        // line followed by a line break, making this the only branch whose result
                        // ends with a newline.
                        info.Append(LanguageExtension.i18n("Faturamento Calculado (Expressão/Encargos): {0}", new object[] { Environment.NewLine }));
                        info.AppendLine(GetExpressionTextExpression());
                    }
                    
                    else if (IsCalculationValueSaleReport())
                    info.Append(LanguageExtension.i18n("Fat. Calculado (Inf. Venda): {0}", new object[] { GetExpressionTextSaleReport() }));
                    
                    else if (IsCalculationValueExpApp())
                    info.Append(LanguageExtension.i18n("Fat. Calculado (Rateio de Despesas): {0}", new object[] { GetExpressionTextExpApportionment() }));
                    
                    break;
            }

            return info.ToString();
        }

        /// <summary>
        /// Fixed label for installment or recurrent billing. GetInfo builds its installment texts
        /// through GetInstallmentText and GetExpressionTextByInstallmentOrRecurrent instead.
        /// </summary>
        public string GetExpressionInstallment()
        {
            return LanguageExtension.i18n($"Faturamento Parcelado/Recorrente: VALOR DA PARCELA");
        }

        /// <summary>
        /// Fixed formula text for the spreadsheet (quantity) calculation, used by GetInfo.
        /// </summary>
        public string GetExpressionTextExpense()
        {
            return LanguageExtension.i18n($"[ACUMULADO DA DESPESA] * [PREÇO UNITÁRIO DO ITEM]");
        }

        /// <summary>
        /// Joins the expression description and the raw Expression with a colon and a space.
        /// Nothing here translates or evaluates the expression.
        /// </summary>
        public string GetExpressionTextExpression()
        {
            var expressionText = ProductExpressionDesc + ": " + Expression;
            return expressionText;
        }
        
        /// <summary>
        /// Chooses the sale-report formula text by value source. FixedValue returns the fixed-value
        /// label; HighestValue picks between that label and the range text; None,
        /// PercentageAboutSaleReport and any unknown value fall through to the range text.
        /// </summary>
        public string GetExpressionTextSaleReport()
        {
            switch (SaleReportValueSourceEnum)
            {
                case SaleReportValueSourceEnum.FixedValue:
                    return GetExpressiontTextBySaleRepValueSourceFixedValue();

                // The result depends on SaleRepValueBaseIsGreater having been set by the caller.
                case SaleReportValueSourceEnum.HighestValue:
                    return GetExpressiontTextBySaleRepValueSourceHighestValue();
                
                // The explicit None and PercentageAboutSaleReport labels share the default branch
                // with any undefined value.
                case SaleReportValueSourceEnum.None:
                case SaleReportValueSourceEnum.PercentageAboutSaleReport:
                default:
                    return GetExpressiontTextBySaleRepValueSourceNoneOrPercent();
            }
        }
        
        /// <summary>
        /// Second level of the sale-report text, chosen by SaleRepRangeTypeEnum. None and undefined
        /// values get the quantity-based formula.
        /// </summary>
        public string GetExpressionTextSaleReportByRange()
        {
            switch (SaleRepRangeTypeEnum)
            {
                case SaleRepRangeTypeEnum.OneValueRange:
                    return GetExpressionTextByOneValueRange();
                
                case SaleRepRangeTypeEnum.EachValueRange:
                    return GetExpressionTextByEachValueRange();
                
                case SaleRepRangeTypeEnum.None:
                default:
                    return GetExpressionTextBySaleRepTypeNone();
            }
        }

        /// <summary>
        /// MinimumValue adds the guaranteed-minimum deduction to the installment text. Every other
        /// calculation type, including undefined values, returns the bare installment value.
        /// </summary>
        public string GetInstallmentText()
        {
            switch (CalculationTypeEnum)
            {
                case CalculationTypeEnum.MinimumValue:
                    return GetExpressionTextByInstallmentCalcTypeValueMinimum();
                default:
                    return GetExpressionTextByInstallmentOrRecurrent();
            }
        }
        
        /// <summary>
        /// Fixed text for the expense-apportionment calculation, used by GetInfo.
        /// </summary>
        public string GetExpressionTextExpApportionment()
        {
            return LanguageExtension.i18n($"[ACUMULADO DO RATEIO DE DESPESAS]");
        }

        /// <summary>
        /// None and percentage sources share this path, and their text differs only through the
        /// range type.
        /// </summary>
        public string GetExpressiontTextBySaleRepValueSourceNoneOrPercent()
        {
            return GetExpressionTextSaleReportByRange();
        }
        
        /// <summary>
        /// Fixed-value label, returned directly for FixedValue and, when the flag is set, for
        /// HighestValue.
        /// </summary>
        public string GetExpressiontTextBySaleRepValueSourceFixedValue()
        {
            return LanguageExtension.i18n($"VALOR FIXO (VALOR BASE)");
        }
        
        public string GetExpressiontTextBySaleRepValueSourceHighestValue()
        {
            // When the flag is set, the base value is taken as the higher one and the fixed-value
            // text is returned. Otherwise the range-based text is used, exactly as for a
            // percentage source.
            if (SaleRepValueBaseIsGreater)
                return GetExpressiontTextBySaleRepValueSourceFixedValue();
            
            return GetExpressionTextSaleReportByRange();
        }
        
        public string GetExpressionTextBySaleRepTypeNone()
        {
            // The leading space is part of the argument, so the label lands after the asterisk in
            // the template. None or Direct choose the percentage-of-quantity label; any other Rmv
            // type gets the plain quantity label.
            string rmvCalcType = IsRmvCalculationTypeNone() || IsRmvCalculationTypeDirect() ? " [% QTD.]" : " [QTD.]";

            // The {0} slot receives the chosen label, and the formula ends by subtracting the
            // accumulated released or billed value of guaranteed items.
            return LanguageExtension.i18n("[ACUMULADO INF. DE VENDA] * {0}" +
                    " - [ACUMULADO DO VALOR LIBERADO/FATURADO DE ITENS GARANTIDOS]", new object[] { rmvCalcType });
        }

        /// <summary>
        /// OneValueRange and EachValueRange return identical text. The two methods differ only in
        /// name.
        /// </summary>
        public string GetExpressionTextByOneValueRange()
        {
            return LanguageExtension.i18n($"[ACUMULADO DO CÁLC. DA DEF. DE INTER. DE VALORES POR TIPO DE RECEITA]" +
                $" - [ACUMULADO DO VALOR LIBERADO/FATURADO DE ITENS GARANTIDOS]");
        }
        
        public string GetExpressionTextByEachValueRange()
        {
            return LanguageExtension.i18n($"[ACUMULADO DO CÁLC. DA DEF. DE INTER. DE VALORES POR TIPO DE RECEITA]" +
                $" - [ACUMULADO DO VALOR LIBERADO/FATURADO DE ITENS GARANTIDOS]");
        }

        /// <summary>
        /// Bare installment label. It is used by the recurrent and measured-installment branch of
        /// GetInfo and as the default of GetInstallmentText.
        /// </summary>
        public string GetExpressionTextByInstallmentOrRecurrent()
        {
            return LanguageExtension.i18n($"[VALOR DA PARCELA]");
        }

        /// <summary>
        /// Installment value less the accumulated guaranteed minimum, chosen when the calculation
        /// type is MinimumValue.
        /// </summary>
        public string GetExpressionTextByInstallmentCalcTypeValueMinimum()
        {
            return LanguageExtension.i18n($"[VALOR DA PARCELA] - [ACUMULADO DO GARANTIDO MÍNIMO (VALOR MÍNIMO)]");
        }

        /// <summary>
        /// Condominium measurement line source predicates, one each for None, ContractLine and
        /// ExtraCost.
        /// </summary>
        public bool IsCondSourceNone() => CondominiumMeasurementLineSourceEnum.None.Equals(
            CondominiumMeasurementLineSourceEnum);
        
        public bool IsCondSourceContractLine() => CondominiumMeasurementLineSourceEnum.ContractLine.Equals(
            CondominiumMeasurementLineSourceEnum);
        
        public bool IsCondSourceExtraCost() => CondominiumMeasurementLineSourceEnum.ExtraCost.Equals(
            CondominiumMeasurementLineSourceEnum);

        /// <summary>
        /// Sale-report type predicates over ProductSaleReportTypeEnum, one each for None, Contract
        /// and Item.
        /// </summary>
        public bool IsSaleReportTypeByNone() => ProductSaleReportTypeEnum.None.Equals(ProductSaleReportTypeEnum);
        public bool IsSaleReportTypeByContract() => ProductSaleReportTypeEnum.Contract.Equals(ProductSaleReportTypeEnum);
        public bool IsSaleReportTypeByItem() => ProductSaleReportTypeEnum.Item.Equals(ProductSaleReportTypeEnum);
        #endregion
    }
}
