/*
 * Releases and distributes distribution calculations by turning each beneficiary line with a
 * positive value into SAP Business One documents: purchase orders on release and purchase invoices
 * on distribution. Release builds every order parameter first, then adds the orders through the DI
 * API inside a company transaction, stores each new order key on its beneficiary line and marks
 * the calculation Released. Distribution loads shared lookups once for all selected calculations.
 * For each calculation it builds every invoice with CreateDocument, which links the invoice lines
 * to the beneficiary's order, and posts it through the Service Layer with the credentials of the
 * matching company source. Each calculation gets a history row; invoice failures are logged per
 * beneficiary without stopping the loop, and a failed calculation keeps its status and makes the
 * run end with IncompleteDistributionException.
 */
using ContractOne.Common.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo.Documents;
using ContractOne.DI.Contracts;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation.Exceptions;
using ContractOne.DI.DistributionInvestors.DocumentsInvoices;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.BusinessPartnerBankAccounts;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Settings.CompanySources;
using Obberel.DI;
using Obberel.Framework;
using Newtonsoft.Json;
using SAPbobsCOM;
using System.Linq.Expressions;
using ContractOne.Domain.Sbo.Documents.Exceptions;
using ContractOne.Domain.ServiceLayer.Paths.Enums;
using ContractOne.Domain.ServiceLayer.ValueObjects;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public partial class DistributionCalculationService : IDistributionCalculationService
    {
        /// <summary>
        /// Executa a Liberação de uma apuração
        /// </summary>
        /// <param name="dist">Apuração da distribuição</param>
        /// <param name="calculationParam">Parametros para consumir a HanaService para retornar os valores</param>
        /// <param name="barraProgresso">Action para acompanhar o progresso (total, atual, i18n)</param>
        private void ProcessDistributionCalculation(DistributionCalculation dist, List<DistributionReleaseType> distributionReleaseTypes, List<Classification> classifications,
            DistributionReleaseType distributionReleaseTypeBaseShared, List<ContractLine> contractLines, List<Contract> contracts,
            IDistributionCalculationParam calculationParam, Action<int, int, string> barraProgresso = null)
        {
                //Adiciona a distribuição no histórico
                DistributionCalculationHist histDistribuicao = _distributionCalculationHistService.CreateDistributionCalculationHist(dist, "Liberação da apuração", (int)BoObjectTypes.oPurchaseOrders);
                // The history row is added as Pending before any work starts. It is set to
                // success only at the end, so a failure leaves it Pending.
                _distributionCalculationHistService.Add(histDistribuicao);

                // Any exception below rolls back an open DI transaction and is rethrown unchanged,
                // so the caller sees the original error.
                try
                {
                    // Null when the calculation's ClassificationId is not in the preloaded list;
                    // it is passed on as is to the document builder.
                    var classification = classifications.FirstOrDefault(x => x.Id == dist.ClassificationId);
                    // The id list holding only 6, with all three flags false, selects the
                    // beneficiary lines that become orders; the two queries below pass the base
                    // release type ids with other flag sets to get deductions and accruals.
                    List<DistributionCalculationBeneficiary> distributionsBeneficiaryDistribution = GetDistributionCalculationBeneficiaryByDistributionId(dist.Id, new List<int> { 6 }, false, false, false);

                    DistributionReleaseType releaseCalculationRend = GetDistributionReleaseTypeRent(distributionReleaseTypes, dist);

                    var baseDistributions = GetBaseReleaseTypeOrders(distributionReleaseTypes, dist);
                    // Flags (true, true, false) select deduction lines and (true, false, true)
                    // select accrual lines of the base release types.
                    List<DistributionCalculationBeneficiary> distributionsBeneficiaryDeductions = GetDistributionCalculationBeneficiaryByDistributionId(dist.Id, baseDistributions, true, true, false); // Deductions
                    List<DistributionCalculationBeneficiary> distributionsBeneficiaryAccruals = GetDistributionCalculationBeneficiaryByDistributionId(dist.Id, baseDistributions, true, false, true); // Accruals

                    // Both checks run before the transaction opens, so an invalid release type
                    // stops the release before any order is added to SAP.
                    ValidateReleaseTypesOfWithholdingTax(distributionsBeneficiaryDeductions, distributionReleaseTypes);
                    ValidateReleaseTypesOfItem(distributionsBeneficiaryAccruals, distributionReleaseTypes);

                    // Contract and contract line come from lists preloaded by the caller and may
                    // be null when no id matches.
                    var contract = contracts.FirstOrDefault(c => c.Id == dist.ContractId);
                    var contractLine = contractLines.FirstOrDefault(c => c.Id == dist.ContractLineId);

                    // Everything from order creation to the Released status runs in this scope;
                    // Complete is reached only after the SAP commit.
                    using (var trans = TransManager.GetTrans())
                    {
                        // With NotCreateOrder set, no order is created, yet the calculation is
                        // still marked Released below.
                        if (!calculationParam.NotCreateOrder)
                        {
                            // Keyed by beneficiary line Id, so the created order's key can be
                            // written back to that line; a repeated Id would make Add throw.
                            var listOfOrders = new Dictionary<int, IDocumentParam>();
                            // Lines with a zero or negative value get no order and keep their
                            // OrderEntry unchanged.
                            List<DistributionCalculationBeneficiary> distributionsBeneficiaryFiltered = distributionsBeneficiaryDistribution.Where(x => x.BeneficiaryValue > 0).ToList();

                            var totalProgress = distributionsBeneficiaryFiltered.Count;
                            var actualProgress = 0;

                            // When there is no base shared release type or no release of that
                            // type, this is null and every unit lookup below yields null.
                            DistributionCalculationRelease distributionReleaseBaseShared = dist.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == distributionReleaseTypeBaseShared?.Id);
                            // Must run before the loop, which reads DistributionCalculationsUnit
                            // to find each beneficiary's unit for the progress text.
                            distributionReleaseBaseShared?.FillDistributionCalculationsUnit();

                            #region Adiciona as distribuição na lista de pedidos

                            // Phase one only builds parameters; no SAP document exists yet, so a
                            // failure here leaves SAP untouched.
                            distributionsBeneficiaryFiltered.ForEach(calculationBeneficiary =>
                            {
                                DistributionCalculationUnit calculationUnit = distributionReleaseBaseShared?.DistributionCalculationsUnit.FirstOrDefault(x => x.Id == calculationBeneficiary.DistributionCalculationUnitId);

                                // Deductions and accruals of the same beneficiary are matched by
                                // BeneficiaryId and go onto that beneficiary's order.
                                List<DistributionCalculationBeneficiary> beneficiaryDeductions = distributionsBeneficiaryDeductions.Where(x => x.BeneficiaryId == calculationBeneficiary.BeneficiaryId).ToList();
                                List<DistributionCalculationBeneficiary> beneficiaryAccruals = distributionsBeneficiaryAccruals.Where(x => x.BeneficiaryId == calculationBeneficiary.BeneficiaryId).ToList();

                                // The counter is pre-incremented, so the callback sees 1 to
                                // totalProgress, e.g. 1 of 3, 2 of 3, 3 of 3.
                                barraProgresso?.Invoke(totalProgress, ++actualProgress, "Aguarde... Preparando o pedido da Unidade[{0}] e Beneficiário [{1} - {2}]".i18n(calculationUnit?.UndertakingProductCode,calculationBeneficiary.BeneficiaryCode,calculationBeneficiary.BeneficiaryName));

                                //Cria Pedido
                                var param = this.CreatePurchaseOrderOrPurchaseInvoices(BoObjectTypes.oPurchaseOrders, calculationBeneficiary, contract, contractLine, dist, beneficiaryDeductions, distributionReleaseTypes, classification, releaseCalculationRend, beneficiaryAccruals);
                                // The order carries the contract id as a user field, while the
                                // invoice in CreateDocument sets U_ContractId directly.
                                param.UserFields.Add(UContractId, dist.ContractId);
                                // Provision dates override the document and tax dates of every
                                // order in this calculation; otherwise the dates set by the
                                // builder stay.
                                if (calculationParam.UseDateForProvision)
                                {
                                    param.DocDate = calculationParam.DocDateProvision;
                                    param.TaxDate = calculationParam.TaxDateProvision;
                                }
                                // Key is the beneficiary line Id, not BeneficiaryId, so two lines
                                // of one beneficiary produce two orders.
                                listOfOrders.Add(calculationBeneficiary.Id, param);//adicionar na lista para criar os pedidos em seguida
                            });
                            #endregion

                            #region Cria os pedidos de compra no SAP e faz o update do DocEntry do Pedido na DistributionCalculationBeneficiary

                            // A transaction already open on the company is reused rather than
                            // nested; the commit and rollback below check InTransaction the same
                            // way.
                            if (!Company.InTransaction)
                                Company.StartTransaction();

                            // The progress bar restarts for phase two, counting created orders
                            // instead of prepared ones.
                            totalProgress = listOfOrders.Count;
                            actualProgress = 0;

                            foreach (var keyValuePair in listOfOrders)
                            {
                                barraProgresso?.Invoke(totalProgress, ++actualProgress, "Aguarde... Gerando o pedido do Beneficiário [{0} - {1}]".i18n(keyValuePair.Value.CardCode, keyValuePair.Value.CardName));
                                IDocumentParam docparam = keyValuePair.Value;
                                // The order is built from an XML file made from the parameters,
                                // while invoices are built from a body object for the Service
                                // Layer.
                                var xml = _distributionDocumentService.CreateDocumentXmlFile(docparam);
                                var document = _distributionDocumentService.CreateDocument(docparam, xml);

                                _sboRepository.Add(document, "Erro ao criar pedido de compra no SAP.");

                                // Read right after Add and before the next order is added, so the
                                // key belongs to the order just created.
                                var docEntry = _sboRepository.GetNewObjectKey();

                                var beneficiary = distributionsBeneficiaryDistribution.FirstOrDefault(x => x.Id == keyValuePair.Key);

                                if (beneficiary == null)
                                    continue;

                                // OrderEntry and OrderType are what the distribution step later
                                // uses to find this order and base the invoice lines on it.
                                beneficiary.OrderEntry = docEntry;
                                beneficiary.OrderType = Obberel.Framework.ConvertExtentions.To<int>(docparam.ObjType);

                                beneficiary.UserChange = _userName;
                                beneficiary.DateChange = DateTime.Now;
                                beneficiary.StateRecord = eState.Update;

                                // The line is saved inside the transaction scope, together with
                                // the SAP transaction that holds the new order.
                                beneficiary.Update();
                            }
                            #endregion
                        } // Criar Pedido 

                        // The calculation becomes Released only after all orders were added and
                        // their keys stored.
                        dist.CalculationUser = _userName;
                        dist.CalculationDate = DateTime.Now;
                        dist.StateRecord = eState.Update;
                        dist.StatusEnum = DistributionCalculationStatusEnum.Released;

                        dist.Update();

                        // The SAP commit comes before trans.Complete, so a failed commit throws
                        // and the scope is never completed.
                        if (Company.InTransaction)
                            SboCompany.EndTransaction(BoWfTransOpt.wf_Commit);

                        trans.Complete();

                        // The success text replaces the history row's initial text only at this
                        // point, still inside the transaction scope.
                        histDistribuicao.Hist = "Liberação da apuração realizada com sucesso.".i18n();
                        histDistribuicao.SetTypeSuccces();
                        _distributionCalculationHistService.Update(histDistribuicao);
                    } // Transaction
                }
                catch (Exception)
                {
                    // Rolls back every order added in this call, so SAP keeps none of this
                    // calculation's orders when one fails.
                    if (Company.InTransaction)
                        SboCompany.EndTransaction(BoWfTransOpt.wf_RollBack);

                    throw;
                }
        }

        /// <summary>
        /// Executa a distribuição das apurações
        /// </summary>
        /// <param name="distributionCalculations">Apurações da distribuição</param>
        /// <param name="calculationParam">Parametros para consumir a HanaService para retornar os valores</param>
        /// <param name="barraProgresso">Action para acompanhar o progresso (total, atual, i18n)</param>
        /// <returns></returns>
        public async Task<string> PerformDistributionOfDistributionCalculations(List<DistributionCalculation> distributionCalculations, IDistributionCalculationParam calculationParam,
            Action<int, int, string> barraProgresso = null)
        {
            // An empty selection stops the run before any history row is written.
            if (!distributionCalculations.Any())
                throw new Exception("Selecione as apurações que deseja distribuir!".i18n());

            // Calculations with any other status are silently left out of the run, and they also
            // count nowhere in the progress total.
            List<DistributionCalculationStatusEnum> statusByPerformDistribution = [
                DistributionCalculationStatusEnum.Released,
                DistributionCalculationStatusEnum.Distributed
            ];
            // Only the selected calculations whose status is Released or Distributed are
            // processed. Passing Distributed here lets earlier runs be retried; already existing
            // invoices are skipped further down.
            var distributionByPerformDistribution = distributionCalculations.Where(x => statusByPerformDistribution.Contains(x.StatusEnum)).ToList();

            // Contracts, lines, release types and classifications are loaded once for all selected
            // calculations, so the loop only searches these lists in memory.
            List<Contract> contracts = GetContractByIds(distributionByPerformDistribution.Select(x => x.ContractId).ToList());
            List<ContractLine> contractLines = GetContractLinesByIds(distributionByPerformDistribution.Select(x => x.ContractLineId).ToList());
            List<DistributionReleaseType> distributionReleaseTypes = DBContractOne.GetAll<DistributionReleaseType>();
            // Null when no release type has the DistributionBaseShared type; then no unit is found
            // for any beneficiary.
            DistributionReleaseType distributionReleaseTypeBaseShared = distributionReleaseTypes.FirstOrDefault(x => x.TypeEnum == ReleaseTypeEnum.DistributionBaseShared);
            List<Classification> classifications = GetClassifications(distributionByPerformDistribution.GroupBy(b => b.ClassificationId).Select(x => x.Key).ToList());

            // Checked once per run; CreateDocument fills the bank user fields U_IB_Banco,
            // U_IB_Agencia and U_IB_Conta only when this is true.
            bool existsFieldUIbConta = _userFieldRepository.ColumnExists(TableOpch, UIbAliasConta);

            // One credential entry per company of the loaded contracts; each invoice later picks
            // the entry whose BusinessPlaceId matches its own.
            List<ContractOne.Domain.Settings.CompanySources.CompanySourceCredentialDto> companySourceList = GetServiceLayerUserCredentials(contracts.GroupBy(c => c.CompanyId).Select(x => x.Key).ToList());

            // Payloads are saved only when the settings ask for it, into the configured folder.
            Setting setting = _settingService.Get();
            bool saveServiceLayerPayload = setting.SaveServiceLayerPayload;
            string serviceLayerPayloadPaht = setting.ServiceLayerPayloadPath;
            // Set when any calculation fails, so the loop goes on with the others and the failure
            // is reported only at the end.
            bool throwException = false;

            int progresso = 0;
            // Counts only the calculations kept by the status filter.
            var total = distributionByPerformDistribution.Count;

            foreach (var dist in distributionByPerformDistribution)
            {
                //Adiciona a distribuição no histórico
                DistributionCalculationHist histDistribuicao = _distributionCalculationHistService.CreateDistributionCalculationHist(dist, "Distribuição da apuração", (int)BoObjectTypes.oPurchaseInvoices);
                _distributionCalculationHistService.Add(histDistribuicao);

                try
                {
                    // The reference date is shown as dd/MM/yyyy, e.g. 05/03/2024 for 5 March 2024.
                    barraProgresso?.Invoke(total, ++progresso, "Aguarde... Realizando a distribuição da apuração [{0}] do contrato [{1} - {2}] na referência [{3}]".i18n(dist.Id, dist.ContractId, dist.CardName, $"{dist.ReferenceDate:dd/MM/yyyy}"));

                    // Same selection as in the release step, so invoices are built for the same
                    // beneficiary lines that got orders.
                    List<DistributionCalculationBeneficiary> distributionsBeneficiaryDistribution = GetDistributionCalculationBeneficiaryByDistributionId(dist.Id, new List<int> { 6 }, false, false, false);

                    // Distinct unit beneficiary ids of the payout lines, used to load those
                    // beneficiaries in a single query.
                    var undertakingProductDescFunds = distributionsBeneficiaryDistribution.GroupBy(x => x.BeneficiaryId).Select(x => x.FirstOrDefault().BeneficiaryId).ToList();
                    // Loaded once per calculation and searched per beneficiary line in the loop
                    // below.
                    List<UndertakingProductBeneficiary> undertakingProductBeneficiaries = GetUndertakingProductBeneficiaryBy(undertakingProductDescFunds);

                    // Distinct bank accounts of those beneficiaries, so each account is loaded
                    // only once.
                    List<int> cardCodes = undertakingProductBeneficiaries.GroupBy(x => x.BankAbsEntry).Select(x => x.FirstOrDefault().BankAbsEntry).ToList();
                    // The list passed in holds BankAbsEntry values; each invoice picks its account
                    // from this result by AbsEntry.
                    List<BusinessPartnerBankAccount> businessPartnerBankAccounts = GetBusenessPartnerBankAccount(cardCodes);

                    var classification = classifications.FirstOrDefault(x => x.Id == dist.ClassificationId);
                    DistributionReleaseType releaseCalculationRend = GetDistributionReleaseTypeRent(distributionReleaseTypes, dist);

                    var baseDistributions = GetBaseReleaseTypeOrders(distributionReleaseTypes, dist);
                    List<DistributionCalculationBeneficiary> distributionsBeneficiaryDeductions = GetDistributionCalculationBeneficiaryByDistributionId(dist.Id, baseDistributions, true, true, false); // Deductions
                    List<DistributionCalculationBeneficiary> distributionsBeneficiaryAccruals = GetDistributionCalculationBeneficiaryByDistributionId(dist.Id, baseDistributions, true, false, true); // Accruals

                    ValidateReleaseTypesOfWithholdingTax(distributionsBeneficiaryDeductions, distributionReleaseTypes);
                    ValidateReleaseTypesOfItem(distributionsBeneficiaryAccruals, distributionReleaseTypes);

                    var contract = contracts.FirstOrDefault(c => c.Id == dist.ContractId);
                    var contractLine = contractLines.FirstOrDefault(c => c.Id == dist.ContractLineId);

                    var listInvoices = new Dictionary<int, IDocumentParam>();

                    // Lines with a zero or negative value get no invoice and are never updated.
                    List<DistributionCalculationBeneficiary> distributionsBeneficiaryFiltered = distributionsBeneficiaryDistribution.Where(x => x.BeneficiaryValue > 0).ToList();

                    DistributionCalculationRelease distributionReleaseBaseShared = dist.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == distributionReleaseTypeBaseShared?.Id);
                    distributionReleaseBaseShared?.FillDistributionCalculationsUnit();

                    // The progress bar restarts for each calculation, counting its prepared
                    // invoices.
                    var totalProgress = distributionsBeneficiaryFiltered.Count;
                    var actualProgress = 0;

                    // Only the orders of beneficiaries without an invoice are looked up. The
                    // object type comes from the first beneficiary with an OrderType, and defaults
                    // to purchase orders when none has one.
                    var distributionBeneficiaryIds = distributionsBeneficiaryFiltered.Where(x => x.DocEntry == 0).Select(x => x.OrderEntry).ToList();
                    var objType = distributionsBeneficiaryFiltered.FirstOrDefault(x => x.OrderType != 0)?.OrderType ?? ContractOne.Common.Extentions.ConvertExtentions.To<int>(BoObjectTypes.oPurchaseOrders);
                    // One query loads every needed order of this calculation; a beneficiary that
                    // already has an invoice gets an empty docMap, so its rebuilt invoice takes no
                    // base lines or due date from an order.
                    var orders = _distributionDocumentService.GetDocuments(objType, distributionBeneficiaryIds);

                    // Every invoice parameter is built before any is sent, so a failure here ends
                    // the calculation with nothing posted.
                    distributionsBeneficiaryFiltered.ForEach(calculationBeneficiary =>
                    {
                        DistributionCalculationUnit calculationUnit = distributionReleaseBaseShared?.DistributionCalculationsUnit.FirstOrDefault(x => x.Id == calculationBeneficiary.DistributionCalculationUnitId);

                        barraProgresso?.Invoke(totalProgress, ++actualProgress, "Aguarde... Preparando a Nota Fiscal da Unidade[{0}] e Beneficiário [{1} - {2}]".i18n(calculationUnit?.UndertakingProductCode, calculationBeneficiary.BeneficiaryCode, calculationBeneficiary.BeneficiaryName));

                        List<DistributionCalculationBeneficiary> beneficiaryDeductions = distributionsBeneficiaryDeductions.Where(x => x.BeneficiaryId == calculationBeneficiary.BeneficiaryId).ToList();
                        List<DistributionCalculationBeneficiary> beneficiaryAccruals = distributionsBeneficiaryAccruals.Where(x => x.BeneficiaryId == calculationBeneficiary.BeneficiaryId).ToList();
                        // The order is matched to the beneficiary through its OrderEntry, so docMap
                        // holds the order or nothing when the order was not created.
                        List<DocumentMap> docMap = orders.Where(x => x.DocEntry == calculationBeneficiary.OrderEntry).ToList();
                        // Matched by Id against the line's BeneficiaryId; null when the
                        // beneficiary was not loaded, which leaves the bank fields to the account
                        // lookup alone.
                        UndertakingProductBeneficiary undertakingsProductsBeneficiary = undertakingProductBeneficiaries.Where(x => x.Id == calculationBeneficiary.BeneficiaryId).FirstOrDefault();
                        // When the beneficiary has no bank account, 0 is used for the lookup, so
                        // no bank account matches.
                        BusinessPartnerBankAccount businessPartnerBankAccount = businessPartnerBankAccounts.FirstOrDefault(x => x.AbsEntry == (undertakingsProductsBeneficiary?.BankAbsEntry ?? 0));

                        //Cria NF
                        IDocumentParam param = CreateDocument(
                            calculationBeneficiary, docMap, contract, contractLine,
                            dist, beneficiaryDeductions, distributionReleaseTypes,
                            classification, releaseCalculationRend, beneficiaryAccruals,
                            calculationUnit, undertakingsProductsBeneficiary, businessPartnerBankAccount, existsFieldUIbConta);

                        // Keyed by beneficiary line Id; the sending loop uses the key to find the
                        // line whose DocEntry it updates.
                        listInvoices.Add(calculationBeneficiary.Id, param);//adicionar na lista para criar as notas fiscais
                    });

                    totalProgress = listInvoices.Count;
                    actualProgress = 0;
                    // One failed invoice does not stop the others; the flag only decides, after
                    // the loop, whether the calculation counts as distributed.
                    bool completed = true;

                    foreach (var keyValuePair in listInvoices)
                    {
                        barraProgresso?.Invoke(totalProgress, ++actualProgress, "Aguarde... Gerando a Nota Fiscal do Beneficiário [{0} - {1}]".i18n(keyValuePair.Value.CardCode, keyValuePair.Value.CardName));
                        
                        // Atualiza o número do documento DocEntry na tabela de DistributionCalculationBeneficiary.
                        DistributionCalculationBeneficiary beneficiary = distributionsBeneficiaryDistribution.FirstOrDefault(x => x.Id == keyValuePair.Key);
                        // Thrown outside the inner try, so it ends this calculation at once
                        // instead of being logged for one beneficiary.
                        if (beneficiary == null)
                            throw new Exception("Beneficiário da distribuição não encontrado.".i18n());

                        IDocumentParam param = keyValuePair.Value;

                        // Built outside the inner try as well, so a failure building the body
                        // fails the whole calculation.
                        var body = _distributionDocumentService.CreateDocument(param);

                        // Envia o body para 1 empresa Fonte (se existir)
                        var companySource = companySourceList.FirstOrDefault(x => x.BusinessPlaceId == param.BusenessPlaceId);
                        // This lookup also runs outside the inner try; a failure here ends the
                        // whole calculation rather than being logged for one beneficiary.
                        var serviceLayerUserCredentials = companySource.ServiceLayerUserCredentials;

                        // Stays 0 when the failure happens before the invoice is added, and that 0
                        // is what the beneficiary history records.
                        int docEntryNFEntrada = 0;

                        try
                        {
                            // A line with a stored DocEntry is skipped only while that invoice is
                            // still active in SAP; otherwise a new invoice is posted and replaces
                            // the stored key.
                            if (beneficiary.DocEntry != 0)
                            {
                                var docEntryTargetExists = _documentService.ActiveDocumentExistsAsync(serviceLayerUserCredentials, ServiceLayerPathEntities.PurchaseInvoices, beneficiary.DocEntry).Result;
                                if (docEntryTargetExists)
                                    continue;
                            }

                            // The Service Layer call is waited on synchronously, so invoices are
                            // posted one after another in dictionary order.
                            var retornoTarget = _documentService.AddDocumentAsync(serviceLayerUserCredentials, body).Result; // N fiscal de entrada
                            docEntryNFEntrada = ContractOne.Common.Extentions.ConvertExtentions.To<int>(retornoTarget.DocEntry);

                            // consulta se o documento está criado
                            var documentTargetExists = _documentService.DocumentExistAsync(serviceLayerUserCredentials, ServiceLayerPathEntities.PurchaseInvoices, docEntryNFEntrada).Result;
                            if (!documentTargetExists)
                                throw new DocumentNotFoundException(ContractOne.Common.Sbo.Documents.eDocObjectType.oPurchaseInvoices, docEntryNFEntrada);

                            // DocEntry is saved right after each confirmed invoice, so a later
                            // rerun finds it and skips this line.
                            beneficiary.DocEntry = docEntryNFEntrada;
                            beneficiary.DocType = ContractOne.Common.Extentions.ConvertExtentions.To<int>(param.ObjType);

                            beneficiary.UserChange = _userName;
                            beneficiary.DateChange = DateTime.Now;
                            beneficiary.StateRecord = eState.Update;

                            beneficiary.Update();
                        }
                        catch (Exception ex)
                        {

                            string nameFile = "NOTA_" + beneficiary.Id + ".json";
                            string errorMessage = ex.GetAllMessages("\n");
                            // The beneficiary history is tied to this calculation's history row
                            // and holds every message of the exception chain, joined by line
                            // breaks.
                            var histDistribuicaoBeneficiaryHist = _distributionCalculationBeneficiaryHistService.CreateDistributionCalculationBeneficiaryHist(histDistribuicao.Id, beneficiary, errorMessage, docEntryNFEntrada);

                            // The payload location is recorded only when saving is turned on,
                            // which matches the file being written below.
                            if (saveServiceLayerPayload)
                            {
                                histDistribuicaoBeneficiaryHist.PayloadPath = serviceLayerPayloadPaht;
                                histDistribuicaoBeneficiaryHist.PayloadName = nameFile;
                                histDistribuicaoBeneficiaryHist.PayloadExtension = ".json";
                            }

                            // The beneficiary history row is added before the payload file is
                            // written.
                            _distributionCalculationBeneficiaryHistService.Add(histDistribuicaoBeneficiaryHist);

                            // The loop goes on with the next invoice; this calculation will not be
                            // marked Distributed.
                            completed = false;

                            if (saveServiceLayerPayload)
                                SaveFile(JsonConvert.SerializeObject(body, Formatting.Indented), serviceLayerPayloadPaht, nameFile);
                        }
                    }

                    // Caught by the outer catch below, which writes the error into the
                    // calculation's history and moves on to the next calculation.
                    if (!completed)
                        throw new IncompleteDistributionException();

                    // Reached only when every invoice was posted or skipped as already active.
                    dist.CalculationUser = _userName;
                    dist.CalculationDate = DateTime.Now;
                    dist.StateRecord = eState.Update;
                    dist.StatusEnum = DistributionCalculationStatusEnum.Distributed;

                    dist.Update();

                    histDistribuicao.Hist = "Distribuição da apuração realizada com sucesso.".i18n();
                    histDistribuicao.SetTypeSuccces();
                    _distributionCalculationHistService.Update(histDistribuicao);
                }
                catch (Exception ex)
                {
                    // Only the top message is kept here; the details of each failed invoice are in
                    // the beneficiary history rows.
                    histDistribuicao.Hist = ex.Message;
                    histDistribuicao.SetTypeError();
                    _distributionCalculationHistService.Update(histDistribuicao);
                    throwException = true;
                }
            }
            // Any failed calculation (its history holds the error) ends the run with
            // IncompleteDistributionException after the others were processed.
            if (throwException)
                throw new IncompleteDistributionException();

            // Every success path returns an empty string; the awaited task is already complete.
            return await Task.FromResult(string.Empty);
        }

        /// <summary>
        /// Builds the purchase invoice of one beneficiary with the same header and lines as its
        /// purchase order: the lines sent to the order are based on it (when the order is found)
        /// and the invoice falls due with it. The beneficiary's bank goes to the bank user fields
        /// when the invoice has them.
        /// </summary>
        private IDocumentParam CreateDocument(DistributionCalculationBeneficiary calculationBeneficiary, List<DocumentMap> docMap, Contract contract, ContractLine contractLine,
            DistributionCalculation dist, List<DistributionCalculationBeneficiary> beneficiaryDeductions, List<DistributionReleaseType> distributionReleaseTypes,
            Classification classification, DistributionReleaseType releaseCalculationRend, List<DistributionCalculationBeneficiary> beneficiaryAccruals,
            DistributionCalculationUnit calculationUnit, UndertakingProductBeneficiary undertakingsProductsBeneficiary, BusinessPartnerBankAccount businessPartnerBankAccount, bool existsFieldUIbConta)
        {
            // Uses the same builder as the order, with the invoice object type, so header and line
            // values are built the same way.
            var param = CreatePurchaseOrderOrPurchaseInvoices(BoObjectTypes.oPurchaseInvoices, calculationBeneficiary, contract, contractLine, dist,
                beneficiaryDeductions, distributionReleaseTypes, classification, releaseCalculationRend, beneficiaryAccruals);
            param.U_ContractId = dist.ContractId;

            // Only the first matching order is used; with none, the invoice keeps the builder's
            // due date and its lines get no base document.
            var order = docMap.FirstOrDefault();
            if (order != null)
            {
                param.DocDueDate = order.DocDueDate;
                // The order holds only the lines sent to documents, in the same order.
                var baseLine = 0;
                param.Lines.Where(l => !l.NotSendToInvoice).ToList().ForEach(l =>
                {
                    l.BaseType = order.ObjType;
                    l.BaseEntry = order.DocEntry;
                    l.BaseLine = baseLine++;
                });
            }

            // Without the user fields on the invoice table, setting these would have no column to
            // go to, so they are left unset.
            if (existsFieldUIbConta)
            {
                // Each field falls back on its own, e.g. an account found with a null BankCode
                // takes the beneficiary's BankCode while Branch still comes from the account.
                param.U_IB_Banco = businessPartnerBankAccount?.BankCode ?? undertakingsProductsBeneficiary?.BankCode;
                param.U_IB_Agencia = businessPartnerBankAccount?.Branch ?? undertakingsProductsBeneficiary?.BankBranch;
                param.U_IB_Conta = businessPartnerBankAccount?.Account ?? undertakingsProductsBeneficiary?.BankAccount;
            }

            return param;
        }
    }
}
