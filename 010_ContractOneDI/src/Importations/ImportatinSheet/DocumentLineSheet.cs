/*
 * Defines one imported document line as a table record. The table name comes from the class name,
 * and each column is a TableAdapterField that pairs an identifier from FieldsName, a label from
 * FieldsDescription and a value type. Typed properties read through GetInt32, GetDecimal,
 * GetString or GetDateTime and write through Value, while enum-typed properties cast to and from
 * the integer columns. The pricing setters keep derived values in step: Quantity, PriceMin,
 * PriceUnit, DiscPrcnt and DiscValue recompute LineTotal as Quantity times PriceUnit, and
 * DiscPrcnt also recomputes DiscValue from PriceUnitBeforeDisc. Each refresh reads whatever the
 * other fields hold at that moment, so the order in which a caller sets prices decides the stored
 * results.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Readjustment;
using Obberel.DI;
using Obberel.DI.B1;
using System;
using System.Data;

namespace ContractOne.DI.Importations.ImportatinSheet
{
    /// <summary>
    /// Inherits its table machinery from TableAdapter. Every instance passes the same table name
    /// and the flag false to the base constructor, and exposes each column through a private
    /// TableAdapterField plus a public typed property.
    /// </summary>
    public class DocumentLineSheet : TableAdapter
    {
        /// <summary>
        /// Holds the table identifier shared by every instance, separate from the per-instance
        /// column fields.
        /// </summary>
        public struct Definition
        {
            /// <summary>
            /// Computed once when the type initializes, from the literal text "DocumentLineSheet"
            /// that nameof yields. Renaming the class therefore changes the argument given to
            /// Prefix.DefaultTableName and with it the table this record maps to.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(nameof(DocumentLineSheet));
        }

        /// <summary>
        /// Column identifiers used to build the TableAdapterField instances below. Nearly every
        /// value comes from nameof, so renaming a member here silently renames the column
        /// identifier it supplies, not just the C# symbol.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            /// <summary>
            /// A literal rather than nameof, and its casing differs from the member name, so
            /// renaming this member leaves the column identifier "DocumentImportID" unchanged.
            /// </summary>
            public static readonly string DocumentImportId = "DocumentImportID";
            public static readonly string DocEntry = nameof(DocEntry);
            public static readonly string AcctCode = nameof(AcctCode);
            public static readonly string ItemCode = nameof(ItemCode);
            public static readonly string Description = nameof(Description);
            public static readonly string UseBaseUn = nameof(UseBaseUn);
            public static readonly string TaxCode = nameof(TaxCode);
            public static readonly string WhsCode = nameof(WhsCode);
            public static readonly string Usage = nameof(Usage);
            public static readonly string Stock = nameof(Stock);
            public static readonly string Quantity = nameof(Quantity);
            public static readonly string PriceBase = nameof(PriceBase);
            public static readonly string PriceMin = nameof(PriceMin);
            public static readonly string PriceMax = nameof(PriceMax);
            public static readonly string Profitability = nameof(Profitability);
            public static readonly string IncrPrcnt = nameof(IncrPrcnt);
            public static readonly string IncrValue = nameof(IncrValue);
            public static readonly string DiscPrcnt = nameof(DiscPrcnt);
            public static readonly string DiscValue = nameof(DiscValue);
            public static readonly string PriceUnit = nameof(PriceUnit);
            public static readonly string PriceUnitBeforeDisc = nameof(PriceUnitBeforeDisc);
            public static readonly string LineTotal = nameof(LineTotal);
            public static readonly string BaseEntry = nameof(BaseEntry);
            public static readonly string BaseType = nameof(BaseType);
            public static readonly string BaseDocumentSaleLine = nameof(BaseDocumentSaleLine);
            public static readonly string TaxOnly = nameof(TaxOnly);
            public static readonly string LineStatus = nameof(LineStatus);
            public static readonly string SalPackUn = nameof(SalPackUn);
            public static readonly string DiscountTaxValue = nameof(DiscountTaxValue);
            public static readonly string UnitMsr = nameof(UnitMsr);
            public static readonly string FreeTxt = nameof(FreeTxt);
            public static readonly string PurPackUn = nameof(PurPackUn);
            public static readonly string MarkId = nameof(MarkId);
            public static readonly string MarkName = nameof(MarkName);
            public static readonly string SlpCode = nameof(SlpCode);
            public static readonly string TermItem = nameof(TermItem);
            public static readonly string ItemMonitored = nameof(ItemMonitored);
            public static readonly string CodeReanson = nameof(CodeReanson);
            public static readonly string ItemEAN = nameof(ItemEAN);
            public static readonly string OcrCode = nameof(OcrCode);
            public static readonly string OcrCode2 = nameof(OcrCode2);
            public static readonly string OcrCode3 = nameof(OcrCode3);
            public static readonly string OcrCode4 = nameof(OcrCode4);
            public static readonly string OcrCode5 = nameof(OcrCode5);
            public static readonly string TreeType = nameof(TreeType);
            public static readonly string MeasureUnit = nameof(MeasureUnit);
            public static readonly string QtdHired = nameof(QtdHired);
            public static readonly string LineNum = nameof(LineNum);
            public static readonly string ProjectCode = nameof(ProjectCode);
            public static readonly string Segment = nameof(Segment);
            public static readonly string FinancialIndexId = nameof(FinancialIndexId);
            public static readonly string MeasurementById = nameof(MeasurementById);
            public static readonly string BillingType = nameof(BillingType);
            public static readonly string RecurrenceType = nameof(RecurrenceType);
            public static readonly string InstallmentsTotal = nameof(InstallmentsTotal);
            public static readonly string DueDateBase = nameof(DueDateBase);
            public static readonly string BirthdayDate = nameof(BirthdayDate);
            public static readonly string InicialBalance = nameof(InicialBalance);
            public static readonly string AlternativeId = nameof(AlternativeId);
            public static readonly string AlternativeDocImportId = nameof(AlternativeDocImportId);
            public static readonly string DateBillingBase = nameof(DateBillingBase);
            public static readonly string ReadjustmentValueType = nameof(ReadjustmentValueType);
            public static readonly string DueDateBaseDay = nameof(DueDateBaseDay);
            public static readonly string DateBillingBaseDay = nameof(DateBillingBaseDay);
            public static readonly string ReferenceDate = nameof(ReferenceDate);
            public static readonly string TypeCalculation = nameof(TypeCalculation);
            public static readonly string SaleReportValueBase = nameof(SaleReportValueBase);
            public static readonly string SaleReportValueSource = nameof(SaleReportValueSource);
            public static readonly string SaleRepRangeType = nameof(SaleRepRangeType);
            public static readonly string CondominiumIndexTypeId = nameof(CondominiumIndexTypeId);
            public static readonly string GrossUpPercent = nameof(GrossUpPercent);
            public static readonly string UseListItems = nameof(UseListItems);
        }

        /// <summary>
        /// Human-readable labels paired with each column, mostly fixed Portuguese text. The member
        /// DocumentImportID is spelled with a different casing from FieldsName.DocumentImportId, so
        /// code that matches the two structs by member name must allow for that. AcctCode,
        /// IncrPrcnt and IncrValue use their own identifiers as labels.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string DocumentImportID = "Nº Doc import";
            public static readonly string DocEntry = "Cód. Interno";
            public static readonly string AcctCode = nameof(AcctCode);
            public static readonly string ItemCode = "Cód. Item";
            public static readonly string Description = "Descrição";
            public static readonly string TaxCode = "Cód Imposto";
            public static readonly string WhsCode = "Dep";
            public static readonly string Usage = "Utilização";
            public static readonly string Stock = "Est";
            public static readonly string Quantity = "Qtd";
            public static readonly string PriceBase = "Prc Base";
            public static readonly string PriceMin = "Prc Min";
            public static readonly string PriceMax = "Prc Max";
            public static readonly string Profitability = "Lucratividade";
            public static readonly string IncrPrcnt = "IncrPrcnt";
            public static readonly string IncrValue = "IncrValue";
            public static readonly string DiscPrcnt = "% Disc";
            public static readonly string DiscValue = "V. Disc";
            public static readonly string PriceUnit = "Prc Unit";
            public static readonly string PriceUnitBeforeDisc = "Prc Antes desconto";
            public static readonly string LineTotal = "Total";
            public static readonly string BaseEntry = "Linha base";
            public static readonly string BaseType = "Tipo base";
            public static readonly string BaseDocumentSaleLine = "Linha doc. base";
            public static readonly string TaxOnly = "Imposto";
            public static readonly string LineStatus = "Status";
            public static readonly string SalPackUn = "Emb.";
            public static readonly string DiscountTaxValue = "Ab. imposto";
            public static readonly string UnitMsr = "Unidade";
            public static readonly string FreeTxt = "Obs";
            public static readonly string PurPackUn = "Unid Compra";
            public static readonly string MarkId = "Marca";
            public static readonly string MarkName = "Marca nome";
            public static readonly string SlpCode = "Vendedor";
            public static readonly string TermItem = "Prazo do Item";
            public static readonly string ItemMonitored = "Item Monitorado";
            public static readonly string CodeReanson = "Motivo";
            public static readonly string ItemEAN = "Código EAN";
            public static readonly string OcrCode = "Centro de Lucro 1";
            public static readonly string OcrCode2 = "Centro de Lucro 2";
            public static readonly string OcrCode3 = "Centro de Lucro 3";
            public static readonly string OcrCode4 = "Centro de Lucro 4";
            public static readonly string OcrCode5 = "Centro de Lucro 5";
            public static readonly string TreeType = "Estrutura";
            public static readonly string MeasureUnit = "Unidade de medida da locação";
            public static readonly string QtdHired = "Quantidade Contratada";
            public static readonly string LineNum = "Nº da Linha";
            public static readonly string ProjectCode = "Projeto";
            public static readonly string Segment = "Segmento";
            public static readonly string FinancialIndexId = "Índice Financeiro";
            public static readonly string MeasurementById = "Tipo de Medição";
            public static readonly string BillingType = "Faturamento";
            public static readonly string RecurrenceType = "Recorrência";
            public static readonly string InstallmentsTotal = "Parcelas";
            public static readonly string DueDateBase = "Vencimento Base";
            public static readonly string BirthdayDate = "Aniversário da Linha";
            public static readonly string InicialBalance = "Medição Inicial";
            public static readonly string AlternativeId = "Código Alter.";
            public static readonly string AlternativeDocImportId = "Cód. Alter. Documento";
            /// <summary>
            /// Unlike most labels, this one goes through LanguageExtension.i18n. Because the member
            /// is static readonly, the call runs once when the struct initializes, and the returned
            /// text is kept for the life of the process even if the active language changes later.
            /// </summary>
            public static readonly string DateBillingBase = LanguageExtension.i18n("Data de faturamento base");
            public static readonly string ReadjustmentValueType = "Tipo do valor do reajuste";
            public static readonly string DueDateBaseDay = "Dia base para vencimento";
            public static readonly string DateBillingBaseDay = "Dia base para faturamento";
            public static readonly string ReferenceDate = "Data Referência";
            public static readonly string TypeCalculation = "Tipo de Calculo";
            public static readonly string SaleReportValueBase = "Valor base do inf. de venda";
            public static readonly string SaleReportValueSource = "Origem do valor do inf. de venda";
            public static readonly string SaleRepRangeType = "Tipo de intervalo de valor";
            public static readonly string CondominiumIndexTypeId = "Índice de Cál. do Condomínio";
            public static readonly string GrossUpPercent = "% Gross Up";
            /// <summary>
            /// Same single evaluation at type initialization as DateBillingBase; later language
            /// changes do not update this label.
            /// </summary>
            public static readonly string UseListItems = LanguageExtension.i18n("Utiliza Lista de Itens");
        }

        /// <summary>
        /// Fresh record bound to the shared table name. The field initializers below run before
        /// this constructor, so every column field exists before the base class gets control.
        /// </summary>
        public DocumentLineSheet() : base(Definition.TableName, false)
        {
        }

        /// <summary>
        /// Chains to the default constructor first, so the copy is bound to the same table and has
        /// all its column fields created before CopyBy reads from the source instance. ManualGroup
        /// is a plain field and is not set by any line in this constructor.
        /// </summary>
        public DocumentLineSheet(DocumentLineSheet documentLineSheet) : this()
        {
            base.CopyBy(documentLineSheet);
        }

        /// <summary>
        /// Identifier column. Its field and m_GrossUpPercent are the only ones built with extra
        /// numeric and flag arguments after the DbType; every other column uses a shorter overload.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_DocumentImportId = new TableAdapterField(FieldsName.DocumentImportId, FieldsDescription.DocumentImportID, DbType.Int32);
        private TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        /// <summary>
        /// Fields built with a number instead of a DbType are exactly the ones exposed as text
        /// through GetString. The number differs per column, for example 8 for TaxCode and WhsCode,
        /// 1 for TaxOnly and LineStatus, and 4000 for FreeTxt.
        /// </summary>
        private TableAdapterField m_AcctCode = new TableAdapterField(FieldsName.AcctCode, FieldsDescription.AcctCode, 15);
        private TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        private TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
        private TableAdapterField m_TaxCode = new TableAdapterField(FieldsName.TaxCode, FieldsDescription.TaxCode, 8);
        private TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 8);
        private TableAdapterField m_Usage = new TableAdapterField(FieldsName.Usage, FieldsDescription.Usage, DbType.Int32);
        private TableAdapterField m_Stock = new TableAdapterField(FieldsName.Stock, FieldsDescription.Stock, DbType.Decimal);
        private TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
        private TableAdapterField m_PriceBase = new TableAdapterField(FieldsName.PriceBase, FieldsDescription.PriceBase, DbType.Decimal);
        private TableAdapterField m_PriceMin = new TableAdapterField(FieldsName.PriceMin, FieldsDescription.PriceMin, DbType.Decimal);
        private TableAdapterField m_PriceMax = new TableAdapterField(FieldsName.PriceMax, FieldsDescription.PriceMax, DbType.Decimal);
        private TableAdapterField m_Profitability = new TableAdapterField(FieldsName.Profitability, FieldsDescription.Profitability, DbType.Decimal);
        private TableAdapterField m_IncrPrcnt = new TableAdapterField(FieldsName.IncrPrcnt, FieldsDescription.IncrPrcnt, DbType.Decimal);
        private TableAdapterField m_IncrValue = new TableAdapterField(FieldsName.IncrValue, FieldsDescription.IncrValue, DbType.Decimal);
        private TableAdapterField m_DiscPrcnt = new TableAdapterField(FieldsName.DiscPrcnt, FieldsDescription.DiscPrcnt, DbType.Decimal);
        private TableAdapterField m_DiscValue = new TableAdapterField(FieldsName.DiscValue, FieldsDescription.DiscValue, DbType.Decimal);
        private TableAdapterField m_PriceUnitBeforeDisc = new TableAdapterField(FieldsName.PriceUnitBeforeDisc, FieldsDescription.PriceUnitBeforeDisc, DbType.Decimal);
        private TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal);
        private TableAdapterField m_LineTotal = new TableAdapterField(FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal);
        private TableAdapterField m_BaseEntry = new TableAdapterField(FieldsName.BaseEntry, FieldsDescription.BaseEntry, DbType.Int32);
        private TableAdapterField m_BaseType = new TableAdapterField(FieldsName.BaseType, FieldsDescription.BaseType, DbType.Decimal);
        private TableAdapterField m_BaseDocumentSaleLine = new TableAdapterField(FieldsName.BaseDocumentSaleLine, FieldsDescription.BaseDocumentSaleLine, DbType.Int32);
        private TableAdapterField m_TaxOnly = new TableAdapterField(FieldsName.TaxOnly, FieldsDescription.TaxOnly, 1);
        private TableAdapterField m_LineStatus = new TableAdapterField(FieldsName.LineStatus, FieldsDescription.LineStatus, 1);
        private TableAdapterField m_SalPackUn = new TableAdapterField(FieldsName.SalPackUn, FieldsDescription.SalPackUn, DbType.Decimal);
        private TableAdapterField m_DiscountTaxValue = new TableAdapterField(FieldsName.DiscountTaxValue, FieldsDescription.DiscountTaxValue, DbType.Decimal);
        private TableAdapterField m_UnitMsr = new TableAdapterField(FieldsName.UnitMsr, FieldsDescription.UnitMsr, 20);
        private TableAdapterField m_FreeTxt = new TableAdapterField(FieldsName.FreeTxt, FieldsDescription.FreeTxt, 4000);
        private TableAdapterField m_PurPackUn = new TableAdapterField(FieldsName.PurPackUn, FieldsDescription.PurPackUn, DbType.Decimal);
        private TableAdapterField m_MarkId = new TableAdapterField(FieldsName.MarkId, FieldsDescription.MarkId, DbType.Decimal);
        private TableAdapterField m_MarkName = new TableAdapterField(FieldsName.MarkName, FieldsDescription.MarkName, 150);
        /// <summary>
        /// Takes its column identifier and label from DocumentImport's FieldsName and
        /// FieldsDescription rather than this class's own structs. Changing SlpCode there therefore
        /// changes this column too.
        /// </summary>
        private TableAdapterField m_SlpCode = new TableAdapterField(DocumentImport.FieldsName.SlpCode, DocumentImport.FieldsDescription.SlpCode, DbType.Int32);
        private TableAdapterField m_TermItem = new TableAdapterField(FieldsName.TermItem, FieldsDescription.TermItem, DbType.Int32);
        private TableAdapterField m_ItemMonitored = new TableAdapterField(FieldsName.ItemMonitored, FieldsDescription.ItemMonitored, 10);
        private TableAdapterField m_CodeReanson = new TableAdapterField(FieldsName.CodeReanson, FieldsDescription.CodeReanson, 40);
        private TableAdapterField m_ItemEAN = new TableAdapterField(FieldsName.ItemEAN, FieldsDescription.ItemEAN, 40);
        private TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, 10);
        private TableAdapterField m_OcrCode2 = new TableAdapterField(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 10);
        private TableAdapterField m_OcrCode3 = new TableAdapterField(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 10);
        private TableAdapterField m_OcrCode4 = new TableAdapterField(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 10);
        private TableAdapterField m_OcrCode5 = new TableAdapterField(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 10);
        private TableAdapterField m_TreeType = new TableAdapterField(FieldsName.TreeType, FieldsDescription.TreeType, DbType.Int32);
        private TableAdapterField m_MeasureUnit = new TableAdapterField(FieldsName.MeasureUnit, FieldsDescription.MeasureUnit, 20);
        private TableAdapterField m_QtdHired = new TableAdapterField(FieldsName.QtdHired, FieldsDescription.QtdHired, DbType.Decimal);
        private TableAdapterField m_LineNum = new TableAdapterField(FieldsName.LineNum, FieldsDescription.LineNum, DbType.Int32);
        private TableAdapterField m_ProjectCode = new TableAdapterField(FieldsName.ProjectCode, FieldsDescription.ProjectCode, 20);
        private TableAdapterField m_Segment = new TableAdapterField(FieldsName.Segment, FieldsDescription.Segment, 12);
        private TableAdapterField m_FinancialIndexId = new TableAdapterField(FieldsName.FinancialIndexId, FieldsDescription.FinancialIndexId, DbType.Int32);
        private TableAdapterField m_MeasurementById = new TableAdapterField(FieldsName.MeasurementById, FieldsDescription.MeasurementById, DbType.Int32);
        private TableAdapterField m_BillingType = new TableAdapterField(FieldsName.BillingType, FieldsDescription.BillingType, DbType.Int32);
        private TableAdapterField m_RecurrenceType = new TableAdapterField(FieldsName.RecurrenceType, FieldsDescription.RecurrenceType, DbType.Int32);
        private TableAdapterField m_InstallmentsTotal = new TableAdapterField(FieldsName.InstallmentsTotal, FieldsDescription.InstallmentsTotal, DbType.Int32);
        /// <summary>
        /// DueDateBase, BirthdayDate and DateBillingBase are declared with DbType.Date, while
        /// ReferenceDate further down uses DbType.DateTime.
        /// </summary>
        private TableAdapterField m_DueDateBase = new TableAdapterField(FieldsName.DueDateBase, FieldsDescription.DueDateBase, DbType.Date);
        private TableAdapterField m_BirthdayDate = new TableAdapterField(FieldsName.BirthdayDate, FieldsDescription.BirthdayDate, DbType.Date);
        private TableAdapterField m_InicialBalance = new TableAdapterField(FieldsName.InicialBalance, FieldsDescription.InicialBalance, DbType.Decimal);
        private TableAdapterField m_AlternativeId = new TableAdapterField(FieldsName.AlternativeId, FieldsDescription.AlternativeId, DbType.Int32);
        private TableAdapterField m_AlternativeDocImportId = new TableAdapterField(FieldsName.AlternativeDocImportId, FieldsDescription.AlternativeDocImportId, DbType.Int32);
        private TableAdapterField m_DateBillingBase = new TableAdapterField(FieldsName.DateBillingBase, FieldsDescription.DateBillingBase, DbType.Date);
        private TableAdapterField m_ReadjustmentValueType = new TableAdapterField(FieldsName.ReadjustmentValueType, FieldsDescription.ReadjustmentValueType, DbType.Int32);
        private TableAdapterField m_DueDateBaseDay = new TableAdapterField(FieldsName.DueDateBaseDay, FieldsDescription.DueDateBaseDay, DbType.Int32);
        private TableAdapterField m_DateBillingBaseDay = new TableAdapterField(FieldsName.DateBillingBaseDay, FieldsDescription.DateBillingBaseDay, DbType.Int32);
        private TableAdapterField m_TypeCalculation = new TableAdapterField(FieldsName.TypeCalculation, FieldsDescription.TypeCalculation, DbType.Int32);
        private TableAdapterField m_ReferenceDate = new TableAdapterField(FieldsName.ReferenceDate, FieldsDescription.ReferenceDate, DbType.DateTime);
        private TableAdapterField m_SaleReportValueBase = new TableAdapterField(FieldsName.SaleReportValueBase, FieldsDescription.SaleReportValueBase, DbType.Decimal);
        private TableAdapterField m_SaleReportValueSource = new TableAdapterField(FieldsName.SaleReportValueSource, FieldsDescription.SaleReportValueSource, DbType.Int32);
        private TableAdapterField m_SaleRepRangeType = new TableAdapterField(FieldsName.SaleRepRangeType, FieldsDescription.SaleRepRangeType, DbType.Int32);
        private TableAdapterField m_CondominiumIndexTypeId = new TableAdapterField(FieldsName.CondominiumIndexTypeId, FieldsDescription.CondominiumIndexTypeId, DbType.Int32);
        /// <summary>
        /// The only decimal column given two extra numeric arguments (18 and 6). The GrossUpPercent
        /// property itself neither scales nor rounds the value it stores.
        /// </summary>
        private TableAdapterField m_GrossUpPercent = new TableAdapterField(FieldsName.GrossUpPercent, FieldsDescription.GrossUpPercent, DbType.Decimal, 18, 6);
        private TableAdapterField m_UseListItems = new TableAdapterField(FieldsName.UseListItems, FieldsDescription.UseListItems, DbType.Int32);
        /// <summary>
        /// Unlike every other member, this is a plain public bool rather than a TableAdapterField.
        /// It has no column identifier or label, and no typed accessor wraps it.
        /// </summary>
        public bool ManualGroup;

        /// <summary>
        /// Each column property follows the same shape: the getter converts the stored value with
        /// the Get method that matches the property type, and the setter assigns Value directly.
        /// Only the pricing setters below do more.
        /// </summary>
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public int DocumentImportId
        {
            get { return m_DocumentImportId.GetInt32(); }
            set { m_DocumentImportId.Value = value; }
        }
        public int DocEntry
        {
            get { return m_DocEntry.GetInt32(); }
            set { m_DocEntry.Value = value; }
        }
        public string AcctCode
        {
            get { return m_AcctCode.GetString(); }
            set { m_AcctCode.Value = value; }
        }
        public string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }
        public string Description
        {
            get { return m_Description.GetString(); }
            set { m_Description.Value = value; }
        }
        public string TaxCode
        {
            get { return m_TaxCode.GetString(); }
            set { m_TaxCode.Value = value; }
        }
        public string WhsCode
        {
            get { return m_WhsCode.GetString(); }
            set { m_WhsCode.Value = value; }
        }
        public int Usage
        {
            get { return m_Usage.GetInt32(); }
            set { m_Usage.Value = value; }
        }
        public decimal Stock
        {
            get { return m_Stock.GetDecimal(); }
            set { m_Stock.Value = value; }
        }
        /// <summary>
        /// Stores the new quantity, then recomputes LineTotal from it and the current PriceUnit.
        /// For example, a Quantity of 3 with a PriceUnit of 12.5 leaves LineTotal at 37.5. Setting
        /// Quantity before PriceUnit briefly leaves a total based on the old price, but the
        /// PriceUnit setter then corrects it, so the final total is the same in either order.
        /// </summary>
        public decimal Quantity
        {
            get { return m_Quantity.GetDecimal(); }
            set
            {
                m_Quantity.Value = value;
                RefreshLineTotal();
            }
        }
        public decimal PriceBase
        {
            get { return m_PriceBase.GetDecimal(); }
            set { m_PriceBase.Value = value; }
        }
        /// <summary>
        /// Also triggers RefreshLineTotal. That method reads only Quantity and PriceUnit, so
        /// setting PriceMin rewrites LineTotal with their current product and overwrites any value
        /// assigned to LineTotal directly.
        /// </summary>
        public decimal PriceMin
        {
            get { return m_PriceMin.GetDecimal(); }
            set
            {
                m_PriceMin.Value = value;
                RefreshLineTotal();
            }
        }
        /// <summary>
        /// Stored as given; setting PriceMax recomputes nothing.
        /// </summary>
        public decimal PriceMax
        {
            get { return m_PriceMax.GetDecimal(); }
            set { m_PriceMax.Value = value; }
        }
        public decimal Profitability
        {
            get { return m_Profitability.GetDecimal(); }
            set { m_Profitability.Value = value; }
        }
        public decimal IncrPrcnt
        {
            get { return m_IncrPrcnt.GetDecimal(); }
            set { m_IncrPrcnt.Value = value; }
        }
        public decimal IncrValue
        {
            get { return m_IncrValue.GetDecimal(); }
            set { m_IncrValue.Value = value; }
        }
        /// <summary>
        /// Runs two refreshes in sequence. RefreshDiscountValue assigns DiscValue through its
        /// property, whose setter already recomputes LineTotal, and then LineTotal is recomputed
        /// again. Both passes give the same Quantity times PriceUnit. With PriceUnitBeforeDisc 200,
        /// setting DiscPrcnt to 15 leaves DiscValue at 30.
        /// </summary>
        public decimal DiscPrcnt
        {
            get { return m_DiscPrcnt.GetDecimal(); }
            set
            {
                m_DiscPrcnt.Value = value;
                RefreshDiscountValue();
                RefreshLineTotal();
            }
        }

        /// <summary>
        /// Stores the value only. No derived price or total depends on it in this class.
        /// </summary>
        public decimal InicialBalance
        {
            get { return m_InicialBalance.GetDecimal(); }
            set
            {
                m_InicialBalance.Value = value;
            }
        }

        /// <summary>
        /// Derives the discount amount from the percentage. Dividing by 100 means DiscPrcnt is read
        /// on a 0 to 100 scale: 200 × 15 / 100 = 30. A PriceUnitBeforeDisc of 0 gives a DiscValue
        /// of 0 whatever the percentage. Assigning through the DiscValue property rather than the
        /// field is what makes LineTotal refresh as well.
        /// </summary>
        private void RefreshDiscountValue()
        {
            DiscValue = PriceUnitBeforeDisc * DiscPrcnt / 100;
        }

        /// <summary>
        /// Can be set directly, and then only LineTotal is refreshed. A later assignment to
        /// DiscPrcnt overwrites any DiscValue set this way, so callers that want a fixed amount
        /// must set DiscPrcnt first.
        /// </summary>
        public decimal DiscValue
        {
            get { return m_DiscValue.GetDecimal(); }
            set
            {
                m_DiscValue.Value = value;
                RefreshLineTotal();
            }
        }
        /// <summary>
        /// Setting this refreshes nothing, including DiscValue. Assign it before DiscPrcnt. If
        /// DiscPrcnt 10 is set while this is still 0, DiscValue becomes 0, and a later
        /// PriceUnitBeforeDisc of 50 leaves DiscValue at 0 rather than 5.
        /// </summary>
        public decimal PriceUnitBeforeDisc
        {
            get { return m_PriceUnitBeforeDisc.GetDecimal(); }
            set { m_PriceUnitBeforeDisc.Value = value; }
        }
        /// <summary>
        /// Stores the price and recomputes LineTotal. Neither DiscValue nor PriceUnitBeforeDisc is
        /// applied, so any discount must already be reflected in the PriceUnit the caller supplies.
        /// </summary>
        public decimal PriceUnit
        {
            get { return m_PriceUnit.GetDecimal(); }
            set
            {
                m_PriceUnit.Value = value;
                RefreshLineTotal();
            }
        }
        /// <summary>
        /// Plain setter with no refresh. A value written here survives only until the next write to
        /// Quantity, PriceMin, PriceUnit, DiscPrcnt or DiscValue replaces it with Quantity times
        /// PriceUnit.
        /// </summary>
        public decimal LineTotal
        {
            get { return m_LineTotal.GetDecimal(); }
            set { m_LineTotal.Value = value; }
        }
        public int BaseEntry
        {
            get { return m_BaseEntry.GetInt32(); }
            set { m_BaseEntry.Value = value; }
        }
        public int BaseType
        {
            get { return m_BaseType.GetInt32(); }
            set { m_BaseType.Value = value; }
        }
        public int BaseDocumentSaleLine
        {
            get { return m_BaseDocumentSaleLine.GetInt32(); }
            set { m_BaseDocumentSaleLine.Value = value; }
        }
        /// <summary>
        /// Text column read through GetString; TaxOnly and LineStatus carry the same size argument
        /// of 1 in their field construction.
        /// </summary>
        public string TaxOnly
        {
            get { return m_TaxOnly.GetString(); }
            set { m_TaxOnly.Value = value; }
        }
        public string LineStatus
        {
            get { return m_LineStatus.GetString(); }
            set { m_LineStatus.Value = value; }
        }
        public decimal SalPackUn
        {
            get { return m_SalPackUn.GetDecimal(); }
            set { m_SalPackUn.Value = value; }
        }
        public decimal DiscountTaxValue
        {
            get { return m_DiscountTaxValue.GetDecimal(); }
            set { m_DiscountTaxValue.Value = value; }
        }
        public string UnitMsr
        {
            get { return m_UnitMsr.GetString(); }
            set { m_UnitMsr.Value = value; }
        }
        /// <summary>
        /// Free-form text column; its field carries the largest size argument in the class, 4000.
        /// </summary>
        public string FreeTxt
        {
            get { return m_FreeTxt.GetString(); }
            set { m_FreeTxt.Value = value; }
        }
        public decimal PurPackUn
        {
            get { return m_PurPackUn.GetDecimal(); }
            set { m_PurPackUn.Value = value; }
        }
        /// <summary>
        /// Exposed as int through GetInt32.
        /// </summary>
        public int MarkId
        {
            get { return m_MarkId.GetInt32(); }
            set { m_MarkId.Value = value; }
        }
        public string MarkName
        {
            get { return m_MarkName.GetString(); }
            set { m_MarkName.Value = value; }
        }

        public int SlpCode
        {
            get { return m_SlpCode.GetInt32(); }
            set { m_SlpCode.Value = value; }
        }
        public int TermItem
        {
            get { return m_TermItem.GetInt32(); }
            set { m_TermItem.Value = value; }
        }
        public string ItemMonitored
        {
            get { return m_ItemMonitored.GetString(); }
            set { m_ItemMonitored.Value = value; }
        }
        public string CodeReanson
        {
            get { return m_CodeReanson.GetString(); }
            set { m_CodeReanson.Value = value; }
        }
        public string ItemEAN
        {
            get { return m_ItemEAN.GetString(); }
            set { m_ItemEAN.Value = value; }
        }
        /// <summary>
        /// The five OcrCode columns are independent strings. Setting one does not copy to or clear
        /// the others.
        /// </summary>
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
        public int TreeType
        {
            get { return m_TreeType.GetInt32(); }
            set { m_TreeType.Value = value; }
        }
        public string MeasureUnit
        {
            get { return m_MeasureUnit.GetString(); }
            set { m_MeasureUnit.Value = value; }
        }
        public decimal QtdHired
        {
            get { return m_QtdHired.GetDecimal(); }
            set { m_QtdHired.Value = value; }
        }
        /// <summary>
        /// LineNum is stored independently of Id and DocEntry; nothing here numbers lines
        /// automatically.
        /// </summary>
        public int LineNum
        {
            get { return m_LineNum.GetInt32(); }
            set { m_LineNum.Value = value; }
        }
        public string ProjectCode
        {
            get { return m_ProjectCode.GetString(); }
            set { m_ProjectCode.Value = value; }
        }
        public string Segment
        {
            get { return m_Segment.GetString(); }
            set { m_Segment.Value = value; }
        }
        public int FinancialIndexId
        {
            get { return m_FinancialIndexId.GetInt32(); }
            set { m_FinancialIndexId.Value = value; }
        }
        public int MeasurementById
        {
            get { return m_MeasurementById.GetInt32(); }
            set { m_MeasurementById.Value = value; }
        }
        /// <summary>
        /// Casts the stored integer directly, so a number with no matching enum member comes back
        /// as that raw value without any error. The setter writes through MeasurementById, so both
        /// properties always share one stored value.
        /// </summary>
        public MeasurementByEnum MeasurementByEnum
        {
            get { return (MeasurementByEnum)MeasurementById; }
            set { MeasurementById = (int)value; }
        }
        public int BillingType
        {
            get { return m_BillingType.GetInt32(); }
            set { m_BillingType.Value = value; }
        }
        /// <summary>
        /// Same pattern as MeasurementByEnum: BillingType and BillingTypeEnum read and write one
        /// stored integer, so setting either changes both.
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
        /// Shares its stored integer with RecurrenceType in the same way. An out-of-range integer
        /// is returned unchecked.
        /// </summary>
        public RecurrenceTypeEnum RecurrenceTypeEnum
        {
            get { return (RecurrenceTypeEnum)RecurrenceType; }
            set { RecurrenceType = (int)value; }
        }
        /// <summary>
        /// Plain integer count; nothing in this class generates installments from it or checks its
        /// range.
        /// </summary>
        public int InstallmentsTotal
        {
            get { return m_InstallmentsTotal.GetInt32(); }
            set { m_InstallmentsTotal.Value = value; }
        }
        /// <summary>
        /// DueDateBase and DueDateBaseDay are separate columns. Setting the date does not derive
        /// the day, and setting the day does not alter the date.
        /// </summary>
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
        public int AlternativeId
        {
            get { return m_AlternativeId.GetInt32(); }
            set { m_AlternativeId.Value = value; }
        }
        public int AlternativeDocImportId
        {
            get { return m_AlternativeDocImportId.GetInt32(); }
            set { m_AlternativeDocImportId.Value = value; }
        }
        /// <summary>
        /// Kept independent of DateBillingBaseDay in the same way as DueDateBase and
        /// DueDateBaseDay.
        /// </summary>
        public DateTime DateBillingBase
        {
            get { return m_DateBillingBase.GetDateTime(); }
            set { m_DateBillingBase.Value = value; }
        }
        public int ReadjustmentValueType
        {
            get { return m_ReadjustmentValueType.GetInt32(); }
            set { m_ReadjustmentValueType.Value = value; }
        }
        /// <summary>
        /// Wraps ReadjustmentValueType with a direct cast in both directions, so values are neither
        /// validated nor translated.
        /// </summary>
        public ReadjustmentValueTypeEnum ReadjustmentValueTypeEnum
        {
            get { return (ReadjustmentValueTypeEnum)ReadjustmentValueType; }
            set { ReadjustmentValueType = (int)value; }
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
        /// Exposed only as a raw integer; unlike the neighbouring type columns, it has no
        /// enum-typed wrapper.
        /// </summary>
        public int TypeCalculation
        {
            get { return m_TypeCalculation.GetInt32(); }
            set { m_TypeCalculation.Value = value; }
        }
        /// <summary>
        /// Read with GetDateTime, like the date-only columns, although its field is declared as
        /// DbType.DateTime.
        /// </summary>
        public DateTime ReferenceDate
        {
            get { return m_ReferenceDate.GetDateTime(); }
            set { m_ReferenceDate.Value = value; }
        }
        public decimal SaleReportValueBase
        {
            get { return m_SaleReportValueBase.GetDecimal(); }
            set { m_SaleReportValueBase.Value = value; }
        }
        public int SaleReportValueSource
        {
            get { return m_SaleReportValueSource.GetInt32(); }
            set { m_SaleReportValueSource.Value = value; }
        }
        /// <summary>
        /// Casts SaleReportValueSource both ways; the two properties always reflect one stored
        /// integer.
        /// </summary>
        public SaleReportValueSourceEnum SaleReportValueSourceEnum
        {
            get { return (SaleReportValueSourceEnum)SaleReportValueSource; }
            set { SaleReportValueSource = (int)value; }
        }
        public int SaleRepRangeType
        {
            get { return m_SaleRepRangeType.GetInt32(); }
            set { m_SaleRepRangeType.Value = value; }
        }
        /// <summary>
        /// Same direct cast over SaleRepRangeType; undefined numbers pass through unchanged.
        /// </summary>
        public SaleRepRangeTypeEnum SaleRepRangeTypeEnum
        {
            get { return (SaleRepRangeTypeEnum)SaleRepRangeType; }
            set { SaleRepRangeType = (int)value; }
        }
        public int CondominiumIndexTypeId
        {
            get { return m_CondominiumIndexTypeId.GetInt32(); }
            set { m_CondominiumIndexTypeId.Value = value; }
        }
        /// <summary>
        /// Wraps the CondominiumIndexTypeId column, not a separate enum column, so writing the enum
        /// replaces the stored identifier.
        /// </summary>
        public CondominiumIndexTypeEnum CondominiumIndexTypeEnum
        {
            get { return (CondominiumIndexTypeEnum)CondominiumIndexTypeId; }
            set { CondominiumIndexTypeId = (int)value; }
        }
        public decimal GrossUpPercent
        {
            get { return m_GrossUpPercent.GetDecimal(); }
            set { m_GrossUpPercent.Value = value; }
        }

        /// <summary>
        /// Stored as an integer column; UseListItemsEnum below presents the same value as eYesNo.
        /// </summary>
        public int UseListItems
        {
            get { return m_UseListItems.GetInt32(); }
            set { m_UseListItems.Value = value; }
        }

        /// <summary>
        /// Casts the stored integer to eYesNo and back. Any integer outside that enum's members is
        /// returned unchanged.
        /// </summary>
        public eYesNo UseListItemsEnum
        {
            get { return (eYesNo)UseListItems; }
            set { UseListItems = (int)value; }
        }

        /// <summary>
        /// Shared by the Quantity, PriceMin, PriceUnit, DiscPrcnt and DiscValue setters. It
        /// multiplies only these two values, so increments, discounts and tax columns never enter
        /// the total. Quantity 4 with PriceUnit 2.5 gives 10, and a Quantity of 0 gives 0. It
        /// assigns through the LineTotal property, whose setter triggers no refresh, so the chain
        /// ends here. A product beyond decimal range throws OverflowException from the setter that
        /// called it.
        /// </summary>
        private void RefreshLineTotal()
        {
            LineTotal = Quantity * PriceUnit;
        }
    }
}
