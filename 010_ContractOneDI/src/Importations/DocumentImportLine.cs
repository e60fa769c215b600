/*
 * Represents one imported document line as a record whose properties each read or write one
 * TableAdapterField column. It also carries two child lists, Apportionments and SaleRepRanges, and
 * a set of dynamic user-defined fields. The constructor wires handlers onto the adapter's events.
 * Before add or update, a handler demands an ItemCode and copies user-field values into their
 * columns. After add or update, another handler stamps the line's Id on every child and saves both
 * lists. Around a select, the dynamic columns are registered beforehand and their values copied
 * into UserFieldItems afterwards. Some setters cascade: setting ItemCode looks up the item name,
 * and the quantity, price and discount setters recompute LineTotal.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1.Itens;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;

namespace ContractOne.DI.Importations
{
    /// <summary>
    /// The table name comes from Definition.TableName. Each m_ field below is one column, and each
    /// public property wraps the matching column through its typed getter and its Value setter.
    /// </summary>
    public class DocumentImportLine : TableAdapter
    {
        public bool ManualGroup;

        public DataRow LineSheet { get; set; }

        /// <summary>
        /// TableName is built once, when the type is first used, by passing the class name to
        /// Prefix.DefaultTableName; the default constructor hands it to the base adapter.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(DocumentImportLine));
        }

        /// <summary>
        /// Column names are produced with nameof, so each stored column name equals the member
        /// name. Renaming a member here therefore changes the column it maps to.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            /// <summary>
            /// Replace acts on every "Id" in the string, but "DocumentImportId" contains it only at
            /// the end, so the column name becomes "DocumentImportID". GetBy filters on this
            /// column.
            /// </summary>
            public static readonly string DocumentImportId = nameof(DocumentImportId).Replace("Id", "ID"); 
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
            public static readonly string UomCode = nameof(UomCode);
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
            public static readonly string ReadjustmentValueType = nameof(ReadjustmentValueType);
            public static readonly string BillingDay = nameof(BillingDay);
            public static readonly string BillingMonth = nameof(BillingMonth);
            public static readonly string EffectiveDate = nameof(EffectiveDate);
            public static readonly string CalculationTypeId = nameof(CalculationTypeId);
            public static readonly string ReferenceDate = nameof(ReferenceDate);
            public static readonly string SaleRepRangeType = nameof(SaleRepRangeType);
            public static readonly string SaleReportValueSource = nameof(SaleReportValueSource);
            public static readonly string SaleReportValueBase = nameof(SaleReportValueBase);
            public static readonly string DateBillingBase = nameof(DateBillingBase);
            public static readonly string DueDateBaseDay = nameof(DueDateBaseDay);
            public static readonly string DateBillingBaseDay = nameof(DateBillingBaseDay);
        }

        /// <summary>
        /// These are display labels passed as the second argument of each column. Most pass through
        /// i18n(); the plain literals and the nameof entries are used exactly as written.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string DocumentImportID = "Nº Doc import".i18n();
            public static readonly string DocEntry = "Cód. Interno".i18n();
            public static readonly string AcctCode = nameof(AcctCode);
            public static readonly string ItemCode = "Cód. Item".i18n();
            public static readonly string Description = "Descrição".i18n();
            public static readonly string TaxCode = "Cód Imposto".i18n();
            public static readonly string WhsCode = "Dep";
            public static readonly string Usage = "Utilização".i18n();
            public static readonly string Stock = "Est".i18n();
            public static readonly string Quantity = "Qtd".i18n();
            public static readonly string PriceBase = "Prc Base";
            public static readonly string PriceMin = "Prc Min";
            public static readonly string PriceMax = "Prc Max";
            public static readonly string Profitability = "Lucratividade".i18n();
            public static readonly string IncrPrcnt = nameof(IncrPrcnt);
            public static readonly string IncrValue = nameof(IncrValue);
            public static readonly string DiscPrcnt = "% Disc";
            public static readonly string DiscValue = "V. Disc"; 
            public static readonly string PriceUnit = "Prc Unit";
            public static readonly string PriceUnitBeforeDisc = "Prc Antes desconto".i18n();
            public static readonly string LineTotal = "Total".i18n();
            public static readonly string BaseEntry = "Linha base".i18n();
            public static readonly string BaseType = "Tipo base".i18n();
            public static readonly string BaseDocumentSaleLine = "Linha doc. base".i18n();
            public static readonly string TaxOnly = "Imposto".i18n();
            public static readonly string LineStatus = "Status";
            public static readonly string SalPackUn = "Emb.";
            public static readonly string DiscountTaxValue = "Ab. imposto".i18n();
            public static readonly string UnitMsr = "Unidade".i18n();
            public static readonly string FreeTxt = "Obs";
            public static readonly string PurPackUn = "Unid Compra".i18n();
            public static readonly string MarkId = "Marca".i18n();
            public static readonly string MarkName = "Marca nome".i18n();
            public static readonly string SlpCode = "Vendedor".i18n();
            public static readonly string TermItem = "Prazo do Item".i18n();
            public static readonly string ItemMonitored = "Item Monitorado".i18n();
            public static readonly string CodeReanson = "Motivo".i18n();
            public static readonly string ItemEAN = "Código EAN".i18n();
            public static readonly string OcrCode = "Centro de Lucro 1".i18n();
            public static readonly string OcrCode2 = "Centro de Lucro 2".i18n();
            public static readonly string OcrCode3 = "Centro de Lucro 3".i18n();
            public static readonly string OcrCode4 = "Centro de Lucro 4".i18n();
            public static readonly string OcrCode5 = "Centro de Lucro 5".i18n();
            public static readonly string TreeType = "Estrutura".i18n();
            public static readonly string MeasureUnit = "Unidade de medida da locação".i18n();
            public static readonly string UomCode = nameof(UomCode);
            public static readonly string QtdHired = "Quantidade Contratada".i18n();
            public static readonly string LineNum = "Nº da Linha".i18n();
            public static readonly string ProjectCode = "Projeto".i18n();
            public static readonly string Segment = "Segmento".i18n();
            public static readonly string FinancialIndexId = "Índice Financeiro".i18n();
            public static readonly string MeasurementById = "Tipo de Medição".i18n();
            public static readonly string BillingType = "Faturamento".i18n();
            public static readonly string RecurrenceType = "Recorrência".i18n();
            public static readonly string InstallmentsTotal = "Parcelas".i18n();
            public static readonly string DueDateBase = "Vencimento Base".i18n();
            public static readonly string BirthdayDate = "Aniversário da linha".i18n();
            public static readonly string InicialBalance = "Medição Inicial".i18n();
            public static readonly string ReadjustmentValueType = "Tipo do valor do reajuste".i18n();
            public static readonly string BillingDay = "Dia para Faturamento".i18n();
            public static readonly string BillingMonth = "Mês para Faturamento".i18n();
            public static readonly string EffectiveDate = "Vigência".i18n();
            public static readonly string CalculationTypeId = "Tipo de Cálculo".i18n();
            public static readonly string ReferenceDate = "Referência Inicial".i18n();
            public static readonly string SaleRepRangeType = "Tipo de intervalo de valor".i18n();
            public static readonly string SaleReportValueSource = "Origem do valor do inf. de venda".i18n();
            public static readonly string SaleReportValueBase = "Valor base do inf. de venda".i18n();
            public static readonly string DateBillingBase = "Data de faturamento base".i18n();
            public static readonly string DueDateBaseDay = "Dia base para vencimento".i18n();
            public static readonly string DateBillingBaseDay = "Dia base para faturamento".i18n();
        }

        /// <summary>
        /// The key column is the only one built with a size, a scale and two boolean flags. Every
        /// other column passes either a DbType or a bare length.
        /// </summary>
        TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        /// <summary>
        /// A DbType argument declares a typed column. A bare integer, as in AcctCode with 15 or
        /// FreeTxt with 4000, declares a text column of that length.
        /// </summary>
        TableAdapterField m_DocumentImportId = new TableAdapterField(FieldsName.DocumentImportId, FieldsDescription.DocumentImportID, DbType.Int32);
        TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        TableAdapterField m_AcctCode = new TableAdapterField(FieldsName.AcctCode, FieldsDescription.AcctCode, 15);
        TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
        TableAdapterField m_TaxCode = new TableAdapterField(FieldsName.TaxCode, FieldsDescription.TaxCode, 8);
        TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 8);
        TableAdapterField m_Usage = new TableAdapterField(FieldsName.Usage, FieldsDescription.Usage, DbType.Int32);
        TableAdapterField m_Stock = new TableAdapterField(FieldsName.Stock, FieldsDescription.Stock, DbType.Decimal);
        TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
        TableAdapterField m_PriceBase = new TableAdapterField(FieldsName.PriceBase, FieldsDescription.PriceBase, DbType.Decimal);
        TableAdapterField m_PriceMin = new TableAdapterField(FieldsName.PriceMin, FieldsDescription.PriceMin, DbType.Decimal);
        TableAdapterField m_PriceMax = new TableAdapterField(FieldsName.PriceMax, FieldsDescription.PriceMax, DbType.Decimal);
        TableAdapterField m_Profitability = new TableAdapterField(FieldsName.Profitability, FieldsDescription.Profitability, DbType.Decimal);
        TableAdapterField m_IncrPrcnt = new TableAdapterField(FieldsName.IncrPrcnt, FieldsDescription.IncrPrcnt, DbType.Decimal);
        TableAdapterField m_IncrValue = new TableAdapterField(FieldsName.IncrValue, FieldsDescription.IncrValue, DbType.Decimal);
        TableAdapterField m_DiscPrcnt = new TableAdapterField(FieldsName.DiscPrcnt, FieldsDescription.DiscPrcnt, DbType.Decimal);
        TableAdapterField m_DiscValue = new TableAdapterField(FieldsName.DiscValue, FieldsDescription.DiscValue, DbType.Decimal);
        TableAdapterField m_PriceUnitBeforeDisc = new TableAdapterField(FieldsName.PriceUnitBeforeDisc, FieldsDescription.PriceUnitBeforeDisc, DbType.Decimal);
        TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal);
        TableAdapterField m_LineTotal = new TableAdapterField(FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal);
        TableAdapterField m_BaseEntry = new TableAdapterField(FieldsName.BaseEntry, FieldsDescription.BaseEntry, DbType.Int32);
        TableAdapterField m_BaseType = new TableAdapterField(FieldsName.BaseType, FieldsDescription.BaseType, DbType.Decimal);
        TableAdapterField m_BaseDocumentSaleLine = new TableAdapterField(FieldsName.BaseDocumentSaleLine, FieldsDescription.BaseDocumentSaleLine, DbType.Int32);
        TableAdapterField m_TaxOnly = new TableAdapterField(FieldsName.TaxOnly, FieldsDescription.TaxOnly, 1);
        TableAdapterField m_LineStatus = new TableAdapterField(FieldsName.LineStatus, FieldsDescription.LineStatus, 1);
        TableAdapterField m_SalPackUn = new TableAdapterField(FieldsName.SalPackUn, FieldsDescription.SalPackUn, DbType.Decimal);
        TableAdapterField m_DiscountTaxValue = new TableAdapterField(FieldsName.DiscountTaxValue, FieldsDescription.DiscountTaxValue, DbType.Decimal);
        TableAdapterField m_UnitMsr = new TableAdapterField(FieldsName.UnitMsr, FieldsDescription.UnitMsr, 20);
        TableAdapterField m_FreeTxt = new TableAdapterField(FieldsName.FreeTxt, FieldsDescription.FreeTxt, 4000);
        TableAdapterField m_PurPackUn = new TableAdapterField(FieldsName.PurPackUn, FieldsDescription.PurPackUn, DbType.Decimal);
        TableAdapterField m_MarkId = new TableAdapterField(FieldsName.MarkId, FieldsDescription.MarkId, DbType.Decimal);
        TableAdapterField m_MarkName = new TableAdapterField(FieldsName.MarkName, FieldsDescription.MarkName, 150);
        /// <summary>
        /// This column takes its name and label from DocumentImport.FieldsName and
        /// DocumentImport.FieldsDescription, not from this class's structs. It therefore uses
        /// whatever name the header class defines for SlpCode.
        /// </summary>
        TableAdapterField m_SlpCode = new TableAdapterField(DocumentImport.FieldsName.SlpCode, DocumentImport.FieldsDescription.SlpCode, DbType.Int32);
        TableAdapterField m_TermItem = new TableAdapterField(FieldsName.TermItem, FieldsDescription.TermItem, DbType.Int32);
        TableAdapterField m_ItemMonitored = new TableAdapterField(FieldsName.ItemMonitored, FieldsDescription.ItemMonitored, 10);
        TableAdapterField m_CodeReanson = new TableAdapterField(FieldsName.CodeReanson, FieldsDescription.CodeReanson, 40);
        TableAdapterField m_ItemEAN = new TableAdapterField(FieldsName.ItemEAN, FieldsDescription.ItemEAN, 40);
        TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, 10);
        TableAdapterField m_OcrCode2 = new TableAdapterField(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 10);
        TableAdapterField m_OcrCode3 = new TableAdapterField(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 10);
        TableAdapterField m_OcrCode4 = new TableAdapterField(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 10);
        TableAdapterField m_OcrCode5 = new TableAdapterField(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 10);
        TableAdapterField m_TreeType = new TableAdapterField(FieldsName.TreeType, FieldsDescription.TreeType, DbType.Int32);
        TableAdapterField m_MeasureUnit = new TableAdapterField(FieldsName.MeasureUnit, FieldsDescription.MeasureUnit, 20);
        TableAdapterField m_UomCode = new TableAdapterField(FieldsName.UomCode, FieldsDescription.UomCode, 20);
        TableAdapterField m_QtdHired = new TableAdapterField(FieldsName.QtdHired, FieldsDescription.QtdHired, DbType.Decimal);
        TableAdapterField m_LineNum = new TableAdapterField(FieldsName.LineNum, FieldsDescription.LineNum, DbType.Int32);
        TableAdapterField m_ProjectCode = new TableAdapterField(FieldsName.ProjectCode, FieldsDescription.ProjectCode, 20);
        TableAdapterField m_Segment = new TableAdapterField(FieldsName.Segment, FieldsDescription.Segment, 12);
        TableAdapterField m_FinancialIndexId = new TableAdapterField(FieldsName.FinancialIndexId, FieldsDescription.FinancialIndexId, DbType.Int32);
        TableAdapterField m_MeasurementById = new TableAdapterField(FieldsName.MeasurementById, FieldsDescription.MeasurementById, DbType.Int32);
        TableAdapterField m_BillingType = new TableAdapterField(FieldsName.BillingType, FieldsDescription.BillingType, DbType.Int32);
        TableAdapterField m_RecurrenceType = new TableAdapterField(FieldsName.RecurrenceType, FieldsDescription.RecurrenceType, DbType.Int32);
        TableAdapterField m_InstallmentsTotal = new TableAdapterField(FieldsName.InstallmentsTotal, FieldsDescription.InstallmentsTotal, DbType.Int32);
        TableAdapterField m_DueDateBase = new TableAdapterField(FieldsName.DueDateBase, FieldsDescription.DueDateBase, DbType.Date);
        TableAdapterField m_BirthdayDate = new TableAdapterField(FieldsName.BirthdayDate, FieldsDescription.BirthdayDate, DbType.Date);
        TableAdapterField m_InicialBalance = new TableAdapterField(FieldsName.InicialBalance, FieldsDescription.InicialBalance, DbType.Decimal);
        TableAdapterField m_ReadjustmentValueType = new TableAdapterField(FieldsName.ReadjustmentValueType, FieldsDescription.ReadjustmentValueType, DbType.Int32);
        TableAdapterField m_BillingDay = new TableAdapterField(FieldsName.BillingDay, FieldsDescription.BillingDay, DbType.Int32);
        TableAdapterField m_BillingMonth = new TableAdapterField(FieldsName.BillingMonth, FieldsDescription.BillingMonth, DbType.Int32);
        TableAdapterField m_EffectiveDate = new TableAdapterField(FieldsName.EffectiveDate, FieldsDescription.EffectiveDate, DbType.DateTime);
        TableAdapterField m_CalculationTypeId = new TableAdapterField(FieldsName.CalculationTypeId, FieldsDescription.CalculationTypeId, DbType.Int32);
        TableAdapterField m_ReferenceDate = new TableAdapterField(FieldsName.ReferenceDate, FieldsDescription.ReferenceDate, DbType.DateTime);
        TableAdapterField m_SaleRepRangeType = new TableAdapterField(FieldsName.SaleRepRangeType, FieldsDescription.SaleRepRangeType, DbType.Int32);
        TableAdapterField m_SaleReportValueSource = new TableAdapterField(FieldsName.SaleReportValueSource, FieldsDescription.SaleReportValueSource, DbType.Int32);
        /// <summary>
        /// This is the only decimal column given an explicit 18 and 6 after its type. The other
        /// decimal columns use the shorter overload.
        /// </summary>
        TableAdapterField m_SaleReportValueBase = new TableAdapterField(FieldsName.SaleReportValueBase, FieldsDescription.SaleReportValueBase, DbType.Decimal, 18, 6);
        TableAdapterField m_DateBillingBase = new TableAdapterField(FieldsName.DateBillingBase, FieldsDescription.DateBillingBase, DbType.Date);
        TableAdapterField m_DueDateBaseDay = new TableAdapterField(FieldsName.DueDateBaseDay, FieldsDescription.DueDateBaseDay, DbType.Int32);
        TableAdapterField m_DateBillingBaseDay = new TableAdapterField(FieldsName.DateBillingBaseDay, FieldsDescription.DateBillingBaseDay, DbType.Int32);


        /// <summary>
        /// The helper, the expando and both child lists are created here, before any handler can
        /// run. As a result, the save handler and the user-field code find non-null objects unless
        /// a caller later assigns null through the public setters.
        /// </summary>
        public DocumentImportLine() : base(Definition.TableName)
        {
            _userFieldHelper = new UserFieldHelper();
            UserFieldItems = new ExpandoObject();

            Apportionments = new List<DocumentImportApportionment>();
            SaleRepRanges = new List<DocumentImportLineSaleRepRange>();

            // Add and update share one handler, so an update with an empty ItemCode throws just as
            // an add does.
            OnBeforeAdd += DocumentImportLine_OnBeforeAdd;
            OnBeforeUpdate += DocumentImportLine_OnBeforeAdd;

            // The select pair brackets every select. The before handler registers the dynamic
            // user-field columns, and the after handler copies their loaded values into
            // UserFieldItems.
            OnBeforeSelect += DocumentImportLine_OnBeforeSelect;
            OnAfterSelect += DocumentImportLine_OnAfterSelect;

            // One handler serves both update and add, so children are re-saved whenever the line
            // itself is saved.
            OnAfterUpdate += DocumentImportLine_OnAfterSave;
            OnAfterAdd += DocumentImportLine_OnAfterSave;
        }

        /// <summary>
        /// Children are stamped only after the line is saved, and Id is read at that moment. The
        /// stamping must come before the SaveLines calls, or the children would be saved without a
        /// link to this line. Apportionments are saved before SaleRepRanges.
        /// </summary>
        private void DocumentImportLine_OnAfterSave(object sender, TableAdapterEventArgs e)
        {
            Apportionments.ForEach(c => c.DocumentImportLineId = Id);
            SaleRepRanges.ForEach(c => c.DocumentImportLineId = Id);

            SaveLines(Apportionments);
            SaveLines(SaleRepRanges);
        }

        private void DocumentImportLine_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            // A null or empty ItemCode aborts the add or update with an exception, before any
            // user-field value reaches its column.
            if (string.IsNullOrEmpty(ItemCode)) throw new Exception("Item não informado"); 

            // Copies the values held in UserFieldItems into the dynamic columns, so what the
            // adapter writes includes the user-field edits.
            UserValuesToColumns();
        }

        /// <summary>
        /// Chaining to this() runs first, so the events are wired and the lists and helper exist
        /// before CopyBy takes values from the source line.
        /// </summary>
        public DocumentImportLine(DocumentImportLine pDocumentImportLine) :this()
        {
            CopyBy(pDocumentImportLine);
        }

        /// <summary>
        /// Callers fill these lists. The after-save handler overwrites each child's
        /// DocumentImportLineId with this line's Id and then saves the list.
        /// </summary>
        public List<DocumentImportApportionment> Apportionments { get; set; }
        public List<DocumentImportLineSaleRepRange> SaleRepRanges { get; set; }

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

        /// <summary>
        /// Setting ItemCode also triggers an item lookup that can overwrite Description. A caller
        /// who wants a custom description must set it after ItemCode, not before.
        /// </summary>
        public string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; 
                // This runs on every assignment, including an empty or repeated code, and each run
                // constructs a new Item and queries it.
                SetItemDescription();
            }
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
        /// Every set recomputes LineTotal as Quantity × PriceUnit. For example, Quantity 3 with
        /// PriceUnit 12.50 gives a LineTotal of 37.50.
        /// </summary>
        public decimal Quantity
        {
            get { return m_Quantity.GetDecimal(); }
            set { 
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
        /// The setter recomputes LineTotal from the current Quantity and PriceUnit. The PriceMin
        /// value itself is not a factor in that product.
        /// </summary>
        public decimal PriceMin
        {
            get { return m_PriceMin.GetDecimal(); }
            set { m_PriceMin.Value = value;
                RefreshLineTotal();
            }
        }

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
        /// Order inside the setter: the percent is stored, then DiscValue is derived from it, and
        /// DiscValue's own setter refreshes LineTotal. A final refresh then runs once more. For
        /// example, PriceUnitBeforeDisc 200 with DiscPrcnt 15 yields DiscValue 30.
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

        public decimal InicialBalance
        {
            get { return m_InicialBalance.GetDecimal(); }
            set { m_InicialBalance.Value = value; }
        }

        /// <summary>
        /// This uses PriceUnitBeforeDisc as it stands at that moment. Setting PriceUnitBeforeDisc
        /// afterwards does not re-derive DiscValue, so the price must be set before the percent.
        /// With a price of 0 or a percent of 0, DiscValue becomes 0.
        /// </summary>
        private void RefreshDiscountValue()
        {
            DiscValue = PriceUnitBeforeDisc * DiscPrcnt / 100;
        }

        /// <summary>
        /// Assigning DiscValue directly recomputes LineTotal but leaves DiscPrcnt unchanged. The
        /// percent and the value can therefore disagree until DiscPrcnt is set again.
        /// </summary>
        public decimal DiscValue
        {
            get { return m_DiscValue.GetDecimal(); }
            set { 
                m_DiscValue.Value = value;
                RefreshLineTotal();
            }
        }

        /// <summary>
        /// The setter has no side effects: it neither recomputes DiscValue nor LineTotal.
        /// </summary>
        public decimal PriceUnitBeforeDisc
        {
            get { return m_PriceUnitBeforeDisc.GetDecimal(); }
            set { m_PriceUnitBeforeDisc.Value = value; }
        }

        /// <summary>
        /// Every set recomputes LineTotal, using the Quantity already stored. If Quantity is still
        /// 0, LineTotal is 0.
        /// </summary>
        public decimal PriceUnit
        {
            get { return m_PriceUnit.GetDecimal(); }
            set { 
                m_PriceUnit.Value = value;
                RefreshLineTotal();
            }
        }

        /// <summary>
        /// LineTotal can be assigned directly. The next set of Quantity, PriceUnit, PriceMin,
        /// DiscValue or DiscPrcnt replaces that value with Quantity × PriceUnit.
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

        public string UomCode
        {
            get { return m_UomCode.GetString(); }
            set { m_UomCode.Value = value; }
        }

        public decimal QtdHired
        {
            get { return m_QtdHired.GetDecimal(); }
            set { m_QtdHired.Value = value; }
        }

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
        /// A plain cast with no range check: a stored integer with no matching enum member comes
        /// back as an unnamed enum value rather than an error. The setter writes through
        /// MeasurementById.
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
        /// This reads and writes the same column as BillingType, so the integer and enum views of
        /// the field always agree.
        /// </summary>
        public BillingTypeEnum BillingTypeEnum
        {
            get { return (BillingTypeEnum)m_BillingType.GetInt32(); }
            set { m_BillingType.Value = (int)value; }
        }

        public int RecurrenceType
        {
            get { return m_RecurrenceType.GetInt32(); }
            set { m_RecurrenceType.Value = value; }
        }

        /// <summary>
        /// This is an alternate view of the RecurrenceType column, cast in both directions without
        /// validation.
        /// </summary>
        public RecurrenceTypeEnum RecurrenceTypeEnum
        {
            get { return (RecurrenceTypeEnum)m_RecurrenceType.GetInt32(); }
            set { m_RecurrenceType.Value = (int)value; }
        }

        public int InstallmentsTotal
        {
            get { return m_InstallmentsTotal.GetInt32(); }
            set { m_InstallmentsTotal.Value = value; }
        }

        public DateTime DueDateBase
        {
            get { return m_DueDateBase.GetDateTime(); }
            set { m_DueDateBase.Value = value; }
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

        public DateTime BirthdayDate
        {
            get { return m_BirthdayDate.GetDateTime(); }
            set { m_BirthdayDate.Value = value; }
        }

        public int ReadjustmentValueType
        {
            get { return m_ReadjustmentValueType.GetInt32(); }
            set { m_ReadjustmentValueType.Value = value; }
        }

        /// <summary>
        /// Casting happens in both directions through ReadjustmentValueType; an integer with no
        /// matching member passes through unchanged.
        /// </summary>
        public ReadjustmentValueTypeEnum ReadjustmentValueTypeEnum
        {
            get { return (ReadjustmentValueTypeEnum)ReadjustmentValueType; }
            set { ReadjustmentValueType = (int)value; }
        }

        public int BillingDay
        {
            get { return m_BillingDay.GetInt32(); }
            set { m_BillingDay.Value = value; }
        }

        public int BillingMonth
        {
            get { return m_BillingMonth.GetInt32(); }
            set { m_BillingMonth.Value = value; }
        }

        /// <summary>
        /// This is an enum view over BillingMonth. Whatever integer is stored is cast without any
        /// check that it is a valid month value.
        /// </summary>
        public BillingMonthEnum BillingMonthEnum
        {
            get { return (BillingMonthEnum)BillingMonth; }
            set { BillingMonth = (int)value; }
        }

        public DateTime EffectiveDate
        {
            get { return m_EffectiveDate.GetDateTime(); }
            set { m_EffectiveDate.Value = value; }
        }

        public int CalculationTypeId
        {
            get { return m_CalculationTypeId.GetInt32(); }
            set { m_CalculationTypeId.Value = value; }
        }

        /// <summary>
        /// This is an enum view over CalculationTypeId, using the same unchecked cast as the other
        /// enum properties.
        /// </summary>
        public CalculationTypeEnum CalculationTypeEnum
        {
            get { return (CalculationTypeEnum)CalculationTypeId; }
            set { CalculationTypeId = (int)value; }
        }

        public DateTime ReferenceDate
        {
            get { return m_ReferenceDate.GetDateTime(); }
            set { m_ReferenceDate.Value = value; }
        }

        public int SaleRepRangeType
        {
            get { return m_SaleRepRangeType.GetInt32(); }
            set { m_SaleRepRangeType.Value = value; }
        }

        /// <summary>
        /// This is an enum view over SaleRepRangeType, cast without validation in both directions.
        /// </summary>
        public SaleRepRangeTypeEnum SaleRepRangeTypeEnum
        {
            get { return (SaleRepRangeTypeEnum)SaleRepRangeType; }
            set { SaleRepRangeType = (int)value; }
        }

        public int SaleReportValueSource
        {
            get { return m_SaleReportValueSource.GetInt32(); }
            set { m_SaleReportValueSource.Value = value; }
        }

        /// <summary>
        /// This is an enum view over SaleReportValueSource, cast without validation in both
        /// directions.
        /// </summary>
        public SaleReportValueSourceEnum SaleReportValueSourceEnum
        {
            get { return (SaleReportValueSourceEnum)SaleReportValueSource; }
            set { SaleReportValueSource = (int)value; }
        }

        public decimal SaleReportValueBase
        {
            get { return m_SaleReportValueBase.GetDecimal(); }
            set { m_SaleReportValueBase.Value = value; }
        }

        public DateTime DateBillingBase
        {
            get { return m_DateBillingBase.GetDateTime(); }
            set { m_DateBillingBase.Value = value; }
        }

        /// <summary>
        /// The query is built on this adapter instance, with a single equality condition on the
        /// DocumentImportID column. FillCollection turns the matching rows into a list of lines; if
        /// no row matches, that is the result of FillCollection for an empty query.
        /// </summary>
        public List<DocumentImportLine> GetBy(int documentImportId)
        {
            var tableQuery = new TableQuery(this);
            tableQuery.Where.Add(new QueryParam(m_DocumentImportId, documentImportId));
            return FillCollection<DocumentImportLine>(tableQuery);
        }

        /// <summary>
        /// The lookup runs against the company database taken from the shared Connection.Instance.
        /// When GetByKey returns false, for example for an empty or unknown code, Description keeps
        /// its previous value.
        /// </summary>
        private void SetItemDescription()
        {
            var item = new Item(Connection.Instance.ConnectionParameter.CompanyDb);
            if (item.GetByKey(ItemCode)) Description = item.ItemName;
        }

        /// <summary>
        /// LineTotal is the plain product of the stored Quantity and PriceUnit, with no rounding
        /// and no discount applied. For example, 2.5 × 4.00 gives 10.00.
        /// </summary>
        private void RefreshLineTotal()
        {
            LineTotal = Quantity * PriceUnit;
        }

        #region "User Fields"
        /// <summary>
        /// The keys are the prefixed user-field names produced by Prefix.UserFieldName. The values
        /// mirror the dynamic columns: they are seeded from each field's Value, kept in sync on
        /// column changes, and copied back to the columns before a save.
        /// </summary>
        public ExpandoObject UserFieldItems { get; set; }
        private readonly UserFieldHelper _userFieldHelper;
        /// <summary>
        /// This is a lazily loaded cache of the user-field definitions. It stays null until
        /// UserFields is first read or explicitly assigned.
        /// </summary>
        private List<UserFieldD> _userFields;

        /// <summary>
        /// The first read loads the definitions and registers their columns. Assigning the property
        /// only replaces the list; it does not add columns or expando keys.
        /// </summary>
        public List<UserFieldD> UserFields
        {
            get
            {
                if (_userFields == null) SetUserFields();
                return _userFields;
            }
            set { _userFields = value; }
        }

        private void DocumentImportLine_OnBeforeSelect(object sender, TableAdapterEventArgs e)
        {
            AddUserFieldsToColumns();
        }

        private void DocumentImportLine_OnAfterSelect(object sender, TableAdapterEventArgs e)
        {
            FillUserFieldsByColumns();
        }

        private void SetUserFields()
        {
            // This assignment goes through the property setter, so _userFields is filled before
            // AddUserFieldsToColumns reads UserFields. That ordering avoids calling SetUserFields
            // a second time.
            UserFields = _userFieldHelper.GetUserFieldsDBy(Approvals.ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line);
            AddUserFieldsToColumns();
        }

        /// <summary>
        /// Both the expando key and the column are added only when missing, which makes repeated
        /// calls harmless. On the first call, reading UserFields loads the definitions and runs
        /// this method once inside; the outer loop then finds every key and column already present
        /// and adds nothing.
        /// </summary>
        private void AddUserFieldsToColumns()
        {
            foreach (UserFieldD field in UserFields)
            {
                // The expando is scanned as key/value pairs. A field whose prefixed name is
                // already a key keeps its current value instead of being reset to field.Value.
                if (UserFieldItems.All(c => c.Key != Prefix.UserFieldName(field.FieldName)))
                    ((IDictionary<string, object>)UserFieldItems).Add(Prefix.UserFieldName(field.FieldName), field.Value);

                if (!Collumns.Exists(c => c.Name == Prefix.UserFieldName(field.FieldName)))
                {
                    // Every user-field column is created with 19 and 6, whatever its type. The
                    // initializer then overrides Size with the field's EditSize.
                    var newField = new TableAdapterField(Prefix.UserFieldName(field.FieldName), field.FieldDescription, field.Type, 19, 6, this)
                    {
                        Size = field.EditSize
                    };
                    Collumns.Add(newField);

                    // The handler is attached only when the column is first created. Each dynamic
                    // column therefore raises exactly one sync into UserFieldItems per change.
                    newField.PropertyChanged += TableAdapterField_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// PropertyChanged is treated as carrying a column name. The value is copied into the
        /// expando only when that name matches a user field's prefixed name, so changes to ordinary
        /// columns are ignored.
        /// </summary>
        private void TableAdapterField_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (UserFields.Exists(c => Prefix.UserFieldName(c.FieldName) == e.PropertyName))
                ((IDictionary<string, object>)UserFieldItems)[e.PropertyName] = Collumns[e.PropertyName].Value;
        }

        /// <summary>
        /// This validates the expando values against the definitions through the helper. Nothing in
        /// this class calls it, including the before-add handler.
        /// </summary>
        public void ValidUserFields()
        {
            _userFieldHelper.ValidUserFields(UserFieldItems, UserFields);
        }

        /// <summary>
        /// This copies from UserFieldItems into the dynamic columns, the opposite direction of
        /// FillUserFieldsByColumns. It runs from the before-add/update handler.
        /// </summary>
        private void UserValuesToColumns()
        {
            _userFieldHelper.UserValuesToColumns(UserFieldItems, UserFields, Collumns);
        }

        /// <summary>
        /// This copies from the dynamic columns into UserFieldItems. It runs after each select, so
        /// the expando reflects the loaded row.
        /// </summary>
        private void FillUserFieldsByColumns()
        {
            _userFieldHelper.FillUserFieldsByColumns(UserFields, Collumns, UserFieldItems);
        }

        #endregion
    }
}
