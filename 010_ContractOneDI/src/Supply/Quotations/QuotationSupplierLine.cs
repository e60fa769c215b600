/*
 * Maps one supplier's priced answer to a quotation line onto a database table through
 * TableAdapterField columns, and keeps its money values consistent with each other. Changes to
 * quantity, unit price, discount or additional expenses go through the PropertyChanged handler.
 * That handler recomputes the discount, the price after discount, the line total and the products
 * total, and the line total in turn drives the analysis total and the analysis unit price. Freight
 * and discount shares are set by the caller through CalcFreightProrated and CalcDiscountProrated,
 * using sums taken across lines. The line owns an Expenses collection whose sum feeds
 * AdditionalExpenses; it is saved after the line is added or updated and removed along with the
 * line.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace ContractOne.DI.Supply.Quotations
{
    /// <summary>
    /// Every persisted column is a TableAdapterField member. LastPrice, LastDate and PymntGroup are
    /// plain properties and are not among those columns.
    /// </summary>
    public class QuotationSupplierLine : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// The table name comes from Prefix.DefaultTableName applied to the base name, the same
            /// pattern the expenses class uses.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("QuotationSupplierLine");
        }

        /// <summary>
        /// These names serve as field keys, as PropertyChangedNotify entries and as the names
        /// compared in the PropertyChanged handler, so a rename here has to stay in step with those
        /// comparisons.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string QuotationId = "QuotationId";
            public static readonly string QuotationSupplierId = "QuotationSupplierId";
            public static readonly string QuotationSupplierName = "QuotationSupplierName";
            public static readonly string QuotationLineId = "QuotationLineId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string Quantity = "Quantity";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string PriceUnitAfterDisc = "PriceUnitAfterDisc";
            public static readonly string DiscountPercent = "DiscountPercent";
            public static readonly string DiscountValue = "DiscountValue";
            public static readonly string AdditionalExpenses = "AdditionalExpenses";
            public static readonly string LineTotal = "LineTotal";
            public static readonly string LineTotalAfterDiscount = "LineTotalAfterDiscount";
            public static readonly string Comments = "Comments";
            public static readonly string Accept = "Accept";
            public static readonly string BestOffer = "BestOffer";
            public static readonly string ProductsTotalValue = "ProductsTotalValue";
            public static readonly string FreightProrated = "FreightProrated";
            public static readonly string DiscountProrated = "DiscountProrated";
            public static readonly string PriceAnalysis = "PriceAnalysis";
            public static readonly string LineTotalOfAnalysis = "LineTotalOfAnalysis";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string LineNum = "LineNum";
            public static readonly string ObjType = "ObjType";
        }

        /// <summary>
        /// Captions are passed to each field and localized through i18n when these static values
        /// are initialized.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string QuotationId = "Nº Cotação".i18n();
            public static readonly string QuotationSupplierId = "Cód. Forn.".i18n();
            public static readonly string QuotationSupplierName = "Nome Forn.".i18n();
            public static readonly string QuotationLineId = "Nº Linha cotação".i18n();
            public static readonly string ItemCode = "Cód. Item".i18n();
            public static readonly string ItemName = "Nome Item".i18n();
            public static readonly string Quantity = "Quantidade".i18n();
            public static readonly string PriceUnit = "Preço Unit.".i18n();
            public static readonly string PriceUnitAfterDisc = "Preço Após Desc.".i18n();
            public static readonly string DiscountPercent = "Desc. (%)".i18n();
            public static readonly string DiscountValue = "Desc.".i18n();
            public static readonly string AdditionalExpenses = "Total Despesas".i18n();
            public static readonly string LineTotal = "Total da linha".i18n();
            public static readonly string Comments = "Obs.".i18n();
            public static readonly string Accept = "Sel".i18n();
            public static readonly string BestOffer = "Melhor Oferta".i18n();
            public static readonly string ProductsTotalValue = "Total Produtos".i18n();
            public static readonly string FreightProrated = "Frete Rateado".i18n();
            public static readonly string DiscountProrated = "Desconto Rateado".i18n();
            public static readonly string PriceAnalysis = "Preço de Análise".i18n();
            public static readonly string LineTotalOfAnalysis = "Total Analisado".i18n();
            public static readonly string DocEntry = "Solicitação".i18n();
            public static readonly string LineNum = "Nº Linha".i18n();
            public static readonly string ObjType = "Tipo Obj.".i18n();
        }

        #region Private Properties
        /// <summary>
        /// Only m_Id passes the extra size and flag arguments. Quantity and the prorated and
        /// analysis decimals give precision 18 and scale 6 explicitly, while the other decimals
        /// leave precision and scale to the base overload.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_QuotationId = new TableAdapterField(FieldsName.QuotationId, FieldsDescription.QuotationId, System.Data.DbType.Int32);
        private TableAdapterField m_QuotationLineId = new TableAdapterField(FieldsName.QuotationLineId, FieldsDescription.QuotationLineId, System.Data.DbType.Int32);
        private TableAdapterField m_QuotationSupplierId = new TableAdapterField(FieldsName.QuotationSupplierId, FieldsDescription.QuotationSupplierId, 100);
        private TableAdapterField m_QuotationSupplierName = new TableAdapterField(FieldsName.QuotationSupplierName, FieldsDescription.QuotationSupplierName, 200);
        private TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 20);
        private TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private TableAdapterField m_Accept = new TableAdapterField(FieldsName.Accept, FieldsDescription.Accept, System.Data.DbType.Boolean);
        private TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, System.Data.DbType.Decimal, 18, 6);
        private TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, System.Data.DbType.Decimal);
        private TableAdapterField m_DiscountPercent = new TableAdapterField(FieldsName.DiscountPercent, FieldsDescription.DiscountPercent, System.Data.DbType.Decimal);
        private TableAdapterField m_DiscountValue = new TableAdapterField(FieldsName.DiscountValue, FieldsDescription.DiscountValue, System.Data.DbType.Decimal);
        private TableAdapterField m_PriceUnitAfterDisc = new TableAdapterField(FieldsName.PriceUnitAfterDisc, FieldsDescription.PriceUnitAfterDisc, System.Data.DbType.Decimal);
        private TableAdapterField m_AdditionalExpenses = new TableAdapterField(FieldsName.AdditionalExpenses, FieldsDescription.AdditionalExpenses, System.Data.DbType.Decimal, 18, 6);
        private TableAdapterField m_ProductsTotalValue = new TableAdapterField(FieldsName.ProductsTotalValue, FieldsDescription.ProductsTotalValue, System.Data.DbType.Decimal, 18, 6);
        private TableAdapterField m_FreightProrated = new TableAdapterField(FieldsName.FreightProrated, FieldsDescription.FreightProrated, System.Data.DbType.Decimal, 18, 6);
        private TableAdapterField m_DiscountProrated = new TableAdapterField(FieldsName.DiscountProrated, FieldsDescription.DiscountProrated, System.Data.DbType.Decimal, 18, 6);
        private TableAdapterField m_LineTotal = new TableAdapterField(FieldsName.LineTotal, FieldsDescription.LineTotal, System.Data.DbType.Decimal);
        private TableAdapterField m_PriceAnalysis = new TableAdapterField(FieldsName.PriceAnalysis, FieldsDescription.PriceAnalysis, System.Data.DbType.Decimal, 18, 6);
        private TableAdapterField m_LineTotalOfAnalysis = new TableAdapterField(FieldsName.LineTotalOfAnalysis, FieldsDescription.LineTotalOfAnalysis, System.Data.DbType.Decimal, 18, 6);
        private TableAdapterField m_BestOffer = new TableAdapterField(FieldsName.BestOffer, FieldsDescription.BestOffer, System.Data.DbType.Boolean);
        private TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 1000);
        private TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, System.Data.DbType.Int32);
        private TableAdapterField m_LineNum = new TableAdapterField(FieldsName.LineNum, FieldsDescription.LineNum, System.Data.DbType.Int32);
        private TableAdapterField m_ObjType = new TableAdapterField(FieldsName.ObjType, FieldsDescription.ObjType, System.Data.DbType.Int32);
        /// <summary>
        /// Backing collection for Expenses. The Expenses setter refills this instance rather than
        /// replacing it, which keeps the CollectionChanged subscription made in the constructor.
        /// </summary>
        private ObservableCollection<QuotationSupplierLineAdditionalExpenses> _expenses = new ObservableCollection<QuotationSupplierLineAdditionalExpenses>();
        #endregion

        #region Public Properties  

        /// <summary>
        /// When true, changes to Expenses neither mark the line modified nor recompute
        /// AdditionalExpenses. Otherwise each add, remove or reset of the collection does both.
        /// </summary>
        public bool DisableCollectionChanged { get; set; }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int QuotationId
        {
            get { return m_QuotationId.GetInt32(); }
            set { m_QuotationId.Value = value; }
        }

        public string QuotationSupplierId
        {
            get { return m_QuotationSupplierId.GetString(); }
            set { m_QuotationSupplierId.Value = value; }
        }

        public string QuotationSupplierName
        {
            get { return m_QuotationSupplierName.GetString(); }
            set { m_QuotationSupplierName.Value = value; }
        }

        public int QuotationLineId
        {
            get { return m_QuotationLineId.GetInt32(); }
            set { m_QuotationLineId.Value = value; }
        }

        public string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }

        public string ItemName
        {
            get { return m_ItemName.GetString(); }
            set { m_ItemName.Value = value; }
        }
        public decimal Quantity
        {
            get { return m_Quantity.GetDecimal(); }
            set { m_Quantity.Value = value; }
        }

        public decimal PriceUnit
        {
            get { return m_PriceUnit.GetDecimal(); }
            // Besides storing the value, the setter calls CalcLineTotal directly, so LineTotal
            // follows the new price even when the PropertyChanged handler skips its recalculation.
            set { m_PriceUnit.Value = value; CalcLineTotal(); }
        }

        public decimal PriceUnitAfterDisc
        {
            get { return m_PriceUnitAfterDisc.GetDecimal(); }
            set { m_PriceUnitAfterDisc.Value = value; }
        }

        public decimal AdditionalExpenses
        {
            get { return m_AdditionalExpenses.GetDecimal(); }
            set { m_AdditionalExpenses.Value = value; }
        }

        public decimal DiscountPercent
        {
            get { return m_DiscountPercent.GetDecimal(); }
            set { m_DiscountPercent.Value = value; }
        }

        public decimal DiscountValue
        {
            get { return m_DiscountValue.GetDecimal(); }
            set { m_DiscountValue.Value = value; }
        }

        public decimal LineTotal
        {
            get { return m_LineTotal.GetDecimal(); }
            set { m_LineTotal.Value = value; }
        }

        public string Comments
        {
            get { return m_Comments.GetString(); }
            set { m_Comments.Value = value; }
        }

        public bool BestOffer
        {
            get { return m_BestOffer.GetBoolean(); }
            set { m_BestOffer.Value = value; }
        }

        public bool Accept
        {
            get { return m_Accept.GetBoolean(); }
            set { m_Accept.Value = value; }
        }

        public decimal ProductsTotalValue
        {
            get { return m_ProductsTotalValue.GetDecimal(); }
            set { m_ProductsTotalValue.Value = value; }
        }

        public decimal FreightProrated
        {
            get { return m_FreightProrated.GetDecimal(); }
            set { m_FreightProrated.Value = value; }
        }

        public decimal DiscountProrated
        {
            get { return m_DiscountProrated.GetDecimal(); }
            set { m_DiscountProrated.Value = value; }
        }

        public decimal PriceAnalysis
        {
            get { return m_PriceAnalysis.GetDecimal(); }
            set { m_PriceAnalysis.Value = value; }
        }

        public decimal LineTotalOfAnalysis
        {
            get { return m_LineTotalOfAnalysis.GetDecimal(); }
            set { m_LineTotalOfAnalysis.Value = value; }
        }

        public int DocEntry
        {
            get { return m_DocEntry.GetInt32(); }
            set { m_DocEntry.Value = value; }
        }

        public int LineNum
        {
            get { return m_LineNum.GetInt32(); }
            set { m_LineNum.Value = value; }
        }

        public int ObjType
        {
            get { return m_ObjType.GetInt32(); }
            set { m_ObjType.Value = value; }
        }

        /// <summary>
        /// In this class LastPrice and LastDate are set by Fill from the row's LastPrice and
        /// LastDate columns, with LastPrice rounded to 2 decimals.
        /// </summary>
        public decimal LastPrice { get; set; }

        public DateTime LastDate { get; set; }

        public string PymntGroup { get; set; }
        public ObservableCollection<QuotationSupplierLineAdditionalExpenses> Expenses
        {
            get { return _expenses; }
            // Clears the existing _expenses instance and then adds value's items to it. Each Clear
            // and Add raises CollectionChanged, so after the constructor has subscribed, the line
            // is marked modified and AdditionalExpenses is recomputed per item unless
            // DisableCollectionChanged is set. A null value throws from ToList after the clear has
            // already happened.
            set { _expenses.Clear(); value.ToList().ForEach(c => _expenses.Add(c)); }
        }

        #endregion

        /// <summary>
        /// Subscribes the validation, save, recalculation and removal handlers and sets the notify
        /// list before Expenses is first assigned.
        /// </summary>
        public QuotationSupplierLine() : base(Definition.TableName, false)
        {

            // Validate is wired to OnBeforeUpdate here, so an invalid line makes the update throw.
            OnBeforeUpdate += QuotationSupplierLine_OnBeforeAdd;
            // Adding and updating run the same handler, which reads Id at that point, stamps it on
            // the valid expenses and saves them.
            OnAfterAdd += QuotationSupplierLine_OnAfterAdd;
            OnAfterUpdate += QuotationSupplierLine_OnAfterAdd;
            PropertyChanged += QuotationSupplierLine_PropertyChanged;
            OnAfterRemove += QuotationSupplierLine_OnAfterRemove;
            // These five names match the branches in QuotationSupplierLine_PropertyChanged.
            PropertyChangedNotify = new List<string>() { FieldsName.Quantity, FieldsName.PriceUnit, FieldsName.DiscountPercent,
                FieldsName.DiscountValue, FieldsName.AdditionalExpenses};
            // The setter clears the collection the field already holds and refills it.
            Expenses = new ObservableCollection<QuotationSupplierLineAdditionalExpenses>();
            // The subscription follows the assignment above, so that assignment's Clear does not
            // call SetModifyState on a fresh line.
            Expenses.CollectionChanged += Expenses_CollectionChanged;
        }

        /// <summary>
        /// Any change to the Expenses collection marks the line modified and recomputes
        /// AdditionalExpenses from the expenses not in the stDelete state.
        /// </summary>
        private void Expenses_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (DisableCollectionChanged)
                return;

            SetModifyState();
            CalcAdditionalExpenses();
        }

        /// <summary>
        /// Runs after the line itself is removed. FillLines first replaces whatever was in memory
        /// with the expenses stored for this Id, and then Remove is called on each loaded expense.
        /// </summary>
        private void QuotationSupplierLine_OnAfterRemove(object Sender, TableAdapterEventArgs e)
        {
            FillLines();
            _expenses.ToList().ForEach(c => c.Remove());
        }

        /// <summary>
        /// Queries expense rows whose QuotationSupplierLineId equals this line's Id and pushes them
        /// through the Expenses setter, which raises CollectionChanged per item unless
        /// DisableCollectionChanged is set.
        /// </summary>
        public void FillLines()
        {
            var expense = DBContractOne.CreateObject<QuotationSupplierLineAdditionalExpenses>();
            var query = new TableQuery(expense, false);
            query.Where.Add(new QueryParam(expense.Collumns[QuotationSupplierLineAdditionalExpenses.FieldsName.QuotationSupplierLineId], this.Id));
            this.Expenses = new ObservableCollection<QuotationSupplierLineAdditionalExpenses>(FillCollection<QuotationSupplierLineAdditionalExpenses>(query, null));
        }

        /// <summary>
        /// Stamps Id only on expenses that pass IsValid, meaning LineTotal above 0. It then hands
        /// the whole collection, including expenses with LineTotal 0 or less, to SaveLines.
        /// </summary>
        private void QuotationSupplierLine_OnAfterAdd(object Sender, TableAdapterEventArgs e)
        {
            _expenses.ToList().Where(c => c.IsValid()).ToList().ForEach(c => c.QuotationSupplierLineId = Id);
            SaveLines(_expenses);
        }

        /// <summary>
        /// Each branch reruns the arithmetic downstream of the changed value in dependency order:
        /// discount first, then price after discount, then line total, then products total.
        /// Example: PriceUnit 10 and DiscountPercent 5 give DiscountValue 0.5 and
        /// PriceUnitAfterDisc 9.5. With Quantity 3 and no expenses or prorated discount, LineTotal
        /// and ProductsTotalValue are both 28.5.
        /// </summary>
        private void QuotationSupplierLine_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Nothing below runs while the record's state is stNoneAdd.
            if (Verify.IsEqualStateRecord(this, eState.stNoneAdd))
                return;

            // PriceUnit, AdditionalExpenses and DiscountPercent share one sequence, in which
            // DiscountValue is derived from the percent.
            if (e.PropertyName == FieldsName.PriceUnit)
            {
                CalcDiscountValue();
                CalcPriceAfterDiscountValue();
                CalcLineTotal();
                CalcProductTotal();
            }
            else if (e.PropertyName == FieldsName.AdditionalExpenses)
            {
                CalcDiscountValue();
                CalcPriceAfterDiscountValue();
                CalcLineTotal();
                CalcProductTotal();
            }
            else if (e.PropertyName == FieldsName.DiscountPercent)
            {
                CalcDiscountValue();
                CalcPriceAfterDiscountValue();
                CalcLineTotal();
                CalcProductTotal();
            }
            else if (e.PropertyName == FieldsName.DiscountValue)
            {
                // A typed DiscountValue is kept and the percent is derived from it instead, the
                // reverse of the other branches.
                CalcDiscountPercent();
                CalcPriceAfterDiscountValue();
                CalcLineTotal();
                CalcProductTotal();
            }
            else if (e.PropertyName == FieldsName.Quantity)
            {
                // The discount is not recomputed for a quantity change; only the per-unit price
                // and the totals after it are.
                CalcPriceAfterDiscountValue();
                CalcLineTotal();
                CalcProductTotal();
            }
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the copy gets its own handlers and Expenses
        /// collection, and then copies the source's values with CopyBy.
        /// </summary>
        public QuotationSupplierLine(QuotationSupplierLine pQuotationSupplierLine) : this()
        {
            CopyBy(pQuotationSupplierLine);
        }

        private void QuotationSupplierLine_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Throws on the first failing check, in this order: ItemCode blank, QuotationLineId not
        /// positive, QuotationId not positive, Quantity not positive, PriceUnit negative. A
        /// PriceUnit of exactly 0 passes.
        /// </summary>
        private void Validate()
        {
            if (string.IsNullOrWhiteSpace(ItemCode))
                throw new Exception("Toda linha deve conter o Nº do Item.".i18n());

            if (QuotationLineId <= 0)
                throw new Exception("O número da linha da cotação não foi informado, para o item [{0}-{1}]".i18n(ItemCode, ItemName));

            if (QuotationId <= 0)
                throw new Exception("O número da cotação não foi informado, para o item [{0}-{1}]".i18n(ItemCode, ItemName));

            if (Quantity <= 0.0M)
                throw new Exception("Quantidade não pode ser menor ou igual a zero, para o item [{0}-{1}]".i18n(ItemCode, ItemName));

            if (PriceUnit < 0)
                throw new Exception("Preço unitário não pode ser menor ou igual a zero, para o item [{0}-{1}]".i18n(ItemCode, ItemName));

        }


        /// <summary>
        /// Subtracts the per-unit DiscountValue from PriceUnit. With PriceUnit 10 and DiscountValue
        /// 0.5 this gives 9.5.
        /// </summary>
        private void CalcPriceAfterDiscountValue()
        {
            this.PriceUnitAfterDisc = this.PriceUnit - this.DiscountValue;
        }

        /// <summary>
        /// DiscountValue is a per-unit amount, a percentage of PriceUnit: 10 at 5% gives 0.5.
        /// </summary>
        private void CalcDiscountValue()
        {
            this.DiscountValue = (this.PriceUnit * this.DiscountPercent) / 100;
        }

        /// <summary>
        /// Inverse of CalcDiscountValue. A zero PriceUnit divides by 1 instead, so DiscountValue 2
        /// then gives 200 rather than a division error. With PriceUnit 8, the same DiscountValue
        /// gives 25.
        /// </summary>
        private void CalcDiscountPercent()
        {
            this.DiscountPercent = (this.DiscountValue / (this.PriceUnit == 0 ? 1 : this.PriceUnit)) * 100;
        }

        /// <summary>
        /// Multiplies Quantity by the discounted unit price, falling back to PriceUnit when
        /// PriceUnitAfterDisc is 0. The result leaves out AdditionalExpenses and the prorated
        /// amounts; it is the base that CalcFreightProrated and CalcDiscountProrated use for their
        /// shares.
        /// </summary>
        public void CalcProductTotal()
        {
            ProductsTotalValue = Quantity * (PriceUnitAfterDisc != 0 ? PriceUnitAfterDisc : PriceUnit);
        }

        /// <summary>
        /// Gives this line its share of freightValue in proportion to ProductsTotalValue against
        /// the caller's sum. The value is reset to 0 first, so a zero sum or a line that is not
        /// accepted ends with 0. Example: 200 of 800 with freight 40 gives 10.
        /// CalcLineTotalOfAnalysis or CalcLineTotal must run afterwards for the share to reach
        /// LineTotalOfAnalysis.
        /// </summary>
        public void CalcFreightProrated(decimal sumOfProductsTotalValue, decimal freightValue)
        {
            FreightProrated = 0;
            if (sumOfProductsTotalValue == 0 || !Accept)
                return;

            FreightProrated = (ProductsTotalValue / sumOfProductsTotalValue) * freightValue;
        }

        /// <summary>
        /// Uses the same proportion as freight, but a zero sum returns and leaves the previous
        /// DiscountProrated in place, and Accept is not checked. Example: 200 of 800 with discount
        /// 20 gives 5. CalcLineTotal must run afterwards for the share to be subtracted from
        /// LineTotal.
        /// </summary>
        public void CalcDiscountProrated(decimal sumOfProductsTotal, decimal discountValueSupplier)
        {
            if (sumOfProductsTotal == 0)
                return;

            DiscountProrated = (ProductsTotalValue / sumOfProductsTotal) * discountValueSupplier;
        }

        /// <summary>
        /// Spreads LineTotalOfAnalysis over Quantity: 37.5 over 3 gives 12.5.
        /// </summary>
        public void CalcPriceAnalysis()
        {
            // A zero quantity (a new line priced before its quantity, or one typed as 0) gives 0,
            // as the purchase's CalcPriceAnalysis does, instead of dividing by zero.
            PriceAnalysis = Quantity == 0 ? 0 : LineTotalOfAnalysis / Quantity;
        }

        /// <summary>
        /// Sums LineTotal over expenses not in the stDelete state, so an expense marked for
        /// deletion stops counting before it is removed. An empty collection gives 0.
        /// </summary>
        public void CalcAdditionalExpenses()
        {
            AdditionalExpenses = Expenses.Where(c => c.StateRecord != eState.stDelete).Sum(c => c.LineTotal);
        }

        /// <summary>
        /// Computes Quantity times the effective unit price, plus AdditionalExpenses, less
        /// DiscountProrated, rounded to 2 decimals, then cascades to the analysis values. Example:
        /// 3 × 9.5 + 4 − 5 = 27.5. Math.Round defaults to rounding half to even, so 2.345 becomes
        /// 2.34. FreightProrated is not part of LineTotal.
        /// </summary>
        public void CalcLineTotal()
        {
            LineTotal = Math.Round(((Quantity * (PriceUnitAfterDisc != 0 ? PriceUnitAfterDisc : PriceUnit)) + AdditionalExpenses) - DiscountProrated, 2);
            CalcLineTotalOfAnalysis();
        }

        /// <summary>
        /// Adds freight to LineTotal and then recomputes PriceAnalysis from the result. For
        /// example, 27.5 plus freight 10 gives 37.5, and with Quantity 3 PriceAnalysis becomes
        /// 12.5.
        /// </summary>
        public void CalcLineTotalOfAnalysis()
        {
            LineTotalOfAnalysis = LineTotal + FreightProrated;
            CalcPriceAnalysis();
        }

        /// <summary>
        /// Copies columns from a DataRow, keeping the current value wherever a column is DBNull.
        /// The row must contain every named column, including LastPrice and LastDate, or the
        /// DataRow indexer throws. Values go through the setters, so PriceUnit's setter recomputes
        /// LineTotal mid-fill, and the stored LineTotal assigned later replaces that result.
        /// </summary>
        public void Fill(System.Data.DataRow row)
        {
            Id = row["Id"] != DBNull.Value ? row["Id"].To<int>() : Id;
            QuotationId = row["QuotationId"] != DBNull.Value ? row["QuotationId"].To<int>() : QuotationId;
            QuotationSupplierId = row["QuotationSupplierId"] != DBNull.Value ? row["QuotationSupplierId"].To<string>() : QuotationSupplierId;
            QuotationSupplierName = row["QuotationSupplierName"] != DBNull.Value ? row["QuotationSupplierName"].To<string>() : QuotationSupplierName;
            QuotationLineId = row["QuotationLineId"] != DBNull.Value ? row["QuotationLineId"].To<int>() : QuotationLineId;
            ItemCode = row["ItemCode"] != DBNull.Value ? row["ItemCode"].To<string>() : ItemCode;
            ItemName = row["ItemName"] != DBNull.Value ? row["ItemName"].To<string>() : ItemName;
            Quantity = row["Quantity"] != DBNull.Value ? row["Quantity"].To<decimal>() : Quantity;
            PriceUnit = row["PriceUnit"] != DBNull.Value ? row["PriceUnit"].To<decimal>() : PriceUnit;
            PriceUnitAfterDisc = row["PriceUnitAfterDisc"] != DBNull.Value ? row["PriceUnitAfterDisc"].To<decimal>() : PriceUnitAfterDisc;
            DiscountPercent = row["DiscountPercent"] != DBNull.Value ? row["DiscountPercent"].To<decimal>() : DiscountPercent;
            DiscountValue = row["DiscountValue"] != DBNull.Value ? row["DiscountValue"].To<decimal>() : DiscountValue;
            AdditionalExpenses = row["AdditionalExpenses"] != DBNull.Value ? row["AdditionalExpenses"].To<decimal>() : AdditionalExpenses;
            LineTotal = row["LineTotal"] != DBNull.Value ? row["LineTotal"].To<decimal>() : LineTotal;
            Comments = row["Comments"] != DBNull.Value ? row["Comments"].To<string>() : Comments;
            Accept = row["Accept"] != DBNull.Value ? row["Accept"].To<bool>() : Accept;
            BestOffer = row["BestOffer"] != DBNull.Value ? row["BestOffer"].To<bool>() : BestOffer;
            // LastPrice and the five prorated and analysis values are rounded to 2 decimals on
            // load; the other decimals are taken as stored.
            LastPrice = row["LastPrice"] != DBNull.Value ? Math.Round(row["LastPrice"].To<decimal>(), 2) : LastPrice;
            LastDate = row["LastDate"] != DBNull.Value ? row["LastDate"].To<DateTime>() : LastDate;
            ProductsTotalValue = row["ProductsTotalValue"] != DBNull.Value ? Math.Round(row["ProductsTotalValue"].To<decimal>(), 2) : ProductsTotalValue;
            FreightProrated = row["FreightProrated"] != DBNull.Value ? Math.Round(row["FreightProrated"].To<decimal>(), 2) : FreightProrated;
            DiscountProrated = row["DiscountProrated"] != DBNull.Value ? Math.Round(row["DiscountProrated"].To<decimal>(), 2) : DiscountProrated;
            PriceAnalysis = row["PriceAnalysis"] != DBNull.Value ? Math.Round(row["PriceAnalysis"].To<decimal>(), 2) : PriceAnalysis;
            LineTotalOfAnalysis = row["LineTotalOfAnalysis"] != DBNull.Value ? Math.Round(row["LineTotalOfAnalysis"].To<decimal>(), 2) : LineTotalOfAnalysis;
        }

        /// <summary>
        /// Loads the expenses stored for this Id and assigns a new collection straight to the
        /// field, bypassing the Expenses setter. No CollectionChanged fires, so the line is not
        /// marked modified and AdditionalExpenses is not recomputed.
        /// </summary>
        public void FillAdditionalExpenses()
        {
            var expenses = DBContractOne.GetAll<QuotationSupplierLineAdditionalExpenses>(new KeyValuePair<string, object>(QuotationSupplierLineAdditionalExpenses.FieldsName.QuotationSupplierLineId, this.Id));
            _expenses = new ObservableCollection<QuotationSupplierLineAdditionalExpenses>(expenses);
        }

        /// <summary>
        /// Matches a quotation line row on ItemCode, compared as text, together with DocEntry,
        /// LineNum and ObjType. The supplier is not part of the match.
        /// </summary>
        public bool IsTheSameLine(System.Data.DataRow row)
        {
            return row[QuotationLine.FieldsName.ItemCode].ToString() == ItemCode &&
                   row[QuotationLine.FieldsName.DocEntry].To<int>() == DocEntry &&
                   row[QuotationLine.FieldsName.LineNum].To<int>() == LineNum &&
                   row[QuotationLine.FieldsName.ObjType].To<int>() == ObjType;
        }

        /// <summary>
        /// Uses the same four keys as the row overload, read from a QuotationLine object.
        /// </summary>
        public bool IsTheSameLine(QuotationLine line)
        {
            return line.ItemCode == ItemCode &&
                line.DocEntry == DocEntry &&
                line.LineNum == LineNum &&
                line.ObjType == ObjType;
        }

        /// <summary>
        /// Adds the supplier to the match: lineParam.CardCode must equal QuotationSupplierId, which
        /// tells apart different suppliers' lines for the same quotation line.
        /// </summary>
        public bool IsTheSameLine(QuotationSupplierLineParam lineParam)
        {
            return QuotationSupplierId == lineParam.CardCode &&
                lineParam.ItemCode == ItemCode &&
                lineParam.DocEntry == DocEntry &&
                lineParam.LineNum == LineNum &&
                lineParam.ObjType == ObjType;
        }

        /// <summary>
        /// Marks the line modified before copying, then applies the supplier's quantity, price,
        /// acceptance and comments. The PriceUnit setter recomputes LineTotal even when the
        /// PropertyChanged chain does not run.
        /// </summary>
        public void SetFieldBy(QuotationSupplierLineParam lineParam)
        {
            SetModifyState();

            this.Quantity = lineParam.Quantity;
            this.PriceUnit = lineParam.PriceUnit;
            this.Accept = lineParam.Accept;
            this.Comments = lineParam.Comments;
        }
    }
}
