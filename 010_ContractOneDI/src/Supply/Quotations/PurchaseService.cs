/*
 * Builds purchase orders from a quotation's accepted supplier lines, stores them, and later posts
 * the approved ones to the business system. GetPreviewOrders calls GetLines, which gathers
 * accepted supplier lines and checks that the accepted quantities cover each quotation line.
 * GetLines then expands each accepted line into one order line per quotation item, with prorated
 * freight, discount and expenses. GetOrdersBy validates those lines and groups them into orders
 * with summed totals. Save stores the orders in one transaction, and AddSbo reloads them through
 * GetOrders, posts the approved purchase-order ones and marks the quotation Finished. All methods
 * share the quotation and the setting captured by the constructor.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obberel.DI;
using Obberel.DI.B1.BusinessPlaces;
using Obberel.DI.B1.Helpers;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.PaymentTerms;
using Obberel.Framework;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.Sbo;
using ContractOne.DI.Migration.QueriesFormat;
using Newtonsoft.Json;
using Obberel.DI.B1.Documents;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Supply.Quotations
{
    public class PurchaseService
    {
        /// <summary>
        /// Every calculation reads the Suppliers, Lines and Id of this quotation, and AddSbo
        /// changes its StatusEnum and updates it.
        /// </summary>
        private readonly Quotation _quotation;
        /// <summary>
        /// Maps a project code to its warehouse code and is filled lazily by GetWhsCodeBy. It lives
        /// as long as the instance, so warehouse changes made after the first lookup of a project
        /// are not seen.
        /// </summary>
        private readonly Dictionary<string, string> _undertakingCached = new();
        
        private IPercentageCalculator _percCalculator;
        private IAttachmentSboService _attachmentSboService;
        private IQuotationAtachService _quotationAtachService;
        
        /// <summary>
        /// Read once here. RequireProjectOnQuotation decides whether orders are also split by
        /// project, and WhsCodeDefault is the fallback warehouse outside multi-branch mode.
        /// </summary>
        private Setting _setting;
        public PurchaseService(Quotation quotation, IAttachmentSboService attachmentSboService, 
            IQuotationAtachService quotationAtachService)
        {
            _percCalculator = new PercentageCalculator();
            _attachmentSboService = attachmentSboService;
            _quotationAtachService = quotationAtachService;
            _setting = Setting.GetSetting();
            _quotation = quotation;
        }
        
        /// <summary>
        /// All orders are written under one transaction. Complete is reached only when SaveLines
        /// returns, so an exception leaves the transaction uncompleted when the using scope
        /// disposes it.
        /// </summary>
        public void Save(List<PurchaseOrder> orders)
        {
            using var trans = TransManager.GetTrans();
            DBContractOne.SaveLines(orders);
            trans.Complete();
        }

        /// <summary>    
        /// Check if the suppliers is enough for this item
        /// 
        /// <list type="bullet">
        ///     <item>
        ///       <term>' Item1'</term>
        ///        <description>Item Code</description>
        ///     </item>
        ///     <item>
        ///        <term>' Item2'</term>
        ///        <description>Item Name</description>
        ///     </item>
        ///     <item>
        ///        <term>' Item3'</term>
        ///        <description>Group Qtd Suppliers</description>
        ///     </item>
        /// </list>   
        /// </summary> 
        public List<Tuple<string, string, string>> CheckSupplierItem(IEnumerable<PurchaseOrderLine> purchaseLines)
        {
            // Counts every supplier on the quotation, including suppliers with no accepted line.
            var quantitySupplier = _quotation.Suppliers.Count;
            var failedItems = new List<Tuple<string, string, string>>();

            foreach (var purchaseOrderLine in purchaseLines)
            {
                // The item is read from the current company database only to get its item group
                // code.
                var itemBy = B1Helper.GetItem(purchaseOrderLine.ItemCode, Connection.Instance.ConnectionParameter.CompanyDb);
                // The minimum number of suppliers configured for the item's group is read from the
                // SuppliersGroupItems table.
                var qtdByGroup = GetItemByGroup(itemBy.ItmsGrpCod);

                // Example: a quotation with 2 suppliers and an item whose group needs 3 adds the
                // item with "3". Equal counts pass, so an empty result means every line has enough
                // suppliers.
                if (quantitySupplier < qtdByGroup)
                    failedItems.Add(new Tuple<string, string, string>(itemBy.ItemCode, itemBy.ItemName, qtdByGroup.ToString()));
            }

            return failedItems;
        }

        public List<PurchaseOrder> GetPreviewOrders()
        {
            var purchaseLines = GetLines();
            var orders = GetOrdersBy(purchaseLines.ToList());

            return orders;
        }

        private List<PurchaseOrder> GetOrdersBy(List<PurchaseOrderLine> purchaseLines)
        {
            var orders = new List<PurchaseOrder>();

            // The three checks run before grouping, so no order is built from a line missing a
            // unit, price or quantity. Each check reports only the first offending line it finds.
            CheckIfAnyLineWithoutUnitMeasurement(purchaseLines);
            CheckIfAnyLineWithoutUnitPrice(purchaseLines);
            CheckIfAnyLineWithoutQuanitity(purchaseLines);
            
            // The key is an anonymous type typed as dynamic so both branches fit one variable.
            // PrjCode is read only under the same setting, because the key without a project has
            // no such member and a dynamic read of it would throw at run time.
            IEnumerable<IGrouping<dynamic, PurchaseOrderLine>> ordersGroup = _setting.RequireProjectOnQuotation ? 
                purchaseLines.GroupBy(c => new {c.CompanyId, c.PrjCode, c.SupplierId, c.TypeEnum}) :
                purchaseLines.GroupBy(c => new {c.CompanyId, c.SupplierId, c.TypeEnum});

            foreach (var groupOrder in ordersGroup)
            {
                // GetLines sets each line's SupplierId from the supplier's Id, so this lookup
                // matches on Id; First throws if no supplier matches.
                var supplier = _quotation.Suppliers.First(c => c.Id == groupOrder.Key.SupplierId);
                // Checks that a payment term is set before looking it up, so a missing term gets
                // its own message instead of a failed lookup of code 0.
                CheckIfSupplierHasGroup(supplier);
                CheckIfHasGroupNumInCompany(supplier);
                var purchaseOrder =  new PurchaseOrder()
                {
                    QuotationId = _quotation.Id,
                    TypeEnum = groupOrder.Key.TypeEnum,
                    CompanyId = groupOrder.Key.CompanyId,
                    CardCode = supplier.SupplierId,
                    SupplierId = supplier.Id,
                    CardName = supplier.SupplierName,
                    GroupNum = supplier.ConditionPayment,
                    PeyMethodCode = supplier.PaymentMethod,
                    Incoterms = supplier.Incoterms,
                    Carrier = supplier.Carrier
                };

                if (_setting.RequireProjectOnQuotation)
                {
                    purchaseOrder.PrjCode = groupOrder.Key.PrjCode;
                }

                purchaseOrder.Lines.AddRange(groupOrder.ToList());
                // Order totals are plain sums of the line values computed in GetLines. DocTotal
                // sums LineTotal, which excludes freight, and freight is carried separately in
                // FreightValue.
                purchaseOrder.BeforeDiscount = groupOrder.Sum(c => c.ProductsTotalValue);
                purchaseOrder.FreightValue = groupOrder.Sum(c => c.FreightProrated);
                purchaseOrder.DiscSum = groupOrder.Sum(c => c.DiscountProrated); 
                purchaseOrder.DocTotal = groupOrder.Sum(c => c.LineTotal);
                // Only the discount is rounded before dividing. Example: DiscSum 12.3456 rounds to
                // 12.35, and with BeforeDiscount 500 that gives 12.35 / 500 * 100 = 2.47. A
                // BeforeDiscount of zero makes this decimal division throw DivideByZeroException.
                purchaseOrder.DiscPrcnt = Math.Round(purchaseOrder.DiscSum, 2) / purchaseOrder.BeforeDiscount * 100;
                orders.Add(purchaseOrder);
            }
            
            return orders;
        }

        private void CheckIfAnyLineWithoutQuanitity(IEnumerable<PurchaseOrderLine> purchaseLines)
        {
            // Uses <= 0, so both zero and negative quantities are rejected.
            var lineWithoutQuantity = purchaseLines.FirstOrDefault(c => c.Quantity <= 0);
            if(lineWithoutQuantity is null) return;
            throw new Exception(i18n("Foi encontrado um item sem quantidade : [{0}-{1}]", lineWithoutQuantity.ItemCode, 
                lineWithoutQuantity.ItemName));
        }
        
        private void CheckIfAnyLineWithoutUnitPrice(IEnumerable<PurchaseOrderLine> purchaseLines)
        {
            var lineWithoutQuantity = purchaseLines.FirstOrDefault(c => c.Price <= 0);
            if(lineWithoutQuantity is null) return;
            throw new Exception(i18n("Foi encontrado um item sem Preço : [{0}-{1}]", 
                lineWithoutQuantity.ItemCode, lineWithoutQuantity.ItemName));
        }
        
        private void CheckIfAnyLineWithoutUnitMeasurement(IEnumerable<PurchaseOrderLine> purchaseLines)
        {
            // Null, empty and whitespace-only unit ids all count as missing.
            var lineWithoutUnitMeasure = purchaseLines.FirstOrDefault(c => string.IsNullOrWhiteSpace(c.UnitMeasureId));
            if(lineWithoutUnitMeasure is null) return;
            throw new Exception(i18n("Foi encontrado um item sem unidade de medida : [{0}-{1}]", lineWithoutUnitMeasure.ItemCode, 
                lineWithoutUnitMeasure.ItemName));
        }
        
        private void CheckIfHasGroupNumInCompany(QuotationSupplier supplier)
        {
            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            var paymentTerm = new PaymentTerm(companyDb);
            // ConditionPayment is cast to int and looked up as a payment term in the current
            // company database; a false result raises the error below.
            var hasPaymentTerm = paymentTerm.GetByKey((int)supplier.ConditionPayment);
            
            if (hasPaymentTerm) return;
            throw new Exception(i18n("A Condição de Pagamento com o código [{0}] não foi encontrado na empresa " +
                                     "[{1}] para o fornecedor [{2}-{3}]", supplier.ConditionPayment, companyDb,
                supplier.SupplierId, supplier.SupplierName));
        }
        
        private void CheckIfSupplierHasGroup(QuotationSupplier supplier)
        {
            // Zero is treated as no payment term chosen for the supplier.
            if(supplier.ConditionPayment == 0)
                throw new Exception(i18n("Condição de Pagamento não foi informado para o fornecedor" +
                                         " [{0}-{1}]", supplier.SupplierId, supplier.SupplierName));
        }
        
        private IEnumerable<PurchaseOrderLine> GetLines()
        {
            var purchaseLines = new List<PurchaseOrderLine>();
            // The empty check runs first, so a quotation with nothing accepted fails with its own
            // message before the quantity check.
            var supplierLines = GetAccpetLines();
               
            CheckIfAnyAcceptLine(supplierLines);
            CheckIfAnyLineWithNotEnoughQuantity(supplierLines);
            
            foreach (var supplierLine in supplierLines)
            {
                // First throws if an accepted supplier line refers to a quotation line that is not
                // on the quotation.
                var quotationLine = _quotation.Lines.First(c => c.Id == supplierLine.QuotationLineId);
                var supplier = _quotation.Suppliers.First(c => c.SupplierId == supplierLine.QuotationSupplierId);

                // Each accepted supplier line yields one order line per item of its quotation
                // line. Example: a quotation line fed by 3 items and accepted from 2 suppliers
                // gives 6 order lines, each taking its quantity from its item.
                foreach (var itens in quotationLine.Itens)
                {
                    var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
                    // Reads the originating purchase request line by DocEntry and LineNum, or
                    // throws. It is used only for the five distribution rule codes copied below.
                    var requestPurchaseLine = GetByKey(companyDb, itens.DocEntry, itens.LineNum);
                    
                    var purchaseLine = new PurchaseOrderLine
                    {
                        CompanyId = itens.CompanyId,
                        PrjCode = itens.PrjCode,
                        WhsCode = itens.WhsCode,
                        SupplierId = supplier.Id,
                        TypeEnum = quotationLine.DocTypeEnum,
                        SupplierLineId = supplierLine.Id,
                        QuotationLineItensId = itens.Id,
                        RequestId = itens.RequestPurchaseId,
                        QuotationLineId = itens.QuotationLineId,
                        Quantity = itens.Quantity,
                        ItemCode = quotationLine.ItemCode,
                        ItemName = quotationLine.ItemName,
                        UnitMeasureId = quotationLine.MeasureUnitId,
                        Price = supplierLine.PriceUnit,
                        PriceUnitAfterDisc = supplierLine.PriceUnitAfterDisc,
                        ProductsTotalValue = CalcProductsTotalValue(itens.Quantity, supplierLine),
                        AdditionalExpenses = CalcAdditionalExpenses(quotationLine.Itens, itens.QuotationLineId, itens.Quantity, supplierLine.AdditionalExpenses),
                    };
                    // The order of these assignments matters. Freight and discount need
                    // ProductsTotalValue from the initializer, LineTotal needs expenses and
                    // discount, and the analysis values build on LineTotal. Example: qty 10 at 4.5
                    // gives 45; with freight 20 over an accepted total of 90, freight is 10; with
                    // discount 9 over 90, discount is 4.5; with expenses 3, LineTotal is 43.5, the
                    // analysis total is 53.5 and the price is 5.35.
                    purchaseLine.FreightProrated = CalcFreightProrated(purchaseLine.ProductsTotalValue, supplier);
                    purchaseLine.DiscountProrated = CalcDiscountProrated(purchaseLine.ProductsTotalValue, supplier);
                    purchaseLine.LineTotal = CalcLineTotal(itens.Quantity, supplierLine, purchaseLine.AdditionalExpenses, purchaseLine.DiscountProrated);
                    purchaseLine.LineTotalOfAnalysis = CalcLineTotalOfAnalysis(purchaseLine.LineTotal, purchaseLine.FreightProrated);
                    purchaseLine.PriceAnalysis = CalcPriceAnalysis(purchaseLine.LineTotalOfAnalysis, itens.Quantity);
                    // The usage id comes from the item group of the item, read from the current
                    // company database.
                    purchaseLine.UsageId = GetUsageBy(purchaseLine.ItemCode, companyDb);
                    purchaseLine.OcrCode = requestPurchaseLine.OcrCode;
                    purchaseLine.OcrCode2 = requestPurchaseLine.OcrCode2;
                    purchaseLine.OcrCode3 = requestPurchaseLine.OcrCode3;
                    purchaseLine.OcrCode4 = requestPurchaseLine.OcrCode4;
                    purchaseLine.OcrCode5 = requestPurchaseLine.OcrCode5;
                    
                    purchaseLines.Add(purchaseLine);
                }
            }

            return purchaseLines;
        }

        private decimal CalcAdditionalExpenses(ObservableCollection<QuotationLineItens> itens, int quotationLineId, decimal quantity, decimal additionalExpenses)
        {
            // Expenses are split only when more than one item shares the quotation line; a single
            // item receives the full amount.
            var hasAdditionalExpenses = itens.Count(c => c.QuotationLineId == quotationLineId) > 1;
            
            if (hasAdditionalExpenses)
            {
                var totalQuantity = itens.Where(c => c.QuotationLineId == quotationLineId).Sum(x => x.Quantity);
                // Example: expenses of 40, where this item has a quantity of 3 out of a total of 8,
                // give 40 * 3 / 8 = 15.
                return additionalExpenses * quantity / totalQuantity;
            }

            return additionalExpenses;
        }
        
        private decimal CalcProductsTotalValue(decimal quantity, QuotationSupplierLine supplierLine)
        {
            // A nonzero after-discount price takes precedence, and zero falls back to the plain
            // unit price. Example: qty 5, PriceUnit 10, PriceUnitAfterDisc 9 gives 45; with
            // PriceUnitAfterDisc 0 it gives 50.
            return quantity * (supplierLine.PriceUnitAfterDisc != 0 ? supplierLine.PriceUnitAfterDisc : supplierLine.PriceUnit);
        }

        /// <summary>
        /// Frete Rateado:
        ///   Valor calculado ente o valor da linha do item comprado ( que é o Quantidade * Preço Unitário) e o total de todas as linhas
        ///   do Fornecedor multiplicadas pelo valor do frete do Fornecedor
        ///   = (VL_PRODUTO(ITEM) / VL_PRODUTO(FORNECEDOR) * FRETE(FORNECEDOR))
        /// </summary>
        private decimal CalcFreightProrated(decimal productsTotalValue, QuotationSupplier supplier)
        {
            // Only the supplier's accepted lines form the denominator. Example: an item worth 30
            // out of an accepted 120 with freight 40 gets 10. When Verify.IsNullOrZero reports the
            // total, 0 is returned instead of dividing.
            var total = supplier.Lines.Where(c => c.Accept).Sum(c => c.ProductsTotalValue);
            if (Verify.IsNullOrZero(total)) return 0;
            return productsTotalValue / total * supplier.FreightValue;
        }
        
        /// <summary>
        /// Desconto Rateado: (O Campo %Desconto geral seria utilizado com o valor da linha)
        ///   Valor calculado ente o valor da linha do item comprado ( que é o Quantidade * Preço Unitário) pelo total de todas as linhas
        ///   do Fornecedor multiplicadas pelo valor do Desconto Geral do Fornecedor
        ///   = (VL_PRODUTO(ITEM) / VL_PRODUTO(FORNECEDOR))  * DESCONTO (FORNECEDOR)
        /// </summary>
        private decimal CalcDiscountProrated(decimal productsTotalValue, QuotationSupplier supplier)
        {
            // The denominator sums all the supplier's lines, accepted or not, unlike the freight
            // proration, which uses accepted lines only.
            var total = supplier.Lines.Sum(c => c.ProductsTotalValue);
            if (Verify.IsNullOrZero(total)) return 0;
            return productsTotalValue / total * supplier.DiscountValue;
        }
        
        /// <summary>
        /// Fórmula para cálculo do Valor Total de uma linha do Pedido de Compras
        ///   = QUANTIDADE SOLICITADA (PEDIDO DE COMPRAS) * (VALOR UNITÁRIO CONTRATO OU VALOR COM DESCONTO UNITÁRIO DE CONTRATO) (PC)
        ///     + ((QUANTIDADE SOLICITADA (PEDIDO COMPRAS) / QUANTIDADE SOLICITADA (COTAÇÃO DE COMPRAS)
        ///        * VALOR DESPESAS ADICIONAIS CONTRATO) (PC)
        ///     - VALOR DESCONTO RATEIO (PC)
        /// </summary>
        private decimal CalcLineTotal(decimal quantity, QuotationSupplierLine supplierLine, decimal additionalExpenses, decimal discountProrated)
        {
            // Only the final sum is rounded to two places. Math.Round on decimal defaults to
            // rounding half to even, so 10.125 becomes 10.12 and 10.135 becomes 10.14.
            return Math.Round(quantity * (supplierLine.PriceUnitAfterDisc != 0 ? supplierLine.PriceUnitAfterDisc : supplierLine.PriceUnit)  
                   + additionalExpenses - discountProrated, 2);
        }

        /// <summary>
        /// Valor Total para Análise:
        ///   O VALOR RATEADO ( ANTES DO DESCONTO RATEADO) + FRETE RATEADO
        ///   = VALOR TOTAL + FRETE RATEADO
        /// </summary>
        private decimal CalcLineTotalOfAnalysis(decimal lineTotal, decimal freightProrated)
        {
            // The prorated freight is not rounded, so this total can carry more than two decimals.
            return lineTotal + freightProrated;
        }
        
        /// <summary>
        /// Preço Análise
        ///   = VALOR TOTAL PARA ANALISE / QUANTIDADE
        /// </summary>
        public decimal CalcPriceAnalysis(decimal lineTotalOfAnalysis, decimal quantity)
        {
            // CheckIfAnyLineWithNotEnoughQuantity does not look at single item quantities, so a
            // zero quantity gives 0 here and is then rejected by the quantity check in
            // GetOrdersBy.
            return quantity == 0 ? 0 : lineTotalOfAnalysis / quantity;
        }
        
        //garantir que seja atendido 100% da quantidade
        private void CheckIfAnyLineWithNotEnoughQuantity(IEnumerable<QuotationSupplierLine> accpeLines)
        {
            // Accepted quantities are summed across suppliers per quotation line and must equal
            // the requested quantity exactly, so both shortfall and excess fail. Example:
            // requested 100, with A at 60 and B at 30, gives 90 and throws; {4} inserts line
            // breaks into the message.
            foreach (var supplierLine in accpeLines.GroupBy(c => c.QuotationLineId))
            {
                 var quotationLine = _quotation.Lines.First(c => c.Id == supplierLine.Key);
                 var supplierQuantity = supplierLine.Sum(c => c.Quantity);

                 if(quotationLine.Quantity != supplierQuantity)
                     throw new Exception(i18n("A quantidade solicitada do item [{0}-{1}] não foi totalmente atendida, atualize as" +
                     " informações na cotação. {4} Quantidade Requisitada [{2:f2}] {4}Quantidade Selecionada [{3:f2}]", 
                         quotationLine.ItemCode, quotationLine.ItemName, quotationLine.Quantity, supplierQuantity, 
                         Environment.NewLine));
            }
        }
        
        private void CheckIfAnyAcceptLine(IEnumerable<QuotationSupplierLine> accpeLines)
        {
            if(accpeLines.IsEmpty())
                throw new Exception(i18n("Não há nenhum fornecedor selecionado para a cotação [{0}]", _quotation.Id));
        }
        
        private int GetItemByGroup(int pItmsGrpCod)
        {
            // Returns the minimum supplier count stored for the group; the group code is an int,
            // formatted directly into the query text.
            var query = SqlFormat.FormatQuery($@"SELECT [QuantitySuppl] FROM [{SuppliersGroupItems.Definition.TableName}] WHERE [ItmsGrpCod] = {pItmsGrpCod}");
            return Connection.Instance.SqlExecuteScalar<int>(query);
        }
        
        private List<QuotationSupplierLine> GetAccpetLines()
        {
            var supplierLines = new List<QuotationSupplierLine>();

            foreach (var supplier in _quotation.Suppliers)
            {
                // Only accepted lines are kept, and suppliers without any are skipped.
                var onlyAccept = supplier.Lines.Where(c => c.Accept).ToList();
                if(!onlyAccept.IsEmpty()) supplierLines.AddRange(onlyAccept);
            }

            return supplierLines;
        }

        public List<PurchaseOrder> GetOrders()
        {
            // Orders are loaded from stored records by quotation id, and each is then reloaded by
            // its own key inside the loop.
            var orders = DBContractOne.GetAll<PurchaseOrder>(new KeyValuePair<string, object>(PurchaseOrder.FieldsName.QuotationId, _quotation.Id));
            // Reads the setting again here instead of using the _setting field captured at
            // construction.
            var companySource = Setting.GetSetting();
            
            foreach (var order in orders)
            {
                order.GetByKey();
                
                // Without tax logon, the branch comes from the order's company source. In
                // multi-branch mode a company with BusinessPlaceId 0 is rejected; with tax logon
                // on, BusinessPlaceId stays as loaded.
                if (companySource.UseTaxLogon == false)
                {
                    var company = DBContractOne.GetByKey<CompanySource>(order.CompanyId);
                    if (company is null) throw new Exception(i18n("Empresa não encontrada para o pedido de compra {0}", order.Id));
                    if(Setting.IsMultiBranch() && company.BusinessPlaceId == 0) throw new Exception(i18n("Não definida filial para a empresa {0}", company.CompanyName));
                    
                    order.BusinessPlaceId = company.BusinessPlaceId;
                }
            }

            return orders;
        }

        public void AddSbo()
        {
            var orderSbo = new PurchaseOrderSbo(_attachmentSboService, _quotationAtachService);
            var orders = GetOrders();
            // Where is lazy, so the filter runs inside the transactions, while the foreach
            // enumerates it. Only approved or partially approved orders of purchase-order type
            // pass.
            var purchasesAndApprovedOrders = orders.Where(IsPurchaseOrderAndApproved);

            // Two scopes wrap the posting: ConnTrans is committed first and the TransManager
            // transaction completed last. An exception before them skips both calls, and the
            // quotation is set Finished even when no order passes the filter.
            using var trans = TransManager.GetTrans();
            using var conTrans = new ConnTrans();
            
            foreach (var purchaseOrder in purchasesAndApprovedOrders)
            {
                // Lines on the loaded order object are replaced by their approved or partially
                // approved subset before posting, so rejected lines are never sent.
                purchaseOrder.Lines = purchaseOrder.Lines.Where(IsPurchaseOrderAndApproved).ToList();
                orderSbo.AddOrderAndUpdateReference(purchaseOrder);
            }
            
            _quotation.StatusEnum = QuotationStatusEnum.Finished;
            _quotation.Update();

            conTrans.Commit();
            trans.Complete();
        }
        
        private void UpdateRequestStatusAttented(PurchaseOrder purchaseOrder)
        {
            foreach (var purchaseOrderLine in purchaseOrder.Lines)
            {
                // Each order line is traced back through its quotation line and item to find the
                // request line id. That request line is loaded with a label used in lookup errors
                // and then marked attended or partially attended.
                var quotationLine = _quotation.Lines.First(c => c.Id == purchaseOrderLine.QuotationLineId);
                var quotationLineItens = quotationLine.Itens.First(c => c.Id == purchaseOrderLine.QuotationLineItensId);

                var requestPurchaseLines = DBContractOne.GetByKey<RequestPurchaseLine>(quotationLineItens.RequestPurchaseLineId, "Linha da Requisição");
                requestPurchaseLines.SetAttendedOrPartialAttend();
            }
        }
        
        private bool IsPurchaseOrderAndApproved(PurchaseOrder purchaseOrder)
        {
            // The order-level overload requires both an approved or partially approved status and
            // the purchase-order destination type.
            return (purchaseOrder.StatusEnum == QuotationStatusEnum.Approved || purchaseOrder.StatusEnum == QuotationStatusEnum.PartialApproved)
                   && purchaseOrder.TypeEnum == QuotationDestinationDocTypeEnum.PurchaseOrder;
        }

        private bool IsPurchaseOrderAndApproved(PurchaseOrderLine purchaseOrder)
        {
            // The line-level overload checks status only, because type is decided per order.
            return purchaseOrder.StatusEnum == QuotationStatusEnum.Approved || purchaseOrder.StatusEnum == QuotationStatusEnum.PartialApproved;
        }

        
        private int GetUsageBy(string itemCode, string companyDb)
        {
            var itemBy = B1Helper.GetItem(itemCode, companyDb);
            var usageGroup = GetUsageByGroup(itemBy.ItmsGrpCod, companyDb);

            return usageGroup;
        }

        private int GetUsageByGroup(int itmsGrpCode, string companyDB)
        {
            // Reads the usage user field, named by QueryUserService.UsageFieldName with a U_
            // prefix, from the OITB item-group table of the given company database.
            var query = SqlFormat.FormatQuery($@"SELECT [U_{QueryUserService.UsageFieldName}] FROM [{companyDB}]..[OITB] WHERE [ItmsGrpCod] = {itmsGrpCode}");
            return Connection.Instance.SqlExecuteScalar<int>(query);
        }
        
        private string GetWhsCodeBy(string prjCode)
        {
            // The first request for a project queries its warehouses, and later requests reuse the
            // cached code. A project with no warehouses throws and is not cached.
            if (!_undertakingCached.ContainsKey(prjCode))
            {
                var warehouses = DBContractOne.GetAll<UndertakingWarehouse>(new KeyValuePair<string, object>(UndertakingWarehouse.FieldsName.PrjCode, prjCode));

                if (warehouses.IsEmpty()) throw new Exception(i18n("Não encontrado depósito para o projeto [{0}]", prjCode));
                var undertakingWarehouse = warehouses.FirstOrDefault(c => c.Default);
                
                // The warehouse flagged Default wins; otherwise the first one returned is used.
                // Example: warehouses A and B with only B flagged give B, and with neither flagged
                // give A.
                _undertakingCached.Add(prjCode, undertakingWarehouse != null ? undertakingWarehouse.WhsCode : warehouses.First().WhsCode);
            }

            return _undertakingCached[prjCode];
        }

        private string GetDefaultWhsCode(CompanySource companySource)
        {
            // In multi-branch mode the warehouse is the branch's default warehouse in the current
            // company database. Otherwise it is the general default in the setting, and each path
            // throws when its value is empty.
            if (Setting.IsMultiBranch())
            {
                //O Filial Padrão selecionado no pedido de compra, será o do campo Filial Padrão em "Inventário" da aba "Depósito" no cadastro de Filiais da empresa de destino sapb1
                var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
                var businessPlace = new BusinessPlace(companyDb);
                businessPlace.BPLId = companySource.BusinessPlaceId;

                if(!businessPlace.GetByKey())
                    throw new Exception(i18n("Filial [{0}]-[{1}] não encontrada.", companySource.BusinessPlaceId, companySource.BusinessPlaceName));

                if(string.IsNullOrEmpty(businessPlace.DflWhs)) 
                    throw new Exception(i18n("Não foi encontrado depósito padrão para a empresa {0}.", companySource.BusinessPlaceName));
            
                return businessPlace.DflWhs;
            }

            //O Depósito Padrão selecionado no pedido de compra, será o do campo "Depósito Padrão" da tela "Parâmetros Gerais > aba Logístico"
            if (string.IsNullOrEmpty(_setting.WhsCodeDefault))
                throw new Exception(i18n("Não foi encontrado depósito padrão definido em \"Parâmetros Gerais\"."));
            
            return _setting.WhsCodeDefault;
        }
        
        public Obberel.DI.B1.Documents.Line GetByKey(string companyDb, int docEntry, int lineNum)
        {
            // Builds a query over purchase request lines in the given company database, filtered
            // by both DocEntry and LineNum, so at most the one matching line is expected.
            var requestPurchaseDetailAdapter = new Obberel.DI.B1.Documents.Line(companyDb, Obberel.DI.B1.Documents.eDocumentObjectType.eDocumentObjectTypePurchaseRequest);
            var query = new TableQuery(requestPurchaseDetailAdapter, false);
            
            query.Where.Add(new QueryParam(requestPurchaseDetailAdapter.Collumns[Obberel.DI.B1.Documents.Line.FieldsName.DocEntry], docEntry));
            query.Where.Add(new QueryParam(requestPurchaseDetailAdapter.Collumns[Obberel.DI.B1.Documents.Line.FieldsName.LineNum], lineNum));

            var requestPurchaseDetails = requestPurchaseDetailAdapter.FillCollection<Obberel.DI.B1.Documents.Line>(query);

            // A missing request line throws here, so the FirstOrDefault below always has a result
            // and the null-forgiving operator holds.
            if(!requestPurchaseDetails.Any())
                throw new Exception(i18n("Linha Nº[{0}] da solicitação Nº [{1}] não encontrada.", lineNum, docEntry));
                        
            return requestPurchaseDetails.FirstOrDefault()!;
        }
    }
}
