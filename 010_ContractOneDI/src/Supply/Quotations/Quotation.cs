/*
 * Keeps a purchase quotation header as a table record, along with its item lines and its supplier
 * offers, and keeps the two in step. The constructor wires collection handlers: adding a line
 * creates a matching line under each supplier, and adding a supplier creates one line per item.
 * After any add or update of the header, lines and suppliers are stamped with its Id and saved.
 * FillLines or FillAllLinesAndSuppliers load the children; the calculation methods then pick the
 * lowest analysed price per item, mirror it into an unsaved economical supplier and set which
 * supplier lines are accepted. Status checks gate the release for approval, and quotation requests
 * go out by email.
 */
using ContractOne.Common;
using Obberel.Framework;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.PurchaserOrders;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Security;
using ContractOne.DI.Settings.Emails;
using ContractOne.DI.Settings.SettingEmail;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using SAPbobsCOM;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System;

namespace ContractOne.DI.Supply.Quotations
{
    public class Quotation : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// Built once through Prefix.DefaultTableName; the constructor hands it to the base
            /// adapter.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("Quotation");
        }

        /// <summary>
        /// Column names in the table; queries look columns up by these keys in Collumns.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string StatusId = "StatusId";
            public static readonly string DateCreate = "DateCreate";
            public static readonly string UserName = "UserName";
            public static readonly string DateLimit = "DateLimit";
            public static readonly string Comments = "Comments";
            public static readonly string TypeDocumentId = "TypeDocumentId";
            public static readonly string RequestLinesClosed = "RequestLinesClosed";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string NotGroupItem = "NotGroupItem";
        }

        /// <summary>
        /// Display labels, translated once when the type is first used. Only Id is left
        /// untranslated.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string StatusId = "Status".i18n();
            public static readonly string DateCreate = "Data Cotação".i18n();
            public static readonly string UserName = "Usuário".i18n();
            public static readonly string DateLimit = "Data limite".i18n();
            public static readonly string Comments = "Obs.".i18n();
            public static readonly string TypeDocumentId = "Tipo de Documento".i18n();
            public static readonly string RequestLinesClosed = "Solicitação fechada".i18n();
            public static readonly string CompanyId = "Empresa".i18n();
            public static readonly string NotGroupItem = "Não utilizar o agrupamento por item".i18n();
        }

        /// <summary>
        /// Backing field for Id; the extra arguments are passed through to TableAdapterField as
        /// they stand.
        /// </summary>
        private Obberel.DI.TableAdapterField m_Id = new Obberel.DI.TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private Obberel.DI.TableAdapterField m_StatusId = new Obberel.DI.TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
        private Obberel.DI.TableAdapterField m_DateCreate = new Obberel.DI.TableAdapterField(FieldsName.DateCreate, FieldsDescription.DateCreate, DbType.DateTime);
        private Obberel.DI.TableAdapterField m_UserName = new Obberel.DI.TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 200);
        private Obberel.DI.TableAdapterField m_DateLimit = new Obberel.DI.TableAdapterField(FieldsName.DateLimit, FieldsDescription.DateLimit, DbType.DateTime);
        private Obberel.DI.TableAdapterField m_Comments = new Obberel.DI.TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 4000);
        private Obberel.DI.TableAdapterField m_TypeDocumentId = new Obberel.DI.TableAdapterField(FieldsName.TypeDocumentId, FieldsDescription.TypeDocumentId, DbType.Int32);
        private Obberel.DI.TableAdapterField m_RequestLinesClosed = new Obberel.DI.TableAdapterField(FieldsName.RequestLinesClosed, FieldsDescription.RequestLinesClosed, DbType.Boolean);
        private Obberel.DI.TableAdapterField m_CompanyId = new Obberel.DI.TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        private Obberel.DI.TableAdapterField m_NotGroupItem = new Obberel.DI.TableAdapterField(FieldsName.NotGroupItem, FieldsDescription.NotGroupItem, DbType.Boolean);

        /// <summary>
        /// The backing collections are created once and then refilled in place by the Lines and
        /// Suppliers setters. This keeps the handlers attached in the constructor.
        /// </summary>
        private ObservableCollection<QuotationLine> _Lines = new ObservableCollection<QuotationLine>();
        private ObservableCollection<QuotationSupplier> _Suppliers = new ObservableCollection<QuotationSupplier>();

        /// <summary>
        /// Subscribes to the record events and to both collections. OnAfterAdd and OnAfterUpdate
        /// share one handler, so children are saved after an insert as well as after an update.
        /// </summary>
        public Quotation()
            : base(Definition.TableName, true)
        {
            // Fixes the document type to Quotation; TypeDocumentId has only a private setter, so
            // callers cannot change it.
            this.ObjetcTypeDocumentEnum = ContractOne.DI.Contracts.ObjectTypeDocumentEnum.Quotation;
            // These setters refill the existing collections. They do not swap them, so the
            // CollectionChanged subscriptions below stay with the collections that Lines and
            // Suppliers return.
            this.Lines = new ObservableCollection<QuotationLine>();
            this.Suppliers = new ObservableCollection<QuotationSupplier>();

            this.OnBeforeAdd += new Obberel.DI.TableAdapterEventHandler(Quotation_OnBeforeAdd);
            this.OnAfterAdd += new Obberel.DI.TableAdapterEventHandler(Quotation_OnAfterUpdate);
            this.OnAfterUpdate += new Obberel.DI.TableAdapterEventHandler(Quotation_OnAfterUpdate);
            this.OnAfterRemove += Quotation_OnAfterRemove;
            this.Suppliers.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Suppliers_CollectionChanged);
            this.Lines.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Lines_CollectionChanged);
        }

        /// <summary>
        /// Reloads lines and suppliers from the database by Id, then removes each record. The
        /// in-memory children are replaced by the stored ones first.
        /// </summary>
        private void Quotation_OnAfterRemove(object Sender, Obberel.DI.TableAdapterEventArgs e)
        {
            FillLines();
            // ToList takes a snapshot, so the loop walks a fixed copy while each record is
            // removed.
            Lines.ToList().ForEach(c => c.Remove());
            Suppliers.ToList().ForEach(c => c.Remove());
        }

        /// <summary>
        /// Only the first item of NewItems or OldItems is handled, so items must be added or
        /// removed one at a time. Reset events from Clear fall through both branches and do
        /// nothing.
        /// </summary>
        private void Lines_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (DisableCollectionChanged)
                return;

            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                // A line can only be added once the header has an Id. Otherwise the line could not
                // be linked to a quotation.
                var line = e.NewItems[0] as QuotationLine;

                if (Id == 0)
                    throw new Exception("Impossível adicionar item. Cotação não salva".i18n());

                // A new line is inserted right away and then marked Modify, so a later SaveLines
                // updates it instead of inserting it again.
                if (line.StateRecord == Obberel.DI.eState.New)
                {
                    line.Add();
                    line.StateRecord = Obberel.DI.eState.Modify;
                }

                foreach (var supplier in Suppliers)
                {
                    // With NotGroupItem, each quotation line gets its own supplier line. With
                    // grouping, one supplier line covers all lines with the same ItemCode: adding
                    // a second line for item A leaves every supplier's existing A line as it is.
                    if (NotGroupItem)
                    {
                        if (supplier.Lines.Any(c => c.IsTheSameLine(line))) continue;
                    }
                    else
                    {
                        if (supplier.Lines.ToList().Exists(c => c.ItemCode == line.ItemCode))
                            continue;
                    }

                    var supplierLine = GetSupplierLine(line, supplier);

                    // The economical supplier's lines are kept only in memory, but they are still
                    // attached below so it mirrors every item.
                    if (!supplier.EconomicalSupplier)
                        supplierLine.Add();

                    supplierLine.StateRecord = Obberel.DI.eState.Modify;
                    supplier.Lines.Add(supplierLine);
                }

                // Fills the last purchase data for the item, passing 0 and the connected company
                // database. A DocDate of null or DateTime.MinValue is treated as no last price and
                // stored as null.
                var purchaseData = PurchaseHelper.GetPurchaseData(line.ItemCode, 0, Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb);

                line.LastPrice = purchaseData.LastPrice;
                line.DateLastPrice = (purchaseData.DocDate == null || purchaseData.DocDate == DateTime.MinValue) ? null : purchaseData.DocDate;
                line.GroupNumLastPrice = purchaseData.GroupNum;
                line.MeasureUnitIdLastPrice = purchaseData.MeasureUnit;
                line.DocEntryLastPrice = purchaseData.DocEntry;
                return;
            }

            // Deletes the line, then for each supplier the matching supplier line. With grouping,
            // the shared supplier line is kept while another line has the same ItemCode.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                // ObservableCollection raises Remove after the item has left the list, so the
                // Lines.Any check below sees only the remaining lines.
                var line = e.OldItems[0] as QuotationLine;

                line.Remove();

                foreach (var supplier in Suppliers)
                {
                    if (!NotGroupItem && Lines.Any(c => c.ItemCode == line.ItemCode))
                        continue;

                    // The supplier line is matched the same way it was created in the Add branch:
                    // by IsTheSameLine without grouping, by ItemCode with it.
                    var supplierLine = NotGroupItem
                        ? supplier.Lines.FirstOrDefault(c => c.IsTheSameLine(line))
                        : supplier.Lines.FirstOrDefault(c => c.ItemCode == line.ItemCode);

                    if (supplierLine == null)
                        continue;

                    supplierLine.Remove();
                    supplier.Lines.Remove(supplierLine);
                }

                return;
            }
        }

        /// <summary>
        /// Builds an unsaved supplier line that copies the item, quantity and source document
        /// reference (DocEntry, LineNum, ObjType) from the quotation line. The caller decides
        /// whether to insert it.
        /// </summary>
        private QuotationSupplierLine GetSupplierLine(QuotationLine line, QuotationSupplier supplier)
        {
            var result = DBContractOne.CreateObject<QuotationSupplierLine>();

            // QuotationSupplierId holds the supplier's SupplierId, which RefreshSupplierTotal
            // later compares with a CardCode.
            result.QuotationSupplierId = supplier.SupplierId;
            result.QuotationId = Id;
            result.QuotationLineId = line.Id;
            result.ItemCode = line.ItemCode;
            result.ItemName = line.ItemName;
            result.Quantity = line.Quantity;
            result.DocEntry = line.DocEntry;
            result.LineNum = line.LineNum;
            result.ObjType = line.ObjType;

            return result;
        }

        /// <summary>
        /// When a supplier is added, it gets one supplier line per current quotation line, without
        /// grouping by ItemCode, and with the supplier name set as well. The lines are only
        /// attached here, not inserted. Remove events are ignored.
        /// </summary>
        private void Suppliers_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (DisableCollectionChanged)
                return;

            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                var supplier = e.NewItems[0] as QuotationSupplier;

                foreach (var line in Lines)
                {
                    var supplierLine = DBContractOne.CreateObject<QuotationSupplierLine>();

                    supplierLine.QuotationLineId = line.Id;
                    supplierLine.QuotationSupplierId = supplier.SupplierId;
                    supplierLine.QuotationSupplierName = supplier.SupplierName;
                    supplierLine.ItemCode = line.ItemCode;
                    supplierLine.ItemName = line.ItemName;
                    supplierLine.Quantity = line.Quantity;
                    supplierLine.QuotationId = Id;
                    supplierLine.DocEntry = line.DocEntry;
                    supplierLine.LineNum = line.LineNum;
                    supplierLine.ObjType = line.ObjType;

                    supplier.Lines.Add(supplierLine);
                }
            }
        }

        /// <summary>
        /// Stamps the creation date from the database server's clock just before the insert.
        /// </summary>
        private void Quotation_OnBeforeAdd(object Sender, Obberel.DI.TableAdapterEventArgs e)
        {
            DateCreate = DataBaseAdapter.GetServerDate();
        }

        /// <summary>
        /// Runs after both insert and update. After an insert, Id is the newly stored key, so
        /// children added earlier are linked to the header before they are saved.
        /// </summary>
        private void Quotation_OnAfterUpdate(object Sender, Obberel.DI.TableAdapterEventArgs e)
        {
            Lines.ToList().ForEach(c => c.QuotationId = Id);
            Suppliers.ToList().ForEach(c => c.QuotationId = Id);

            this.SaveLines<QuotationLine>(Lines);
            // The economical supplier is the screen's in-memory mirror of the best offers: it is never stored.
            this.SaveLines<QuotationSupplier>(Suppliers.Where(c => !c.EconomicalSupplier).ToList());
        }

        /// <summary>
        /// Requires a saved, unchanged header in OnQuotation status with at least one line and one
        /// supplier. It then moves every line and the header to PendingApproval. base.Update fires
        /// OnAfterUpdate, which saves the lines marked Modify here.
        /// </summary>
        public void ReleaseForApprovation()
        {
            if (StateRecord != Obberel.DI.eState.None) throw new Exception("Quotação não salva".i18n());

            if (StatusEnum != QuotationStatusEnum.OnQuotation) throw new Exception("Documento não está em cotação".i18n());

            // Reloads from the database, so any unsaved in-memory lines or suppliers are replaced
            // before the checks.
            FillLines();

            if (Lines.Count == 0) throw new Exception("Não há itens na cotação".i18n());

            if (Suppliers.Count == 0) throw new Exception("Não há fornecedores na cotação".i18n());

            Lines.ToList().ForEach(c => c.StateRecord = Obberel.DI.eState.Modify);
            Lines.ToList().ForEach(c => c.StatusEnum = QuotationStatusEnum.PendingApproval);

            this.StatusEnum = QuotationStatusEnum.PendingApproval;
            base.Update();
        }

        #region " Properties "

        /// <summary>
        /// Calls this() first so the events and collection handlers are wired, then copies the
        /// field values from the source.
        /// </summary>
        public Quotation(Quotation pQuotation) : this() => base.CopyBy<Quotation>(pQuotation);

        /// <summary>
        /// When true, the Lines and Suppliers handlers return at once. FillLines passes the value
        /// down to loaded children before assigning them.
        /// </summary>
        public bool DisableCollectionChanged { get; set; }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int StatusId
        {
            get { return this.m_StatusId.GetInt32(); }
            set { this.m_StatusId.Value = value; }
        }

        /// <summary>
        /// Shares m_StatusId with StatusId; setting either changes both.
        /// </summary>
        public QuotationStatusEnum StatusEnum
        {
            get { return (QuotationStatusEnum)m_StatusId.GetInt32(); }
            set { m_StatusId.Value = (int)value; }
        }

        public DateTime DateCreate
        {
            get { return this.m_DateCreate.GetDateTime(); }
            set { this.m_DateCreate.Value = value; }
        }

        public string UserName
        {
            get { return this.m_UserName.GetString(); }
            set { this.m_UserName.Value = value; }
        }

        public DateTime DateLimit
        {
            get { return this.m_DateLimit.GetDateTime(); }
            set { this.m_DateLimit.Value = value; }
        }

        public string Comments
        {
            get { return this.m_Comments.GetString(); }
            set { this.m_Comments.Value = value; }
        }

        public int TypeDocumentId
        {
            get { return m_TypeDocumentId.GetInt32(); }
            private set { m_TypeDocumentId.Value = value; }
        }

        /// <summary>
        /// Shares m_TypeDocumentId with TypeDocumentId.
        /// </summary>
        public ObjectTypeDocumentEnum ObjetcTypeDocumentEnum
        {
            get { return (ObjectTypeDocumentEnum)m_TypeDocumentId.GetInt32(); }
            private set { m_TypeDocumentId.Value = value.To<int>(); }
        }

        public bool RequestLinesClosed
        {
            get { return m_RequestLinesClosed.GetBoolean(); }
            set { m_RequestLinesClosed.Value = value; }
        }

        public int CompanyId
        {
            get { return m_CompanyId.GetInt32(); }
            set { m_CompanyId.Value = value; }
        }

        public bool NotGroupItem
        {
            get { return m_NotGroupItem.GetBoolean(); }
            set { m_NotGroupItem.Value = value; }
        }

        public ObservableCollection<QuotationLine> Lines
        {
            get { return _Lines; }
            // Clears and then adds each item. Clear raises Reset, which the handler ignores, and
            // each add raises Add. Unless DisableCollectionChanged is set, each add runs the
            // insert-and-link logic in Lines_CollectionChanged.
            set
            {
                _Lines.Clear();
                value.ToList().ForEach(c => _Lines.Add(c));
            }
        }

        public ObservableCollection<QuotationSupplier> Suppliers
        {
            get { return _Suppliers; }
            // Works like the Lines setter: each item raises Add, which builds supplier lines from
            // the current Lines.
            set
            {
                _Suppliers.Clear();
                value.ToList().ForEach(c => _Suppliers.Add(c));
            }
        }

        #endregion

        #region " DML "

        /// <summary>
        /// Loads lines, then suppliers, by QuotationId, and has each child load its own lines. The
        /// order matters: the Lines assignment raises Add events against the suppliers still in
        /// memory, and suppliers are loaded only after that. Set DisableCollectionChanged first to
        /// load without those side effects.
        /// </summary>
        public void FillLines()
        {
            var line = DBContractOne.CreateObject<QuotationLine>();

            var qryLine = new Obberel.DI.TableQuery(line, false);

            qryLine.Where.Add(new Obberel.DI.QueryParam(line.Collumns[QuotationLine.FieldsName.QuotationId], Id));

            var lines = base.FillCollection<QuotationLine>(qryLine);

            // Copies the flag onto each child before the assignment, so the child handlers behave
            // like this one's during the load.
            lines.ForEach(c => c.DisableCollectionChanged = DisableCollectionChanged);
            this.Lines = new ObservableCollection<QuotationLine>(lines);
            this.Lines.ToList().ForEach(c => c.FillLines());

            var quotationSupplier = DBContractOne.CreateObject<QuotationSupplier>();

            var qrySupplier = new Obberel.DI.TableQuery(quotationSupplier, false);

            qrySupplier.Where.Add(new Obberel.DI.QueryParam(quotationSupplier.Collumns[QuotationSupplier.FieldsName.QuotationId], Id));

            var suppliers = base.FillCollection<QuotationSupplier>(qrySupplier);

            suppliers.ForEach(c => c.DisableCollectionChanged = DisableCollectionChanged);
            this.Suppliers = new ObservableCollection<QuotationSupplier>(suppliers);
            this.Suppliers.ToList().ForEach(c => c.FillLines());
        }

        /// <summary>
        /// A status of 0 means no filter and returns every quotation. Results are ordered by Id
        /// descending, so higher Ids come first.
        /// </summary>
        public List<Quotation> GetBy(QuotationStatusEnum status)
        {
            var qrySup = DBContractOne.CreateObject<Quotation>();

            var query = new Obberel.DI.TableQuery(qrySup, false);

            if (status != 0)
                query.Where.Add(new Obberel.DI.QueryParam(qrySup.Collumns[FieldsName.StatusId], (int)status));

            query.OrderBy.Add(new Obberel.DI.OrderBy(new Obberel.DI.QueryParam(qrySup.Collumns[FieldsName.Id]), Obberel.DI.eOrder.Descending));

            return base.FillCollection<Quotation>(query);
        }

        /// <summary>
        /// Uses this instance as the query's table. With a null or empty searchValue, every
        /// quotation is returned, highest Id first.
        /// </summary>
        public List<Quotation> GetBySearchValue(string searchValue = null)
        {
            var qryQoutation = this;

            var q = new Obberel.DI.TableQuery(qryQoutation, true, "T0");
            // Distinct is needed because the join with lines gives one row per matching line. A
            // quotation with three lines for the same item would otherwise appear three times.
            q.Distinct = true;

            if (!string.IsNullOrEmpty(searchValue))
            {
                var Wheres = new Obberel.DI.WhereCollection();
                var Quotationline = DBContractOne.CreateObject<QuotationLine>();

                var qryOrderLine = new Obberel.DI.TableQuery(Quotationline, false, "T1");

                var param = new Obberel.DI.QueryParam(qryQoutation.Collumns[FieldsName.Id]);
                param.Value1Column = new Obberel.DI.QueryParam(Quotationline.Collumns[QuotationLine.FieldsName.QuotationId]);

                // Joins quotation lines (T1) on T1.QuotationId = T0.Id, so item code and name can
                // be searched.
                q.Joins.Add(new Obberel.DI.Join(qryOrderLine, new Obberel.DI.WhereCollection(param)));

                Wheres.Add(new Obberel.DI.QueryParam(Quotationline.Collumns[QuotationLine.FieldsName.ItemCode], Obberel.DI.eCondition.Contains, searchValue));
                Wheres.Add(new Obberel.DI.QueryParam(Quotationline.Collumns[QuotationLine.FieldsName.ItemName], Obberel.DI.eCondition.Contains, searchValue));

                Wheres.Add(new Obberel.DI.QueryParam(qryQoutation.Collumns[FieldsName.Comments], Obberel.DI.eCondition.Contains, searchValue));

                TryAddQueryForId(qryQoutation, Wheres, searchValue);

                // All conditions are set to Or, so a match on any of them is enough. For "123", a
                // quotation matches if its Id is 123, or if an item code, item name or the
                // comments contain "123".
                Wheres.ForEach(c => c.Relationship = Obberel.DI.eRelationship.Or);

                q.Wheres.Add(Wheres);
            }

            q.OrderBy.Add(new Obberel.DI.OrderBy(new Obberel.DI.QueryParam(qryQoutation.Collumns[FieldsName.Id]), Obberel.DI.eOrder.Descending));

            return qryQoutation.FillCollection<Quotation>(q);
        }

        /// <summary>
        /// Adds an exact Id condition only when the search text parses as an int. For "AB12",
        /// nothing is added.
        /// </summary>
        private void TryAddQueryForId(Quotation quotation, Obberel.DI.WhereCollection wheres, string searchValue)
        {
            if (int.TryParse(searchValue, out int id))
                wheres.Add(new Obberel.DI.QueryParam(quotation.Collumns[FieldsName.Id], Obberel.DI.eCondition.Equal, id));
        }

        #endregion " DML "

        #region " Calculations "

        /// <summary>
        /// Runs SetBestOffer, then accepts exactly the supplier lines flagged BestOffer and rejects
        /// the others. The economical supplier's lines are updated too, but its header is not
        /// marked Modify.
        /// </summary>
        public void SetAccepetByBestOffer()
        {
            SetBestOffer();

            foreach (var supplier in Suppliers)
            {
                if (!supplier.EconomicalSupplier)
                    supplier.SetModifyState();

                foreach (var supplierLine in supplier.Lines)
                {
                    supplierLine.SetModifyState();
                    supplierLine.Accept = supplierLine.BestOffer;
                    // Freight and discount are reapportioned after each line, so the supplier's
                    // prorated values reflect every Accept set so far.
                    supplier.CalcFreightAndDiscountProratedLines();
                }
            }
        }

        /// <summary>
        /// Copies the quantity, prices and totals of the chosen line into the economical supplier's
        /// line for the same QuotationId and QuotationLineId, then recomputes that supplier's
        /// total. It does nothing when there is no economical supplier or no matching line.
        /// </summary>
        public void SetEconomicalPurchase(QuotationSupplierLine line)
        {
            var economic = Suppliers.Where(c => c.EconomicalSupplier).FirstOrDefault();

            if (economic == null)
                return;

            var economicLine = economic.Lines.Where(c => c.QuotationId == line.QuotationId && c.QuotationLineId == line.QuotationLineId).FirstOrDefault();

            if (economicLine == null)
                return;

            economicLine.Quantity = line.Quantity;
            economicLine.PriceUnit = line.PriceUnit;
            economicLine.PriceUnitAfterDisc = line.PriceUnitAfterDisc;
            economicLine.ProductsTotalValue = line.ProductsTotalValue;
            economicLine.LineTotal = line.LineTotal;
            economicLine.PriceAnalysis = line.PriceAnalysis;
            economicLine.LineTotalOfAnalysis = line.LineTotalOfAnalysis;

            economic.RefreshTotal();
        }

        /// <summary>
        /// Returns the first supplier flagged EconomicalSupplier, or null if there is none.
        /// </summary>
        public QuotationSupplier GetEconomicalSupplier()
        {
            var economic = Suppliers.Where(c => c.EconomicalSupplier).FirstOrDefault();

            return economic;
        }

        /// <summary>
        /// Every supplier whose DocTotalAfterDiscount equals the minimum is flagged, so ties give
        /// several winners. The minimum is taken over the real suppliers only, and the economical
        /// supplier is never flagged.
        /// </summary>
        public void SetBestOfferByTotal()
        {
            // Returns early when there are only economical suppliers or none at all, since Min
            // throws on an empty sequence.
            if (!Suppliers.Any(c => !c.EconomicalSupplier)) return;

            var minTotal = Suppliers.Where(c => !c.EconomicalSupplier).Min(c => c.DocTotalAfterDiscount);

            foreach (var supplier in Suppliers)
            {
                if (!supplier.EconomicalSupplier)
                {
                    supplier.SetModifyState();
                    supplier.BestOfferByTotal = supplier.DocTotalAfterDiscount == minTotal;
                }
            }
        }

        /// <summary>
        /// For each quotation line, clears BestOffer on every real supplier's line, keeps the
        /// lowest non-zero PriceAnalysis and flags it. It throws if any real supplier has no line
        /// for that quotation line. If every price is zero, nothing is flagged, and the economical
        /// supplier keeps its previous values for that line.
        /// </summary>
        public void SetBestOffer()
        {
            Dictionary<int, QuotationSupplierLine> currentBest = new Dictionary<int, QuotationSupplierLine>();

            foreach (var line in Lines)
            {
                // Keyed by line Id; lines sharing an Id share one entry, so a later line starts
                // from the earlier line's best.
                if (!currentBest.ContainsKey(line.Id))
                    currentBest.Add(line.Id, null);

                foreach (var supplier in Suppliers.Where(c => !c.EconomicalSupplier))
                {
                    supplier.SetModifyState();

                    var supplierLine = supplier.Lines.FirstOrDefault(c => c.QuotationLineId == line.Id);

                    if (supplierLine == null)
                        throw new Exception("Não encontrado linhas para o fornecedor [{0}]-[{1}] referente ao item [{2}]-[{3}]".i18n(supplier.SupplierId, supplier.SupplierName, line.ItemCode, line.ItemName));

                    supplierLine.BestOffer = false;
                    supplierLine.SetModifyState();

                    // On a tie, the offer seen first wins, because only a strictly lower price
                    // replaces the current best.
                    if (IsBetterThan(currentBest[line.Id], supplierLine))
                    {
                        currentBest[line.Id] = supplierLine;
                    }
                }

                if (currentBest[line.Id] == null)
                    continue;

                currentBest[line.Id].BestOffer = true;
                currentBest[line.Id].SetModifyState();

                SetEconomicalPurchase(currentBest[line.Id]);
            }
        }

        /// <summary>
        /// Sums LineTotalOfAnalysis over accepted lines of real suppliers only. For accepted lines
        /// of 100 and 50 plus a rejected line of 80, the result is 150.
        /// </summary>
        public decimal GetBestOfferTotal()
        {
            decimal result = 0;

            foreach (var supplier in Suppliers.Where(c => !c.EconomicalSupplier))
            {
                foreach (var line in supplier.Lines)
                {
                    if (line.Accept)
                        result += line.LineTotalOfAnalysis;
                }
            }

            return result;
        }

        /// <summary>
        /// A zero PriceAnalysis never wins, since zero means no price. With no current best, the
        /// first non-zero price wins. With a current best of 10, a price of 8 wins and a price of
        /// 10 or 0 does not.
        /// </summary>
        private bool IsBetterThan(QuotationSupplierLine currentBest, QuotationSupplierLine compareTo)
        {
            if (currentBest == null)
                return compareTo.PriceAnalysis != decimal.Zero;

            if (compareTo.PriceAnalysis == decimal.Zero)
                return false;

            return compareTo.PriceAnalysis < currentBest.PriceAnalysis;
        }

        /// <summary>
        /// For each supplier, only the first line with this itemCode is set: it is accepted when
        /// the supplier's Id equals supplierId and rejected otherwise. First throws
        /// InvalidOperationException if any supplier, the economical one included, has no line for
        /// the item.
        /// </summary>
        public void SetAccept(string supplierId, string itemCode)
        {
            foreach (var supplier in Suppliers)
            {
                supplier.SetModifyState();

                var supplierLine = supplier.Lines.First(c => c.ItemCode == itemCode);

                SetAccept(supplierId, supplierLine, supplier);
            }
        }

        /// <summary>
        /// Accepts every line of the supplier whose SupplierId equals supplierId and rejects all
        /// lines of the other suppliers.
        /// </summary>
        public void SetAccept(string supplierId)
        {
            foreach (var supplier in Suppliers)
            {
                supplier.SetModifyState();

                foreach (var supplierLine in supplier.Lines)
                    SetAccept(supplierId, supplierLine, supplier);
            }
        }

        /// <summary>
        /// Goes through every supplier and sets each of its lines to not accepted.
        /// </summary>
        public void SetNotAccept(string supplierId)
        {
            foreach (var supplier in Suppliers)
            {
                supplier.SetModifyState();

                foreach (var supplierLine in supplier.Lines)
                    SetNotAccept(supplierId, supplierLine, supplier);
            }
        }

        private void SetNotAccept(string supplierId, QuotationSupplierLine supplierLine, QuotationSupplier supplier)
        {
            supplierLine.Accept = false;
            supplierLine.SetModifyState();
        }

        /// <summary>
        /// Comparison is an ordinal string equality, so IDs that differ in case count as different
        /// suppliers.
        /// </summary>
        private static void SetAccept(string supplierId, QuotationSupplierLine supplierLine, QuotationSupplier supplier)
        {
            supplierLine.Accept = (supplier.SupplierId == supplierId);
            supplierLine.SetModifyState();
        }

        #endregion " Calculations "

        #region " Max Price "

        /// <summary>
        /// Checks the quotation passed in, not this instance. It is true for any status outside
        /// Finished, Approved, PendingApproval, PartialApproved and Disapproved.
        /// </summary>
        public bool IsNotFinalized(Quotation quotation)
        {
            return quotation.StatusEnum != QuotationStatusEnum.Finished
                && quotation.StatusEnum != QuotationStatusEnum.Approved
                && quotation.StatusEnum != QuotationStatusEnum.PendingApproval
                && quotation.StatusEnum != QuotationStatusEnum.PartialApproved
                && quotation.StatusEnum != QuotationStatusEnum.Disapproved;
        }

        /// <summary>
        /// Applies the edited values to matching lines, then recomputes every supplier's total and
        /// prorated freight and discount, even where nothing matched. With grouping, a line matches
        /// by supplier (QuotationSupplierId against CardCode) and ItemCode. Without grouping, it
        /// matches by IsTheSameLine.
        /// </summary>
        public void RefreshSupplierTotal(QuotationSupplierLineParam lineParam)
        {
            foreach (var supplier in Suppliers)
            {
                if (!supplier.EconomicalSupplier)
                    supplier.SetModifyState();

                if (NotGroupItem)
                {
                    foreach (var line in supplier.Lines
                        .Where(c => c.IsTheSameLine(lineParam)))
                        line.SetFieldBy(lineParam);
                }
                else
                {
                    foreach (var line in supplier.Lines
                        .Where(c => c.QuotationSupplierId == lineParam.CardCode && c.ItemCode == lineParam.ItemCode))
                        line.SetFieldBy(lineParam);
                }

                supplier.RefreshTotal();
                supplier.CalcFreightAndDiscountProratedLines();
            }
        }

        #endregion " Max Price "

        #region " Other Methods "

        /// <summary>
        /// Emails each supplier a reply link. With a null or empty list, the addresses come from
        /// the business partners of the stored suppliers; otherwise they come from the given
        /// contact persons. Every address is checked before any mail goes out, so one missing
        /// address aborts the whole send.
        /// </summary>
        public void SendToSuppliers(List<QuotationContactPerson> list)
        {
            var company = ContractSboService.GetSboCompany();

            UserTableRepository userTableRepository = new UserTableRepository(company);
            IEmailService emailService = new EmailService();
            ISettingEmailService settingEmailService = new SettingEmailService(userTableRepository);

            var subject = "Solicitação de Cotação".i18n();

            var settingEmail = settingEmailService.GetSettingEmail();
            settingEmail.EmailPassword = CryptoHelper.DecryptString(settingEmail.EmailPassword);

            // Reads the stored suppliers, not the in-memory Suppliers, so unsaved suppliers get no
            // mail.
            var suppliers = DBContractOne.GetAll<QuotationSupplier>(new KeyValuePair<string, object>("QuotationId", Id));

            if (list == null || list.Count == 0)
            {
                suppliers.ForEach(quotationSupplier =>
                {
                    var supplier = DBContractOne.GetByKey<Obberel.DI.B1.BusinessPartners.BusinessPartner>(quotationSupplier.SupplierId);
                    var email = supplier.E_Mail;
                    if (string.IsNullOrEmpty(email))
                        throw new Exception("Fornecedor cadastrado, sem email".i18n());
                });

                suppliers.ForEach(quotationSupplier =>
                {
                    var supplier = DBContractOne.GetByKey<Obberel.DI.B1.BusinessPartners.BusinessPartner>(quotationSupplier.SupplierId);
                    var email = supplier.E_Mail;

                    // Mail is skipped silently when no Domain is configured, since the link is
                    // built from Domain, the quotation Id and the supplier's CardCode.
                    if (!string.IsNullOrEmpty(email) && !string.IsNullOrEmpty(settingEmail.Domain))
                    {
                        string cotation = $"{settingEmail.Domain}/#/quotation/{Id}/{supplier.CardCode}";
                        string message = "Solicitação de cotação aberta. Por favor, responda através do link: {0}.".i18n(cotation);

                        emailService.SendMail(email, subject, message, false, emailService.GetSettingEmail());
                    }
                });
            }
            else
            {
                list.ForEach(quotationSupplier =>
                {
                    var supplier = DBContractOne.GetByKey<Obberel.DI.B1.BusinessPartners.BusinessPartner>(quotationSupplier.SupplierId);
                    var email = quotationSupplier.E_MailL;
                    if (string.IsNullOrEmpty(email))
                        throw new Exception("Fornecedor cadastrado, sem email".i18n());
                });

                list.ForEach(quotationSupplier =>
                {
                    var supplier = DBContractOne.GetByKey<Obberel.DI.B1.BusinessPartners.BusinessPartner>(quotationSupplier.SupplierId);
                    // The address check above and the message both use the contact person's
                    // E_MailL.
                    var email = quotationSupplier.E_MailL;

                    if (!string.IsNullOrEmpty(email) && !string.IsNullOrEmpty(settingEmail.Domain))
                    {
                        string cotation = $"{settingEmail.Domain}/#/quotation/{Id}/{supplier.CardCode}";
                        string message = "Solicitação de cotação aberta. Por favor, responda através do link: {0}.".i18n(cotation);

                        emailService.SendMail(email, subject, message, false, emailService.GetSettingEmail());
                    }
                });
            }
        }

        public bool IsStatusOnQuotation() => QuotationStatusEnum.OnQuotation.Equals(StatusEnum);

        public bool IsStatusRequestCorrection() => QuotationStatusEnum.RequestCorrection.Equals(StatusEnum);

        public bool IsStatusFinalizedPricing() => QuotationStatusEnum.FinalizedPricing.Equals(StatusEnum);

        public bool IsStatusSendedToSupplier() => QuotationStatusEnum.SendedToSupplier.Equals(StatusEnum);

        /// <summary>
        /// True in OnQuotation, RequestCorrection or FinalizedPricing status.
        /// </summary>
        public bool CanSendToApprovation() => IsStatusOnQuotation() || IsStatusRequestCorrection() || IsStatusFinalizedPricing();

        /// <summary>
        /// Assigns the backing field directly, bypassing the setter, so no Add events fire during
        /// the load. The new collection carries none of the handlers subscribed in the constructor.
        /// </summary>
        public void FillQuotationLines()
        {
            var quotationLines = DBContractOne.GetAll<QuotationLine>(new KeyValuePair<string, object>(QuotationLine.FieldsName.QuotationId, Id));
            _Lines = new ObservableCollection<QuotationLine>(quotationLines);
        }

        /// <summary>
        /// Like FillQuotationLines: replaces the collection directly, with no handlers attached.
        /// </summary>
        public void FillQuotationSuppliers()
        {
            var quotationLines = DBContractOne.GetAll<QuotationSupplier>(new KeyValuePair<string, object>(QuotationSupplier.FieldsName.QuotationId, Id));
            _Suppliers = new ObservableCollection<QuotationSupplier>(quotationLines);
        }

        /// <summary>
        /// Loads lines and then each line's items, then suppliers, then each supplier's lines and
        /// their additional expenses. Each step needs the records that the step before it filled.
        /// </summary>
        public void FillAllLinesAndSuppliers()
        {
            FillQuotationLines();

            _Lines.ToList().ForEach(line => line.FillQuotationLineItens());

            FillQuotationSuppliers();

            _Suppliers.ToList().ForEach(supplier =>
            {
                supplier.FillQuotationSupplierLines();
                supplier.Lines.ToList().ForEach(supplierLine => supplierLine.FillAdditionalExpenses());
            });
        }

        #endregion " Other Methods "
    }
}
