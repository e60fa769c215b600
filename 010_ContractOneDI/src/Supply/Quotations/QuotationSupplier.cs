/*
 * Represents one supplier's offer inside a quotation, stored through TableAdapter fields, together
 * with its lines, attachments and contact persons. Event handlers keep the totals in step: changes
 * to Lines or to the discount fields recompute DocTotalBeforeDiscount, the discount value or
 * percent, DocTotal and DocTotalAfterDiscount, in that order. Prorating spreads the header
 * discount and freight over the lines. The header is validated before add and update. After add
 * and update, key values are copied onto the children and the children are saved. After remove,
 * the stored lines are reloaded and saved in the Remove state.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.PurchaserOrders;
using ContractOne.DI.Settings;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.PaymentMethods;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace ContractOne.DI.Supply.Quotations
{
    /// <summary>
    /// Fornecedor do mapa de cotação
    /// </summary>
    public class QuotationSupplier : TableAdapter
    {
        /// <summary>
        /// Each stored column is a TableAdapterField carrying its name, caption and type; the
        /// public properties further down read and write through these fields.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_QuotationId = new TableAdapterField(FieldsName.QuotationId, FieldsDescription.QuotationId, System.Data.DbType.Int32);
        private TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, System.Data.DbType.DateTime);
        private TableAdapterField m_DaysForDelivery = new TableAdapterField(FieldsName.DaysForDelivery, FieldsDescription.DaysForDelivery, System.Data.DbType.Int32);
        private TableAdapterField m_SupplierId = new TableAdapterField(FieldsName.SupplierId, FieldsDescription.SupplierId, 100);
        private TableAdapterField m_SupplierName = new TableAdapterField(FieldsName.SupplierName, FieldsDescription.SupplierName, 200);
        private TableAdapterField m_ConditionPayment = new TableAdapterField(FieldsName.ConditionPayment, FieldsDescription.ConditionPayment, System.Data.DbType.Int16);
        private TableAdapterField m_PaymentMethod = new TableAdapterField(FieldsName.PaymentMethod, FieldsDescription.PaymentMethod, 15);
        private TableAdapterField m_DiscountValue = new TableAdapterField(FieldsName.DiscountValue, FieldsDescription.DiscountValue, System.Data.DbType.Decimal);
        private TableAdapterField m_DiscountPercent = new TableAdapterField(FieldsName.DiscountPercent, FieldsDescription.DiscountPercent, System.Data.DbType.Decimal);
        private TableAdapterField m_Incoterms = new TableAdapterField(FieldsName.Incoterms, FieldsDescription.Incoterms, System.Data.DbType.Int32);
        private TableAdapterField m_FreightValue = new TableAdapterField(FieldsName.FreightValue, FieldsDescription.FreightValue, System.Data.DbType.Decimal, 18, 6);
        private TableAdapterField m_Carrier = new TableAdapterField(FieldsName.Carrier, FieldsDescription.Carrier, 20);
        private TableAdapterField m_CarrierName = new TableAdapterField(FieldsName.CarrierName, FieldsDescription.CarrierName, 200);
        private TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, System.Data.DbType.Decimal);
        private TableAdapterField m_DocTotalAfterDiscount = new TableAdapterField(FieldsName.DocTotalAfterDiscount, FieldsDescription.DocTotalAfterDiscount, System.Data.DbType.Decimal);
        private TableAdapterField m_DocTotalBeforeDiscount = new TableAdapterField(FieldsName.DocTotalBeforeDiscount, FieldsDescription.DocTotalBeforeDiscount, System.Data.DbType.Decimal);
        private TableAdapterField m_BestOfferByTotal = new TableAdapterField(FieldsName.BestOfferByTotal, FieldsDescription.BestOfferByTotal, System.Data.DbType.Boolean);
        private TableAdapterField m_ExpirationDate = new TableAdapterField(FieldsName.ExpirationDate, FieldsDescription.ExpirationDate, System.Data.DbType.DateTime);
        private TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, System.Data.DbType.Int32);

        /// <summary>
        /// Lines is assigned through its setter, which refills the existing _Lines instance, so the
        /// CollectionChanged handler attached below stays on the collection that Lines returns.
        /// Update reuses the add handlers, so validation runs before both add and update, and the
        /// children are saved after both.
        /// </summary>
        public QuotationSupplier() : base(Definition.TableName, false)
        {
            Lines = new ObservableCollection<QuotationSupplierLine>();

            OnAfterAdd += QuotationSupplier_OnAfterAdd;
            OnAfterUpdate += QuotationSupplier_OnAfterAdd;
            OnAfterRemove += QuotationSupplier_OnAfterRemove;

            OnBeforeAdd += QuotationSupplier_OnBeforeAdd;
            OnBeforeUpdate += QuotationSupplier_OnBeforeAdd;

            Lines.CollectionChanged += Lines_CollectionChanged;

            // The property handler acts only on these two names: a change to either one recomputes
            // the other and the totals.
            this.PropertyChangedNotify = new List<string>() { FieldsName.DiscountPercent, FieldsName.DiscountValue };
            this.PropertyChanged += QuotationSupplier_PropertyChanged;
            Attachments = new List<QuotationSupplyAttach>();

            QuotationContactPersonList = new List<QuotationContactPerson>();
        }

        private void QuotationSupplier_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            ValidateFields();
        }

        /// <summary>
        /// Checks run in this order: payment condition, delivery days, total, carrier. The delivery
        /// and carrier checks are skipped when the record is in the Remove state; the payment
        /// condition and total checks are not.
        /// </summary>
        private void ValidateFields()
        {
            if (ConditionPayment == 0)
            {
                throw new Exception("O campo condição de pagamento é obrigatório".i18n());
            }

            // DaysForDelivery is an int compared as a decimal; zero passes and only negative
            // values throw.
            if (decimal.Compare(DaysForDelivery, 0) < 0 && !StateRecord.Equals(eState.Remove))
            {
                throw new Exception("Data de entrega não informada para fornecedor: ".i18n() + SupplierName);
            }

            if (decimal.Compare(DocTotal, 0) < 0)
            {
                throw new Exception("Total não pode ser negativo".i18n());
            }

            // A carrier is required only when freight is non-zero, the freight type is FOB or CIV,
            // and the record is not being removed. For example, freight 150 with FOB and an empty
            // Carrier throws, while freight 0 never does.
            if (!FreightValue.Equals(0) && string.IsNullOrEmpty(Carrier) && 
                (IncotermsEnum.Equals(TypeFreightEnum.FOB) || IncotermsEnum.Equals(TypeFreightEnum.CIV)) && !StateRecord.Equals(eState.Remove))
            {
                throw new Exception("Transportador não informado para fornecedor: ".i18n() + SupplierName);
            }
        }

        private void QuotationSupplier_OnAfterRemove(object Sender, TableAdapterEventArgs e)
        {
            // Lines are reloaded from the database instead of being taken from memory, so every
            // stored line for this quotation and supplier code is marked Remove before being
            // passed to SaveLines.
            FillLines();
            Lines.ToList().ForEach(c => c.StateRecord = eState.Remove);
            SaveLines(Lines);
        }

        private void QuotationSupplier_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // No totals are recomputed while the record is in the New state.
            if (Verify.IsEqualStateRecord(this, eState.New)) return;

            // A percent change keeps the percent and derives the value from it, while a value
            // change derives the percent from the value. For example, with DocTotalBeforeDiscount
            // at 400, percent 10 gives value 40, and value 50 gives percent 12.5.
            if (e.PropertyName.Equals(FieldsName.DiscountPercent))
            {
                RefreshTotal();
            }
            else if (e.PropertyName.Equals(FieldsName.DiscountValue))
            {
                CalcTotalBeforeDiscount();
                CalcDiscountPercent();
                CalcTotal();
                CalcTotalAfterDiscount();
            }
        }

        /// <summary>
        /// Fires on every collection change, including the Reset raised by Clear and one Add for
        /// each item when the Lines setter copies a list; DisableCollectionChanged turns off both
        /// the recalculation and the lookup.
        /// </summary>
        private void Lines_CollectionChanged(object sender,System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (DisableCollectionChanged) return;

            // DocTotalBeforeDiscount goes first because the discount value and
            // DocTotalAfterDiscount are derived from it.
            CalcTotalBeforeDiscount();
            CalcDiscountValue();
            CalcTotal();
            CalcTotalAfterDiscount();

            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                // Only the first new item is enriched; the Lines setter adds items one at a time,
                // so each line gets its own lookup.
                QuotationSupplierLine line = e.NewItems[0] as QuotationSupplierLine;
                // Fetches the last purchase of this item from this supplier in the current company
                // database. A DocEntry of 0 is treated as no earlier purchase, and the line keeps
                // its values.
                PurchaseData lastDataSupplier = PurchaseHelper.GetPurchaseData(line.ItemCode, SupplierId, Connection.Instance.ConnectionParameter.CompanyDb);
                if (lastDataSupplier.DocEntry.Equals(0)) return;

                line.LastDate = (DateTime)lastDataSupplier.DocDate;
                line.LastPrice = lastDataSupplier.LastPrice;
                line.PymntGroup = lastDataSupplier.PymntGroup;
            }
        }

        /// <summary>
        /// Keeps DiscountPercent fixed and rebuilds the discount value and the totals from the
        /// current lines.
        /// </summary>
        public void RefreshTotal()
        {
            CalcTotalBeforeDiscount();
            CalcDiscountValue();
            CalcTotal();
            CalcTotalAfterDiscount();
        }

        private void CalcDiscountPercent()
        {
            // With a zero base it divides by 1, so the percent becomes DiscountValue times 100;
            // for example, a value of 5 gives 500.
            DiscountPercent = (DiscountValue / (DocTotalBeforeDiscount.Equals(0) ? 1 : DocTotalBeforeDiscount)) * 100;
        }

        private void CalcDiscountValue()
        {
            // When DocTotalBeforeDiscount is zero, DiscountValue keeps its previous value.
            // Otherwise, for example, 400 at 10 percent gives 40.
            if (!DocTotalBeforeDiscount.Equals(0)) DiscountValue = (DocTotalBeforeDiscount * DiscountPercent) / 100;
        }

        /// <summary>
        /// O campo DocTotal é a soma dos totais das linhas desta classe.
        /// </summary>
        public void CalcTotal()
        {
            // Sums the LineTotal each line last computed, for example after
            // CalcFreightAndDiscountProratedLines has run CalcLineTotal on every line.
            DocTotal = Lines.Sum(c => c.LineTotal);
        }

        /// <summary>
        /// O valor DocTotalAfterDiscount é calculado em dois locais: aqui e no método AlterProrateValues() na classe QuotationSupplierLine.cs
        /// </summary>
        public void CalcTotalAfterDiscount()
        {
            // Reads the stored DiscountValue and DocTotalBeforeDiscount as they are, so both must
            // be current before this runs.
            DocTotalAfterDiscount = DocTotalBeforeDiscount - DiscountValue;
        }

        public void CalcTotalBeforeDiscount()
        {
            // Uses the discounted unit price when it is non-zero and the plain unit price
            // otherwise. For example, quantity 2 at price 100 gives 200, quantity 3 with a
            // discounted price of 45 gives 135, and the total is 335.
            DocTotalBeforeDiscount = Lines.Sum(c => c.Quantity * (c.PriceUnitAfterDisc != 0 ? c.PriceUnitAfterDisc : c.PriceUnit));
        }

        private void QuotationSupplier_OnAfterAdd(object Sender, TableAdapterEventArgs e)
        {
            // Lines receive the supplier code as QuotationSupplierId, which is the key that
            // FillLines and FillQuotationSupplierLines later query by; attachments receive this
            // record's Id and the supplier code.
            Lines.ToList().ForEach(
                c =>
                {
                    c.QuotationSupplierId = SupplierId;
                    c.QuotationSupplierName = SupplierName;
                    c.QuotationId = QuotationId;
                }
            );
            Attachments.ToList().ForEach(
                c =>
                {
                    c.QuotationSupplyId = Id;
                    c.CardCode = SupplierId;
                }
            );
            // Saves lines, then attachments, then QuotationContactPersonList;
            // LinesQuotationContactPerson is not saved here.
            SaveLines(Lines);
            SaveLines(Attachments);
            SaveLines(QuotationContactPersonList);
        }

        public QuotationSupplier(QuotationSupplier pQuotationSupplier) : this()
        {
            // Chains to the parameterless constructor so the events and collections are set up
            // before CopyBy copies the field values.
            CopyBy<QuotationSupplier>(pQuotationSupplier);
        }

        public void FillLines()
        {
            QuotationSupplierLine line = DBContractOne.CreateObject<QuotationSupplierLine>();
            TableQuery query = new TableQuery(line, false);
            // Matches lines by QuotationId and the supplier code, not by this record's Id.
            query.Where.Add(new QueryParam(line.Collumns[QuotationSupplierLine.FieldsName.QuotationId], QuotationId));
            query.Where.Add(new QueryParam(line.Collumns[QuotationSupplierLine.FieldsName.QuotationSupplierId], SupplierId));

            List<QuotationSupplierLine> lines = FillCollection<QuotationSupplierLine>(query, null);
            // Each line inherits this supplier's DisableCollectionChanged before the lines are
            // added.
            lines.ForEach(c => c.DisableCollectionChanged = DisableCollectionChanged);

            // Goes through the setter, which clears and refills the existing collection. Unless
            // disabled, this raises CollectionChanged for each line, recomputing the totals and
            // running one last-purchase lookup per line.
            Lines = new ObservableCollection<QuotationSupplierLine>(lines);
            // Each line then loads its own children.
            Lines.ToList().ForEach(c => c.FillLines());
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(QuotationSupplier));
        }

        /// <summary>
        /// Column names equal the property names through nameof; TableAdapterField and the query
        /// code use them as column keys.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string QuotationId = nameof(QuotationId);

            public static readonly string SupplierId = nameof(SupplierId);
            public static readonly string SupplierName = nameof(SupplierName);

            public static readonly string DueDate = nameof(DueDate);
            public static readonly string DaysForDelivery = nameof(DaysForDelivery);

            public static readonly string ConditionPayment = nameof(ConditionPayment);

            public static readonly string PaymentMethod = nameof(PaymentMethod);

            public static readonly string DiscountValue = nameof(DiscountValue);
            public static readonly string DiscountPercent = nameof(DiscountPercent);

            public static readonly string Incoterms = nameof(Incoterms);
            public static readonly string FreightValue = nameof(FreightValue);

            public static readonly string Carrier = nameof(Carrier);
            public static readonly string CarrierName = nameof(CarrierName);

            public static readonly string DocTotal = nameof(DocTotal);
            public static readonly string DocTotalAfterDiscount = nameof(DocTotalAfterDiscount);
            public static readonly string DocTotalBeforeDiscount = nameof(DocTotalBeforeDiscount);

            public static readonly string BestOfferByTotal = nameof(BestOfferByTotal);

            public static readonly string ExpirationDate = nameof(ExpirationDate);

            public static readonly string StatusId = nameof(StatusId);
        }

        /// <summary>
        /// Captions shown for each column; all except Id pass through i18n.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string QuotationId = "Cód. Cotação".i18n();

            public static readonly string SupplierId = "Cód. Forn.".i18n();
            public static readonly string SupplierName = "Nome Forn.".i18n();

            public static readonly string DueDate = "Vencimento".i18n();
            public static readonly string DaysForDelivery = "Dias entrega".i18n();

            public static readonly string ConditionPayment = "Cond. Pgto.".i18n();

            public static readonly string PaymentMethod = "Forma de Pgto.".i18n();

            public static readonly string DiscountValue = "Vl. Desconto".i18n();
            public static readonly string DiscountPercent = "Desconto %".i18n();

            public static readonly string Incoterms = "Tipo frete".i18n();
            public static readonly string FreightValue = "Valor do Frete".i18n();

            public static readonly string Carrier = "Cod. Transp.".i18n();
            public static readonly string CarrierName = "Nome Transp.".i18n();

            public static readonly string DocTotal = "Total Doc.".i18n();
            public static readonly string DocTotalAfterDiscount = "Total após desconto".i18n();
            public static readonly string DocTotalBeforeDiscount = "Total Antes Desconto".i18n();

            public static readonly string BestOfferByTotal = "Melhor Of. por Total".i18n();

            public static readonly string ExpirationDate = "Data Exp. Cotação".i18n();

            public static readonly string StatusId = "Status".i18n();
        }

        public List<QuotationSupplyAttach> Attachments { get; set; }

        public List<QuotationContactPerson> QuotationContactPersonList { get; set; }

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

        public string SupplierId
        {
            get { return m_SupplierId.GetString(); }
            set { m_SupplierId.Value = value; }
        }

        public string SupplierName
        {
            get { return m_SupplierName.GetString(); }
            set { m_SupplierName.Value = value; }
        }

        public int DaysForDelivery
        {
            get { return m_DaysForDelivery.GetInt32(); }
            set { m_DaysForDelivery.Value = value; }
        }

        public DateTime DueDate
        {
            get { return m_DueDate.GetDateTime(); }
            set { m_DueDate.Value = value; }
        }

        public short ConditionPayment
        {
            get { return m_ConditionPayment.GetInt16(); }
            set { m_ConditionPayment.Value = value; }
        }

        public string PaymentMethod
        {
            get { return m_PaymentMethod.GetString(); }
            set { m_PaymentMethod.Value = value; }
        }

        public decimal DiscountValue
        {
            get { return m_DiscountValue.GetDecimal(); }
            set { m_DiscountValue.Value = value; }
        }

        public decimal FreightValue
        {
            get { return m_FreightValue.GetDecimal(); }
            set { m_FreightValue.Value = value; }
        }

        public decimal DiscountPercent
        {
            get { return m_DiscountPercent.GetDecimal(); }
            set { m_DiscountPercent.Value = value; }
        }

        public int Incoterms
        {
            get { return m_Incoterms.GetInt32(); }
            set { m_Incoterms.Value = value; }
        }

        /// <summary>
        /// Reads and writes the same Incoterms column as an enum; ValidateFields uses it for the
        /// FOB and CIV check.
        /// </summary>
        public TypeFreightEnum IncotermsEnum 
        { 
            get { return (TypeFreightEnum)m_Incoterms.GetInt32(); }
            set { m_Incoterms.Value = (int)value; }
        }

        public string Carrier
        {
            get { return m_Carrier.GetString(); }
            set { m_Carrier.Value = value; }
        }

        public string CarrierName
        {
            get { return m_CarrierName.GetString(); }
            set { m_CarrierName.Value = value; }
        }

        public decimal DocTotal
        {
            get { return m_DocTotal.GetDecimal(); }
            set { m_DocTotal.Value = value; }
        }

        public decimal DocTotalAfterDiscount
        {
            get { return m_DocTotalAfterDiscount.GetDecimal(); }
            set { m_DocTotalAfterDiscount.Value = value; }
        }

        /// <summary>
        /// Melhor oferta por total
        /// </summary>
        public bool BestOfferByTotal
        {
            get { return m_BestOfferByTotal.GetBoolean(); }
            set { m_BestOfferByTotal.Value = value; }
        }

        /// <summary>
        /// Kept in a plain field rather than a TableAdapterField, so it is not a stored column; its
        /// setter recomputes DocTotal.
        /// </summary>
        private bool _economicalSupplier;
        /// <summary>
        /// Quotation supplier of lesser value.
        /// </summary>
        public bool EconomicalSupplier
        {
            get { return _economicalSupplier; }
            set
            {
                _economicalSupplier = value;
                CalcTotal();
            }
        }

        public decimal DocTotalBeforeDiscount
        {
            get { return m_DocTotalBeforeDiscount.GetDecimal(); }
            set { m_DocTotalBeforeDiscount.Value = value; }
        }

        public DateTime ExpirationDate
        {
            get { return m_ExpirationDate.GetDateTime(); }
            set { m_ExpirationDate.Value = value; }
        }

        public int StatusId
        {
            get { return m_StatusId.GetInt32(); }
            set { m_StatusId.Value = value; }
        }

        public QuotationSupplierStatusEnum StatusEnum
        {
            get { return (QuotationSupplierStatusEnum)m_StatusId.GetInt32(); }
            set { m_StatusId.Value = (int)value; }
        }

        /// <summary>
        /// Only FillQuotationSupplierLines replaces this instance; every other assignment goes
        /// through the setter, which copies the items into it.
        /// </summary>
        private ObservableCollection<QuotationSupplierLine> _Lines = new ObservableCollection<QuotationSupplierLine>();
        public ObservableCollection<QuotationSupplierLine> Lines
        {
            get { return _Lines; }
            set
            {
                // Clear raises Reset and each Add raises Add on the same instance, so the handler
                // attached in the constructor stays in place.
                _Lines.Clear();
                value.ToList().ForEach(c => _Lines.Add(c));
            }
        }

        /// <summary>
        /// A separate list from QuotationContactPersonList; only QuotationContactPersonList is
        /// saved after add and update.
        /// </summary>
        private List<QuotationContactPerson> _LinesQuotationContactPerson = new List<QuotationContactPerson>();
        public List<QuotationContactPerson> LinesQuotationContactPerson
        {
            get { return _LinesQuotationContactPerson; }
            set
            {
                _LinesQuotationContactPerson.Clear();
                value.ToList().ForEach(c => _LinesQuotationContactPerson.Add(c));
            }
        }

        /// <summary>
        /// Chamar em dois lugares: QuotationForm.cs -> "UpdateComboConditionPayment()" e QuotationFormController "FillDataCardPaymentsServiceForm".
        /// </summary>
        /// <param name="companyDb">Nome do banco de dados.</param>
        /// <param name="SupplierId">Código do fornecedor.</param>
        public TableQuery GetByPayMethod(string companyDb, string SupplierId)
        {
            // Builds a query without running it: the payment methods (T0) joined to the business
            // partner's payment methods (T1), filtered to one supplier. The two captions are
            // relabelled for display.
            PaymentMethod pmh = new PaymentMethod(companyDb);
            pmh.Collumns[Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod].Description = "Código";
            pmh.Collumns[Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript].Description = "Descrição";
            TableQuery joinQueryPM = new TableQuery(pmh, true, "T0");

            BussinessPartnerPaymentMethod bpPm = new BussinessPartnerPaymentMethod(companyDb);
            TableQuery joinQueryBP = new TableQuery(bpPm, false, "T1");

            // The join condition pairs the payment method code in T0 with PymCode in T1.
            QueryParam joinParam = new QueryParam(pmh.Collumns[Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod]);
            joinParam.Value1Column = new QueryParam(bpPm.Collumns[BussinessPartnerPaymentMethod.FieldsName.PymCode]);
            joinQueryPM.Joins.Add(new Join(joinQueryBP, new WhereCollection(joinParam)));
            // Filters on the CardCode column of T1, so only the methods assigned to the given
            // supplier are returned.
            joinQueryPM.Where.Add(new QueryParam(bpPm.Collumns[BussinessPartnerPaymentMethod.FieldsName.CardCode], SupplierId));

            return joinQueryPM;
        }

        public void SetDiscountProrated(decimal discountValue)
        {
            // The base total counts only lines not in the Remove state, and the loop gives this
            // same total to every line in Lines.
            decimal totalLines = Lines.Where(c=> !c.StateRecord.Equals(eState.Remove)).Sum(c => c.ProductsTotalValue);
            foreach (QuotationSupplierLine line in Lines)
            {
                line.CalcDiscountProrated(totalLines, discountValue);
                line.CalcLineTotal();
            }
        }

        public void SetFreightProrated(decimal freightValue)
        {
            // The freight base also requires Accept, so only accepted lines that are not being
            // removed make up the total the freight is spread over.
            decimal totalLines = Lines.Where(c => !c.StateRecord.Equals(eState.Remove) && c.Accept).Sum(c => c.ProductsTotalValue);
            foreach (QuotationSupplierLine line in Lines)
            {
                line.CalcFreightProrated(totalLines, freightValue);
                line.CalcLineTotal();
            }
        }

        public void CalcFreightAndDiscountProratedLines()
        {
            // The discount is prorated before the freight; after both have updated each LineTotal,
            // DocTotal and DocTotalAfterDiscount are rebuilt. DocTotalBeforeDiscount and
            // DiscountValue are used as they stand.
            SetDiscountProrated(DiscountValue);
            SetFreightProrated(FreightValue);

            CalcTotal();
            CalcTotalAfterDiscount();
        }

        public void FillQuotationSupplierLines()
        {
            List<QuotationSupplierLine> lines = DBContractOne.GetAll<QuotationSupplierLine>(
                new KeyValuePair<string, object>(QuotationSupplierLine.FieldsName.QuotationId, QuotationId),
                new KeyValuePair<string, object>(QuotationSupplierLine.FieldsName.QuotationSupplierId, SupplierId));

            // Assigns the backing field directly, so no CollectionChanged events fire, no totals
            // or last-purchase data are computed, and the new instance has no CollectionChanged
            // handler, so later changes to Lines do not recompute the totals.
            _Lines = new ObservableCollection<QuotationSupplierLine>(lines);
        }
    }
}
