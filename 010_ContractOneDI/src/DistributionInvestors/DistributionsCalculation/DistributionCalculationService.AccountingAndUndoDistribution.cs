using ContractOne.Common.Extentions;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Settings.Exceptions;
using ContractOne.Domain.Sbo;
using ContractOne.DI.DistributionInvestors.AccountingScenarios;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation.Exceptions;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.FileHelpers;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using Obberel.DI;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Transactions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using System.Linq;
using ContractOne.DI.Sbo.BusinessPartners;
using ContractOne.DI.Sbo.BusinessPartnerBankAccounts;
using SboCompany = ContractOne.DI.Sbo.SboCompany;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public partial class DistributionCalculationService : IDistributionCalculationService
    {
        #region [ Actions ]
#if false // A repeat of PerformDistributionOfDistributionCalculations on members this project does not have; the copy built is in DistributionCalculationService.PerformDistribution.cs.
        /// <summary>
        /// Creates one purchase invoice per Released calculation, using the Service Layer first and
        /// the DI API as a fallback, and then marks the calculation as Distributed or Accounted.
        /// Errors are collected per item and reported together after the loop.
        /// </summary>
        public async Task<string> PerformDistributionOfDistributionCalculations(List<DistributionCalculation> distributionCalculations, IDistributionCalculationParam calculationParam, Action<Int32, Int32, String> barraProgresso = null)
        {
            if (!distributionCalculations.Any())
                throw new Exception("Selecione as apurações que deseja distribuir!");

            Setting setting = _settingService.Get();

            var serviceLayerPayloadPaht = setting.ServiceLayerPayloadPath;
            var saveServiceLayerPayload = setting.SaveServiceLayerPayload;

            // The Service Layer must be enabled in both the stored settings and the injected
            // Service Layer settings, otherwise nothing is distributed.
            if (!setting.UseServiceLayer || !_serviceLayerSetting.UseServiceLayer)
                throw new ServiceLayerRequiredException();
            
            // The payload folder has to exist up front so that saving payloads cannot fail halfway
            // through a batch.
            if (saveServiceLayerPayload)
            {
                if (string.IsNullOrWhiteSpace(serviceLayerPayloadPaht))
                {
                    throw new ExportPathRequiredException();
                }
                else if (!Directory.Exists(serviceLayerPayloadPaht))
                {
                    throw new InvalidExportDirectoryException();
                }
            }

            var statusByPerformDistribution = new List<DistributionCalculationStatusEnum>
            {
                DistributionCalculationStatusEnum.Released
            };

            // Only Released calculations are distributed, and all others are skipped silently. If
            // none remain, the method returns an empty string without any error.
            var distributionByPerformDistribution = distributionCalculations.Where(x => statusByPerformDistribution.Contains(x.StatusEnum)).ToList();

            var contractIds = distributionByPerformDistribution.Select(x => x.ContractId).ToList();
            var contractLineIds = distributionByPerformDistribution.Select(x => x.ContractLineId).ToList();

            var contracts = GetContractByIds(contractIds);
            var contractLines = GetContractLinesByIds(contractLineIds);

            var distributionReleaseTypes = DBContractOne.GetAll<DistributionReleaseType>();

            var classifications = GetClassifications(distributionByPerformDistribution.GroupBy(b => b.ClassificationId).Select(x => x.Key).ToList());
            var companySourceList = GetServiceLayerUserCredentials(contracts.GroupBy(c => c.CompanyId).Select(x => x.Key).ToList());

            bool existsFieldUIbConta = _userFieldRepository.ColumnExists(TableOpch, UIbAliasConta);

            var distributionReleaseTypeBaseShared = distributionReleaseTypes.FirstOrDefault(x => x.TypeEnum == ReleaseTypeEnum.DistributionBaseShared);

            int total = distributionByPerformDistribution.Count;
            int progresso = 0;

            bool throwException = false;

            distributionByPerformDistribution.ForEach(dist =>
            {
                try
                {
                    progresso++;

                    if (barraProgresso != null)
                    {
                        barraProgresso(total, progresso, LanguageExtension.i18n("Aguarde... Realizando a distribuição da apuração [{0}] do contrato [{1} - {2}] na referência [{3}]", dist.Id, dist.ContractId, dist.CardName, $"{dist.ReferenceDate:dd/MM/yyyy}"));
                    }

                    // This is checked per item, so a missing bank account fails each calculation
                    // separately instead of stopping the whole batch.
                    if (!calculationParam.BankAccountId.IsValid() && calculationParam.GenerateSAPDocument)
                        throw new InvalidOperationException(LanguageExtension.i18n("Nenhuma conta bancária informada para gerar a distribuição da apuração Nº [{0}] do contrato [{1} - {2}]!", dist.Id, dist.ContractId, dist.CardName));

                    // A missing contract or line is replaced by an empty instance instead of
                    // throwing. The work further down then runs against default values.
                    var contract = contracts.FirstOrDefault(c => c.Id == dist.ContractId) ?? new Contract();

                    contract.FillContractUndertakings();
                    dist.Contract = contract;

                    var contractLine = contractLines.FirstOrDefault(c => c.Id == dist.ContractLineId) ?? new ContractLine();
                    dist.ContractLine = contractLine;

                    if (dist.ClassificationId == 0)
                        throw new Exception(LanguageExtension.i18n("Não foi localizado a classificação da apuração Nº [{0}], Contrato [{1}]", dist.Id, dist.ContractId));

                    GenerateHeaderDocument(dist, calculationParam, classifications, existsFieldUIbConta);
                    var saveValue = dist.GerarDocumento().FirstOrDefault();
                    Int32 docEntry = 0;
                    string banksId = string.Empty;
                    string bankAbsEntry = string.Empty;
                    string branchBank = string.Empty;
                    string bank = string.Empty;
                    string account = string.Empty;
                    string controlKeyBank = string.Empty;
                    string typeKey = string.Empty;

                    if (calculationParam.GenerateSAPDocument) // Quando não marcado apenas gera distribuição!
                    {
                        if (saveValue != null)
                        {
                            switch (saveValue.Target)
                            {
                                case Target.SQL:
                                    SAPbobsCOM.Documents documentPurchaseInvoice =
                                        (SAPbobsCOM.Documents)SboCompany.GetCompany().GetBusinessObject(BoObjectTypes.oPurchaseInvoices);

                                    int counterBank = 0;

                                    if (dist.TypePayment == (int)FromTypesEnum.Forn)
                                    {
                                        // The first beneficiary is dereferenced without a null
                                        // check, so a supplier-paid distribution with no
                                        // beneficiaries throws here and is recorded as a failure.
                                        banksId = $"'{dist.BankId},{dist.Beneficiaries.FirstOrDefault().BankId}'";                                        
                                        // With exactly one beneficiary that has no bank, only the
                                        // distribution's own bank is queried.
                                        if (dist.Beneficiaries.Count == 1 && dist.Beneficiaries.FirstOrDefault().BankId == null)
                                            banksId = $"'{dist.BankId}'";

                                        var responseBanks = _sboRepository.GetBankForBusinessPartnerBankAccount(banksId);

                                        // counterBank is the number of bank rows the query found
                                        // for the distribution's bank and the first beneficiary's
                                        // bank. It decides which loop index writes the header and
                                        // whether the liquidation-bank commit below runs.
                                        counterBank = Convert.ToInt32(_sboRepository.ExecuteScalar(responseBanks, false));

                                        ConfigurePaymentInformation(documentPurchaseInvoice, dist);
                                    }

                                    DistributionCalculationBeneficiary beneficiary = null;

                                    for (int f = 0; f < dist.Beneficiaries.Count; f++)
                                    {
                                        beneficiary = dist.Beneficiaries[f];

                                        // A beneficiary with no valid bank inherits the
                                        // distribution's bank, and this change is also written
                                        // back to the beneficiary object.
                                        if (!beneficiary.BankId.IsValid())
                                            beneficiary.BankId = dist.BankId;

                                        var recordSetCounter =
                                            _sboRepository.ExecuteSelect(
                                                _sboRepository.ReturnCounter(SAPbobsCOM.BoObjectTypes.oPurchaseInvoices), false);
                                        // DocNum comes from a counter query that is run again for
                                        // every beneficiary, so each beneficiary gets the counter
                                        // value current at that moment.
                                        if (_sboRepository.HasRecords(recordSetCounter, false))
                                            beneficiary.DocNum = Convert.ToInt32(recordSetCounter.Fields.Item("NumAtCard").Value);

                                        if (beneficiary.TipoPagto == (int)FromTypesEnum.Forn)
                                        {
                                            bankAbsEntry = (string)_sboRepository.ExecuteScalar(_sboRepository.GetBankForBusinessPartnerBankAccount($"'{beneficiary.BankId}'"), false);

                                            // The bank code may come back with a decimal part, for
                                            // example "237.0", so only the text before the first
                                            // dot is kept. It is then used to look up the bank and
                                            // account.
                                            string[] valores = bankAbsEntry.Split('.');
                                            bankAbsEntry = valores[0];

                                            branchBank = (string)_sboRepository.ExecuteScalar(_sboRepository.GetBankAvailableBranchByBpBankAccount("BnkCtlKey", Convert.ToInt32(beneficiary.BankId)), false);
                                            account = (string)_sboRepository.ExecuteScalar(_sboRepository.GetBpBank("Account", bankAbsEntry, branchBank), false);

                                            // Header fields are set only when the loop index
                                            // matches the bank count minus one, meaning on one
                                            // beneficiary at most. The unconditional assignments
                                            // below then set most of these fields again for every
                                            // supplier-paid beneficiary.
                                            if ((counterBank - 1) == f)
                                            {
                                                documentPurchaseInvoice.PaymentMethod = beneficiary.PaymentMethod.ConvertTo<string>();
                                                documentPurchaseInvoice.BPL_IDAssignedToInvoice = setting.BranchId;
                                                documentPurchaseInvoice.DocType = SAPbobsCOM.BoDocumentTypes.dDocument_Service;
                                                documentPurchaseInvoice.UserFields.Fields.Item("U_IB_Conta").Value = Convert.ToInt32(account);
                                                documentPurchaseInvoice.UserFields.Fields.Item("U_NR_Distrib").Value = beneficiary.Id.ConvertTo<object>();
                                                documentPurchaseInvoice.DocNum = beneficiary.DocNum;
                                                documentPurchaseInvoice.DocDate = dist.PostingDate;
                                                documentPurchaseInvoice.DocDueDate = dist.DueDate;
                                                documentPurchaseInvoice.NumAtCard = dist.Id.ToString();
                                            }
                                            else
                                            {
                                                documentPurchaseInvoice.BPChannelContact = counterBank - 1;
                                            }

                                            documentPurchaseInvoice.BPL_IDAssignedToInvoice = setting.BranchId;
                                            documentPurchaseInvoice.CardCode = dist.CardCode;
                                            documentPurchaseInvoice.CardName = dist.CardName;

                                            if (beneficiary.PaymentMethod.IsValid())
                                                documentPurchaseInvoice.PaymentMethod = beneficiary.PaymentMethod.ConvertTo<string>();

                                            documentPurchaseInvoice.Lines.BaseType = -1;
                                            controlKeyBank = (string)_sboRepository.ExecuteScalar(_sboRepository.GetBankAvailableBranchByBpBankAccount("BnkCtlKey", Convert.ToInt32(beneficiary.BankId)), false);

                                            int controlKeyBankNumber = 0;
                                            // A key that does not parse stays 0, so the branch
                                            // name is looked up with code "0" and the 260 check
                                            // below fails.
                                            int.TryParse(controlKeyBank, out controlKeyBankNumber);

                                            string branchBankName = _sboRepository.GetValueByCode(BanksAvailableBranchGeneral.Constants.TableName, BanksAvailableBranchGeneral.Constants.FieldFANTASY, controlKeyBankNumber.ToString());

                                            bank = _sboRepository.GetValueByCode(BankGeneral.Constants.TableName, BankGeneral.Constants.FieldFANTASY, bankAbsEntry);

                                            string bankString = $"Data Venc.: {dist.DueDate.ToString("dd/MM/yyyy")} - Distribuição {dist.Id} e NF {beneficiary.DocNum} - Quotista/Beneficiário Investidor {beneficiary.CardName} por intermédio {bank}-{branchBankName}.";

                                            string typeTransferToJson = (dist.FileFormat == 2) ? "I" : "C";
                                            // typeKey is still empty on the first beneficiary,
                                            // because it is assigned only after this line; later
                                            // beneficiaries get the value from the previous one.
                                            // File format 2 maps to "I", and every other format
                                            // maps to "C".
                                            string typeKeyJson = @"{""tpAut"":""" + typeKey + @""",""tipoTransf"":""" + typeTransferToJson + @"""}";

                                            GenerateHeaderDocument(dist, calculationParam, classifications, existsFieldUIbConta);

                                            typeKey = _sboRepository.GetValueByCode(nameof(_sboRepository.GetCodeBarTypes).Replace("Get", ""), "U_BarType", Convert.ToInt32(beneficiary.PaymentMethod));

                                            // Key 260 combined with a TED payment always forces
                                            // transfer type "C", whatever the file format is.
                                            if (controlKeyBankNumber == 260 && beneficiary.PaymentMethod == PaymentMethodEnum.Ted)
                                                typeKeyJson = @"{""tpAut"":""" + typeKey + @""",""tipoTransf"":""" + "C" + @"""}";

                                            documentPurchaseInvoice.PaymentMethod = beneficiary.PaymentMethod.ConvertTo<string>();
                                            documentPurchaseInvoice.UserFields.Fields.Item("U_NR_Distrib").Value = beneficiary.Id.ConvertTo<object>();
                                            documentPurchaseInvoice.UserFields.Fields.Item("U_IB_Conta").Value = Convert.ToInt32(account);
                                            documentPurchaseInvoice.NumAtCard = dist.Id.ToString();
                                            documentPurchaseInvoice.DocNum = beneficiary.DocNum;
                                            documentPurchaseInvoice.DocDate = dist.PostingDate;
                                            documentPurchaseInvoice.DocDueDate = dist.DueDate;
                                            documentPurchaseInvoice.DocObjectCode = SAPbobsCOM.BoObjectTypes.oPurchaseInvoices;
                                            documentPurchaseInvoice.Comments = bankString;
                                            documentPurchaseInvoice.UserFields.Fields.Item("U_GER_BoletoJSon").Value = typeKeyJson;
                                        }                                        

                                        // Line 0 is selected before each write, and Lines.Add then
                                        // appends a new line, so each beneficiary contributes one
                                        // line with its items' total.
                                        documentPurchaseInvoice.Lines.SetCurrentLine(0);
                                        documentPurchaseInvoice.Lines.BaseEntry = beneficiary.Id;
                                        // BaseLine is 0 for a beneficiary with one item and 1 for
                                        // a beneficiary with several items.
                                        documentPurchaseInvoice.Lines.BaseLine = beneficiary.Items.Count == 1 ? 0 : 1;
                                        documentPurchaseInvoice.Lines.LineTotal = Convert.ToDouble(beneficiary.Items.Sum(b => b.Valor).ConvertTo<decimal>());
                                        documentPurchaseInvoice.Lines.BaseType = 47;
                                        documentPurchaseInvoice.Lines.Add();
                                    }

                                    int expectedDocEntry = 0;

                                    expectedDocEntry =
                                            PerformDocumentInServiceLayer(companySourceList, dist,
                                                documentPurchaseInvoice, saveServiceLayerPayload, serviceLayerPayloadPaht);

                                    // A positive DocEntry means the Service Layer created the
                                    // invoice, so only the distribution link is written. Any other
                                    // result falls back to the DI API path below.
                                    if (expectedDocEntry > 0)
                                    {
                                        // beneficiary is the last one the loop visited, so only
                                        // that beneficiary's row is linked to the new DocEntry.
                                        dist.SetFieldValues(DBContractOne.CreateQuery(_sboRepository.UpdateTableDistribution("U_NR_Distrib", expectedDocEntry, dist.Id, beneficiary.Id)));
                                    }
                                    else
                                    {
                                        SboCompany.StartTransaction();

                                        var companyCreditCard = SboCompany.GetCompany();

                                        var documentPurchaseInvoiceAdd =
                                (SAPbobsCOM.Documents)companyCreditCard.GetBusinessObject(BoObjectTypes.oPurchaseInvoices);
                                        documentPurchaseInvoiceAdd.DocDate = dist.PostingDate;
                                        documentPurchaseInvoiceAdd.TaxDate = dist.PostingDate;
                                        documentPurchaseInvoiceAdd.DocType = BoDocumentTypes.dDocument_Service;

                                        ConfigurePaymentInformation(documentPurchaseInvoiceAdd, dist);

                                        string layoutout = dist.Contract.Undertakings.Select(c => c.Undertaking.PrefixcontractLayout).First();

                                        documentPurchaseInvoiceAdd.UserFields.Fields.Item("U_Layout_Out").Value = layoutout;

                                        // Copies the invoice built in the beneficiary loop into a
                                        // new object from a fresh company handle. The copy carries
                                        // the layout field and payment settings that were set on
                                        // the new object just above.
                                        docEntry = documentPurchaseInvoice.CopyToWithResult(documentPurchaseInvoiceAdd);
                                        beneficiary.TransactionId = 0;
                                        dist.SetFieldValues(
                                            DBContractOne.CreateQuery(_sboRepository.UpdateTableDistribution($"U_NR_Distrib", docEntry, dist.Id, beneficiary.Id)));

                                        var responseReturnDocEntry = _sboRepository.ReturnDocEntry(SAPbobsCOM.BoObjectTypes.oPurchaseInvoices, documentPurchaseInvoice.DocNum.ToString(), dist.PostingDate.ToString("yyyy-MM-dd"));
                                        // The DocEntry from CopyToWithResult is replaced by a
                                        // lookup on DocNum and posting date; if that lookup finds
                                        // nothing, docEntry becomes 0 and the check below throws.
                                        Int32.TryParse($"{_sboRepository.ExecuteScalar(responseReturnDocEntry, false)}", out docEntry);

                                        if (docEntry == 0)
                                            throw new Exception(LanguageExtension.i18n("Erro ao gerar a nota fiscal de compra! Docnum: [{0}], Contrato: [{1}], Apuração Nº: [{2}]",
                                                    documentPurchaseInvoice.DocNum,
                                                    dist.ContractId,
                                                    dist.Id
                                                ));

                                        documentPurchaseInvoice.GetByKey(docEntry);

                                        var updateDocNumFromPurchaseInvoice = _sboRepository.UpdateDocNumFromPurchaseInvoice(docEntry, beneficiary.DocNum.ToString());
                                        _sboRepository.ExecuteNonQuery(updateDocNumFromPurchaseInvoice);

                                        if (beneficiary.TipoPagto == (int)FromTypesEnum.Forn)
                                        {
                                            role_tryAgain(docEntry, documentPurchaseInvoiceAdd, LanguageExtension.i18n("Nota Fiscal Nº: {0} inserida com sucesso [DocEntry: {1}],Contrato: [{2}], Apuração Nº: [{3}].", documentPurchaseInvoice.DocNum, docEntry, dist.ContractId, dist.Id));

                                            // For supplier-paid beneficiaries the DI transaction
                                            // is committed here, before the XML check. A failure
                                            // in validateXmlIntOut therefore leaves the invoice in
                                            // place.
                                            SboCompany.EndTransaction(BoWfTransOpt.wf_Commit);

                                            validateXmlIntOut(dist.Id, docEntry);
                                        }

                                        // The second commit path runs only when the payment is to
                                        // a liquidation bank with payment group 2, and the bank
                                        // count equals the number of beneficiaries.
                                        if ((beneficiary.TipoPagto == (int)FromTypesEnum.LiquidationBank) && (documentPurchaseInvoice.PaymentGroupCode == 2) && (counterBank == dist.Beneficiaries.Count))
                                        {
                                            
                                            SboCompany.EndTransaction(BoWfTransOpt.wf_Commit);

                                                var responseDocEntry = _sboRepository.ReturnDocEntry(SAPbobsCOM.BoObjectTypes.oPurchaseInvoices, documentPurchaseInvoice.DocNum.ToString(), dist.PostingDate.ToString("yyyy-MM-dd"));
                                                Int32.TryParse($"{_sboRepository.ExecuteScalar(responseDocEntry, false)}", out docEntry);

                                            if (docEntry == 0)
                                                throw new Exception(
                                                LanguageExtension.i18n("Erro ao gerar a nota fiscal de compra! Docnum: [{0}], Contrato: [{1}], Apuração Nº: [{2}]",
                                                    documentPurchaseInvoice.DocNum,
                                                    dist.ContractId,
                                                    dist.Id
                                                ));

                                            var open = documentPurchaseInvoice.GetByKey(Int32.Parse(docEntry.ToString()));

                                            if (open)
                                            {
                                                // On this path DocNum is overwritten with the
                                                // distribution Id, whereas the supplier path uses
                                                // the beneficiary's DocNum.
                                                var updateDocNumFromPurchaseInvoice1 = _sboRepository.UpdateDocNumFromPurchaseInvoice(docEntry, dist.Id.ToString());
                                                _sboRepository.ExecuteNonQuery(updateDocNumFromPurchaseInvoice1);

                                                    role_tryAgain(docEntry, documentPurchaseInvoiceAdd, LanguageExtension.i18n("Nota Fiscal Nº: {0} inserida com sucesso [DocEntry: {1}],Contrato: [{2}], Apuração Nº: [{3}].", documentPurchaseInvoice.DocNum, docEntry, dist.ContractId, dist.Id));

                                                validateXmlIntOut(dist.Id, docEntry);
                                            }
                                        }

                                    }

                                    break;
                                case Target.API:
                                    throw new InvalidOperationException(LanguageExtension.i18n("Não implementado! Transação inválida para contrato apuração Nº [{0}] do contrato [{1} - {2}]!", dist.Id, dist.ContractId, dist.CardName));
                            }
                        }
                    }
                    
                    dist.CalculationUser = _userName;
                    dist.CalculationDate = DateTime.Now;
                    dist.StateRecord = eState.Update;
                    // Without an SAP document the status jumps straight to Accounted; with one it
                    // becomes Distributed. This also happens when saveValue is null and no invoice
                    // was created.
                    dist.StatusEnum = calculationParam.GenerateSAPDocument ? DistributionCalculationStatusEnum.Distributed : DistributionCalculationStatusEnum.Accounted;
                    dist.Update();
                }
                catch (Exception e)
                {
                    // Each failure is logged and the loop carries on, so the other distributions
                    // still get processed. Any single failure turns into
                    // IncompleteDistributionException at the end.
                    throwException = true;
                    SboErrorMessage.SetError(e);
                }
            });

            if (throwException)
                throw new IncompleteDistributionException();

            return await Task.FromResult(string.Empty);
        }
#endif

        private void SaveFile(string fileContent, string folderPath, string fileName)
        {
            try
            {
                _fileHelper.SaveFile(folderPath, fileName, fileContent);
            }
            catch (Exception ex)
            {
                throw new Exception($"Erro ao salvar o arquivo XML: {ex.Message}");
            }
        }

        private List<Sbo.BusinessPartnerBankAccounts.BusinessPartnerBankAccount> GetBusenessPartnerBankAccount(List<int> abstractIds)
        {
            var obj = new Sbo.BusinessPartnerBankAccounts.BusinessPartnerBankAccount(_companyDb);
            var query = new TableQuery(obj, true, "BP_ACC");

            query.Where.Add(new QueryParam(obj.Collumns[Sbo.BusinessPartnerBankAccounts.BusinessPartnerBankAccount.FieldsName.AbsEntry], eCondition.In, abstractIds));
            return obj.FillCollection<Sbo.BusinessPartnerBankAccounts.BusinessPartnerBankAccount>(query);
        }

        private List<Undertakings.Products.UndertakingProducts.UndertakingProductBeneficiary> GetUndertakingProductBeneficiaryBy(List<int> beneficiarysIds)
        {
            var obj = DBContractOne.CreateObject<Undertakings.Products.UndertakingProducts.UndertakingProductBeneficiary>();
            var query = new TableQuery(obj, true, "BN");

            query.Where.Add(new QueryParam(obj.Collumns[Undertakings.Products.UndertakingProducts.UndertakingProductBeneficiary.FieldsName.Id], eCondition.In, beneficiarysIds));
            return obj.FillCollection<Undertakings.Products.UndertakingProducts.UndertakingProductBeneficiary>(query);
        }

        /// <summary>
        /// Cancels the purchase invoices linked to each Distributed calculation and returns the
        /// calculation to Released, inside one DI transaction and one ambient transaction per
        /// calculation. Unlike distribution, the first failure rolls back and aborts the remaining
        /// items.
        /// </summary>
        public string UndoPerformDistributionOfDistributionCalculations(List<DistributionCalculation> distributionCalculations, Action<Int32, Int32, String> barraProgresso = null, bool cancelOnDocDate = false)
        {
            if (!distributionCalculations.Any())
                throw new Exception(LanguageExtension.i18n("Selecione as apurações para desfazer a distribuição."));

            var statusByUndoRelease = new List<DistributionCalculationStatusEnum>
            {
                DistributionCalculationStatusEnum.Distributed
            };

            var distributionByUndoDistribution = distributionCalculations.Where(x => statusByUndoRelease.Contains(x.StatusEnum)).ToList();

            if (!distributionByUndoDistribution.Any())
            {
                return LanguageExtension.i18n("Nenhuma apuração selecionada está disponível para desfazer a distribuição.");
            }

            var total = distributionByUndoDistribution.Count;
            var progresso = 0;

            distributionByUndoDistribution.ForEach(dist =>
            {
                try
                {
                    progresso++;

                    if (barraProgresso != null)
                    {
                        barraProgresso(total, progresso, LanguageExtension.i18n("Aguarde... Desfazendo a distribuição da apuração [{0}] do contrato [{1} - {2}] na referencia [{3}]", dist.Id, dist.ContractId, dist.CardName, $"{dist.ReferenceDate:dd/MM/yyyy}"));
                    }

                    // Only beneficiaries of the shared-base release type that still hold a
                    // DocEntry have invoices to cancel.
                    var listDistributionCalculationBeneficiaryPurchaseInvoice = GetDistributionCalculationBeneficiaryByDistributionId(dist.Id, new List<int>
                    {
                        BaseReleaseTypeEnum.DistributionBaseShared.To<int>()
                    }).Where(x => x.DocEntry > 0).ToList();

                    using (var trans = TransManager.GetTrans())
                    {
                        // An open DI transaction is reused instead of started, and the commit
                        // below still closes it.
                        if (!SboCompany.InTransaction)
                            SboCompany.StartTransaction();

                        listDistributionCalculationBeneficiaryPurchaseInvoice.ForEach(benef =>
                        {
                            CancelPurchaseInvoice(cancelOnDocDate, benef);
                        });

                        dist.CalculationUser = _userName;
                        dist.CalculationDate = DateTime.Now;
                        dist.StateRecord = eState.Update;
                        dist.StatusEnum = DistributionCalculationStatusEnum.Released;

                        dist.Update();

                        if (SboCompany.InTransaction)
                            SboCompany.EndTransaction(BoWfTransOpt.wf_Commit);
                        
                        // The ambient transaction is completed only after the DI commit, so a
                        // failed commit leaves the database update uncompleted.
                        trans.Complete();
                    }
                }
                catch (System.Exception)
                {
                    if (SboCompany.InTransaction)
                        SboCompany.EndTransaction(BoWfTransOpt.wf_RollBack);

                    throw;
                }
            });

            return string.Empty;
        }

        /// <summary>
        /// Cancels a single invoice and clears its DocEntry and DocType, so that running the undo
        /// again does nothing for that beneficiary. cancelOnDocDate is passed through to decide the
        /// cancellation date.
        /// </summary>
        private void CancelPurchaseInvoice(bool cancelOnDocDate, DistributionCalculationBeneficiary benef)
        {
            if (benef.DocEntry <= 0)
                return;

            _sboRepository.AddCancellation(SAPbobsCOM.BoObjectTypes.oPurchaseInvoices, benef.DocEntry, LanguageExtension.i18n("Erro ao cancelar a nota fiscal Nº [{0}] no SAP.", benef.DocEntry), cancelOnDocDate);

            benef.DocEntry = 0;
            benef.DocType = 0;
            benef.UserChange = _userName;
            benef.DateChange = DateTime.Now;
            benef.StateRecord = eState.Update;

            benef.Update();          
        }

        /// <summary>
        /// Builds the journal entries and prejudice records without posting them. Only Distributed
        /// or Accounted calculations can be previewed.
        /// </summary>
        public Tuple<List<IDistributionAccounting>, List<DistributionCalculationPrejudice>> PreviewDistributionAccounting(DistributionCalculation distributionCalculation, IDistributionCalculationParam calculationParam)
        {

            if (distributionCalculation == null)
                throw new Exception(LanguageExtension.i18n("Selecione a Apuração para visualizar a contabilização."));

            var statusByPerformDistribution = new List<DistributionCalculationStatusEnum>
            {
                DistributionCalculationStatusEnum.Distributed,
                DistributionCalculationStatusEnum.Accounted
            };

            if (!statusByPerformDistribution.Contains(distributionCalculation.StatusEnum))
            {
                throw new Exception(LanguageExtension.i18n("Apuração com status [{0}] não disponível para visualizar a contabilização.", distributionCalculation.StatusEnum.GetEnumDescription()));
            }

            var contractIds = new List<int>() { distributionCalculation.ContractId };
            var contractLineIds = new List<int>() { distributionCalculation.ContractLineId };

            var contracts = GetContractByIds(contractIds);
            var contractLines = GetContractLinesByIds(contractLineIds);

            var listContractLineDistributionAccountings = _contractLineDistributionValueService.GetContractLineDistributionAccountingByLineIds(contractLineIds);

            var accountingScenarioIds = listContractLineDistributionAccountings.Select(x => x.AccountingScenarioId).ToList();

            if (!accountingScenarioIds.Any())
            {
                throw new Exception(LanguageExtension.i18n("Nenhum cenário contábil vinculado ao contrato foi encontrado para realizar a contabilização."));
            }

            var listAccountingScenario = GetAccountingScenarioByIds(accountingScenarioIds);

            var accountingsReturn = GetDistributionAccounting(calculationParam, contracts, distributionCalculation, contractLines, listContractLineDistributionAccountings, listAccountingScenario);

            return accountingsReturn;
        }

        /// <summary>
        /// Posts one journal entry per accounting item for each Distributed calculation and stores
        /// the accounting and prejudice rows. Any error aborts the whole batch, and entries that
        /// were already posted stay.
        /// </summary>
        public string PerforAccountingOfDistributionCalculations(List<DistributionCalculation> distributionCalculations, IDistributionCalculationParam calculationParam, Action<Int32, Int32, String> barraProgresso = null)
        {
            if (!distributionCalculations.Any())
                throw new Exception(LanguageExtension.i18n("Selecione as Apurações para fazer a contabilização."));

            var statusByPerformDistribution = new List<DistributionCalculationStatusEnum>
            {
                DistributionCalculationStatusEnum.Distributed
            };

            var distributionByPerformDistribution = distributionCalculations.Where(x => statusByPerformDistribution.Contains(x.StatusEnum)).ToList();

            var contractIds = distributionByPerformDistribution.Select(x => x.ContractId).ToList();
            var contractLineIds = distributionByPerformDistribution.Select(x => x.ContractLineId).ToList();

            var contracts = GetContractByIds(contractIds);
            var contractLines = GetContractLinesByIds(contractLineIds);

            var listContractLineDistributionAccountings = _contractLineDistributionValueService.GetContractLineDistributionAccountingByLineIds(contractLineIds);

            var accountingScenarioIds = listContractLineDistributionAccountings.Select(x => x.AccountingScenarioId).ToList();

            if (!accountingScenarioIds.Any())
            {
                throw new Exception(LanguageExtension.i18n("Nenhum cenário contábil vinculado ao contrato foi encontrado para realizar a contabilização."));
            }

            var listAccountingScenario = GetAccountingScenarioByIds(accountingScenarioIds);

            var total = distributionByPerformDistribution.Count;
            var progresso = 0;

            distributionByPerformDistribution.ForEach(dist =>
            {
                try
                {
                    progresso++;

                    if (barraProgresso != null)
                    {
                        barraProgresso(total, progresso, LanguageExtension.i18n("Aguarde... Realizando a contabilização da apuração [{0}] do contrato [{1} - {2}] na referência [{3}]", dist.Id, dist.ContractId, dist.CardName, $"{dist.ReferenceDate:dd/MM/yyyy}"));
                    }

                    var accountingReturn = GetDistributionAccounting(calculationParam, contracts, dist, contractLines, listContractLineDistributionAccountings, listAccountingScenario);

                    var listDistributionCalculationAccounting = new List<DistributionCalculationAccounting>();

                    accountingReturn.Item1.ForEach(distributionAccounting =>
                    {

                        // Debit and credit are compared after both have been rounded to 2
                        // decimals, so any difference in cents rejects the entry before it is
                        // posted.
                        if (distributionAccounting.TotalDebit != distributionAccounting.TotalCredit)
                        {
                            throw new Exception(LanguageExtension.i18n("Erro: Total de Débito [{0}] Diferente do Total de Crédito [{1}] para a contabilização da Apuração Nº [{2}]", $"{distributionAccounting.TotalDebit:N2}", $"{distributionAccounting.TotalCredit:N2}", dist.Id));
                        }

                        if (!distributionAccounting.Lines.Any())
                        {
                            throw new Exception(LanguageExtension.i18n("Erro: Nenhuma configuração encontrada para o cenário de contabilização [{0}] para contabilização do empreendimento [{1}] da apuração Nº [{2}]", distributionAccounting.Scenario, distributionAccounting.UndertakingId, dist.Id));
                        }

                        var transactionId = CreateAccountingEntryForDistribution(distributionAccounting);

                        var distributionCalculationAccounting = GetDistributionCalculationAccounting(dist, distributionAccounting, transactionId);

                        listDistributionCalculationAccounting.Add(distributionCalculationAccounting);

                        // Only the first journal entry's id is kept on the calculation, and the
                        // other ids are stored in the accounting rows.
                        if (dist.TransactionId <= 0)
                        {
                            dist.TransactionId = transactionId;
                        }

                        dist.CalculationUser = _userName;
                        dist.CalculationDate = DateTime.Now;
                        dist.StateRecord = eState.Update;
                        dist.StatusEnum = DistributionCalculationStatusEnum.Accounted;

                        dist.Update();
                    });

                    accountingReturn.Item2.ForEach(prejudice =>
                    {
                        prejudice.Add();
                    });

                    listDistributionCalculationAccounting.ForEach(accounting =>
                    {
                        accounting.Add();
                    });
                }
                catch (Exception ex)
                {
                    // Rethrowing only the message drops the original exception type and stack
                    // trace.
                    throw new Exception(ex.Message);
                }
            });

            return string.Empty;
        }

        private DistributionCalculationAccounting GetDistributionCalculationAccounting(DistributionCalculation distributionCalculation, IDistributionAccounting distributionAccounting, int transactionId)
        {
            var distributionCalculationAccounting = DBContractOne.CreateObject<DistributionCalculationAccounting>();

            distributionCalculationAccounting.DistributionId = distributionAccounting.DistributionId;
            distributionCalculationAccounting.UndertakingId = distributionAccounting.UndertakingId;
            distributionCalculationAccounting.Scenario = distributionAccounting.Scenario;
            distributionCalculationAccounting.TransactionId = transactionId;
            distributionCalculationAccounting.ReferenceDate = distributionCalculation.ReferenceDate;
            distributionCalculationAccounting.AccountingValue = distributionAccounting.TotalDebit;

            return distributionCalculationAccounting;
        }

        /// <summary>
        /// Builds, for each undertaking of the contract, the journal entry of the accounting
        /// scenario whose type matches the undertaking's result (profit or loss, accounting or
        /// financial), and the prejudice records of the undertakings with an accounting or
        /// financial loss, dated at the end of the month after the reference date.
        /// </summary>
        private Tuple<List<IDistributionAccounting>, List<DistributionCalculationPrejudice>> GetDistributionAccounting(IDistributionCalculationParam calculationParam, List<Contract> contracts, DistributionCalculation distribution, List<ContractLine> contractLines, List<ContractLineDistributionAccounting> listContractLineDistributionAccountings, List<AccountingScenario> listAccountingScenario)
        {
            var contract = contracts.FirstOrDefault(c => c.Id == distribution.ContractId) ?? new Contract();
            var contractLine = contractLines.FirstOrDefault(c => c.Id == distribution.ContractLineId) ?? new ContractLine();

            var scenarioIdsOfContractLine = listContractLineDistributionAccountings.Where(x => x.ContractLineId == distribution.ContractLineId).Select(x => x.AccountingScenarioId).ToList();
            var accountingScenarioOfDistribution = listAccountingScenario.Where(x => scenarioIdsOfContractLine.Contains(x.Id)).ToList();

            if (!accountingScenarioOfDistribution.Any())
            {
                throw new Exception(LanguageExtension.i18n("Nenhum cenário de contabilização encontrado vinculado na linha do contrato [{0}], para contabilização da apuração Nº [{1}]", contract.Id, distribution.Id));
            }

            contractLine.FillDistributionValues();
            contract.FillContractUndertakings();
            distribution.FillDistributionCalculationsRelease();

            var undertakings = GetUndertakings(contract);

            var releaseTypeFixedRentIds = DBContractOne
                .GetAll<DistributionReleaseType>(new KeyValuePair<string, object>(DistributionReleaseType.FieldsName.Type, ReleaseTypeEnum.FixedRent.To<int>()))
                .Select(x => x.Id).ToList();

            var distributionReleaseAccountingProfitOrLoss = distribution.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == BaseReleaseTypeEnum.AccountingProfitOrLoss.To<int>());
            var distributionReleaseFinancialProfitOrLoss = distribution.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == BaseReleaseTypeEnum.FinancialProfitOrLoss.To<int>());
            var distributionReleaseFixedRent = distribution.DistributionCalculationsRelease.FirstOrDefault(x => releaseTypeFixedRentIds.Contains(x.DistributionReleaseTypeId));

            var distributionAccountings = new List<IDistributionAccounting>();
            var listDistributionCalculationPrejudice = new List<DistributionCalculationPrejudice>();

            // The undertaking index follows the same numbering as the release values: 1-based,
            // counting only the contract undertakings that are found.
            var underIndex = 0;
            contract.Undertakings.ForEach(under =>
            {
                var undertaking = undertakings.FirstOrDefault(x => x.Id == under.UndertakingId);
                if (undertaking == null) return;

                var scenarioType = GetScenarioTypeOfDistribution(distribution, ++underIndex);
                var scenario = accountingScenarioOfDistribution.FirstOrDefault(x => x.TypeEnum == scenarioType);
                if (scenario == null)
                    throw new Exception(LanguageExtension.i18n("Não foi encontrato o cenário de contabilização do tipo [{0}] vinculado na linha do contrato [{1}], para contabilização do empreendimento[{2} - {3}] da apuração Nº [{4}]",
                        scenarioType.GetEnumDescription(), contract.Id, undertaking.Code, undertaking.Name, distribution.Id));

                scenario.FillLines();

                // The loss is dated on the last day of the month after the reference date.
                var prejudiceDate = distribution.ReferenceDate.AddMonths(1).LastDayOfMonth().LastHour();

                // Accounting loss: the fixed rent of the undertaking is added to its result.
                var profitValue = GetUndertakingCalculatedValue(distributionReleaseAccountingProfitOrLoss, underIndex);
                var prejudiceFixedRent = distributionReleaseFixedRent != null ? GetUndertakingCalculatedValue(distributionReleaseFixedRent, underIndex) : 0;
                if (distributionReleaseAccountingProfitOrLoss?.Accumulated < 0)
                {
                    profitValue += prejudiceFixedRent;
                    if (Math.Abs(profitValue) > 0)
                        listDistributionCalculationPrejudice.Add(CreatePrejudice(distribution, contractLine, under.UndertakingId, distributionReleaseAccountingProfitOrLoss, profitValue, prejudiceDate, ReleaseTypeEnum.AccountingLossPastPeriods));
                }

                // Financial loss.
                var prejudiceFinancial = GetUndertakingCalculatedValue(distributionReleaseFinancialProfitOrLoss, underIndex);
                if (distributionReleaseFinancialProfitOrLoss?.Accumulated < 0 && Math.Abs(prejudiceFinancial) > 0)
                    listDistributionCalculationPrejudice.Add(CreatePrejudice(distribution, contractLine, under.UndertakingId, distributionReleaseFinancialProfitOrLoss, prejudiceFinancial, prejudiceDate, ReleaseTypeEnum.FinancialLossPastPeriods));

                distributionAccountings.Add(GetDistributionAccounting(distribution, scenario, contract, contractLine, calculationParam, underIndex, under));
            });

            return new Tuple<List<IDistributionAccounting>, List<DistributionCalculationPrejudice>>(distributionAccountings, listDistributionCalculationPrejudice);
        }

        /// <summary>
        /// A prejudice of the undertaking, on the release type of past-period losses of the given
        /// kind configured on the contract line.
        /// </summary>
        private DistributionCalculationPrejudice CreatePrejudice(DistributionCalculation distribution, ContractLine contractLine, int undertakingId,
            DistributionCalculationRelease release, decimal value, DateTime referenceDate, ReleaseTypeEnum priorLossType)
        {
            var distributionReleaseType = GetReleaseTypeOfPriorLoss(contractLine, undertakingId, priorLossType);

            var distributionCalculationPrejudice = DBContractOne.CreateObject<DistributionCalculationPrejudice>();
            distributionCalculationPrejudice.DistributionCalculationReleaseId = release.Id;
            distributionCalculationPrejudice.PrejudiceValue = value;
            distributionCalculationPrejudice.Description = $"{distributionReleaseType.Name} - {distribution.ReferenceDate:dd/MM/yyyy}";
            distributionCalculationPrejudice.ReferenceDate = referenceDate;
            distributionCalculationPrejudice.DistributionReleaseTypeId = distributionReleaseType.Id;
            distributionCalculationPrejudice.ContractLineId = contractLine.Id;
            distributionCalculationPrejudice.ContractId = contractLine.ContractId;
            distributionCalculationPrejudice.UndertakingId = undertakingId;

            return distributionCalculationPrejudice;
        }

#if false // A repeat of GetDistributionAccounting on members this project does not have; the copy built is the one above.
        private Tuple<List<IDistributionAccounting>, List<DistributionCalculationPrejudice>> GetDistributionAccounting(IDistributionCalculationParam calculationParam, List<Contract> contracts, DistributionCalculation distribution, List<ContractLine> contractLines, List<ContractLineDistributionAccounting> listContractLineDistributionAccountings, List<AccountingScenario> listAccountingScenario)
        {
            var contract = contracts.FirstOrDefault(c => c.Id == distribution.ContractId) ?? new Contract();

            var contractLine = contractLines.FirstOrDefault(c => c.Id == distribution.ContractLineId) ?? new ContractLine();

            var contractLineDistributionAccountingOfContractLine = listContractLineDistributionAccountings.Where(x => x.ContractLineId == distribution.ContractLineId);
            var accountingScenarioOfDistribution = listAccountingScenario
                .Where(x => x.Id.EqualsIgnoreCase(contractLineDistributionAccountingOfContractLine.Select(x => x.AccountingScenarioId).ToList())).ToList();

            contractLine.FillDistributionValues();

            if (!accountingScenarioOfDistribution.Any())
            {
                throw new Exception(LanguageExtension.i18n("Nenhum cenário de contabilização encontrado vinculado na linha do contrato [{0}], para contabilização da apuração Nº [{1}]", contract.Id, distribution.Id));
            }

            contract.FillContractUndertakings();

            var distributionAccountings = new List<IDistributionAccounting>();

            distribution.FillDistributionCalculationsRelease();

            var undertakings = GetUndertakings(contract);

            var distributionReleaseFinancialProfitOrLoss =
                distribution.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == 8);

            var distributionReleaseAccountingProfitOrLoss =
                distribution.DistributionCalculationsRelease.FirstOrDefault(x => x.DistributionReleaseTypeId == 4);

            var releaseTypeFixedRentIds = DBContractOne
                .GetAll<DistributionReleaseType>(new KeyValuePair<string, object>(DistributionReleaseType.FieldsName.Type, 10))
                .Select(x => x.Id);

            var distributionReleaseFixedRent = distribution.DistributionCalculationsRelease
                .FirstOrDefault(x => releaseTypeFixedRentIds.Contains(x.DistributionReleaseTypeId));

            var listDistributionCalculationPrejudice = new List<DistributionCalculationPrejudice>();
            var underIndex = 0;

            contract.Undertakings.ForEach(undert =>
            {
                decimal valueDistributionByUndertaking = default;
                decimal valueDistributionByUndertakingBaseOrigin = default;

                var distributionRelease = distribution.DistributionCalculationsRelease
                    .FirstOrDefault(d => d.UndertakingId == undert.UndertakingId) ?? new DistributionCalculationRelease();

                var groupReleaseValues = distribution.DistributionCalculationsRelease
                    .GroupBy(x => x.UndertakingId);

                // The proportion counts as equal when the largest number of releases for a single
                // undertaking equals the number of undertakings. For example, 2 undertakings with
                // 2 releases each gives 2 == 2.
                var equalityProportion = groupReleaseValues.Select(x => x.Count()).Max() == groupReleaseValues.Count();
                var isProportionTotalDifferent = true;
                var isProportionTotal = false;
                var valueDistributionByBeneficiary = (decimal?)null;

                foreach (var accounting in accountingScenarioOfDistribution.ToList())
                {

                    var distributionAccounting = DistributionAccountingFactory.Create(accounting.Id);
                    var contractLineDistributionAccouting = contractLineDistributionAccountingOfContractLine.FirstOrDefault(line => line.AccountingScenarioId == distributionAccounting.AccountingScenarioId);

                    if (contractLineDistributionAccouting == null)
                        throw new InvalidOperationException(LanguageExtension.i18n("Conta do cenário contábil [{0}] dos valores distribuídos não encontrado para contabilizar o empreendimento [{1}] da apuração Nº [{2}].", accounting.Name, distributionAccounting.UndertakingId, distribution.Id));

                    if (contractLineDistributionAccouting.AccountId <= 0 && !accounting.ExecuteProcedure)
                        throw new InvalidOperationException(LanguageExtension.i18n("Não foi informado uma conta do cenário contábil [{0}] para contabilizar o empreendimento [{1}] da apuração Nº [{2}].", accounting.Name, distributionAccounting.UndertakingId, distribution.Id));

                    valueDistributionByUndertaking = distributionRelease.GrossValue;

                    var percentAjust = default(decimal);
                    // Rounding adjustment applies only to the company code Cobradora.
                    var validateValue = SboDBParams.GetInstance().Codigo == CompanyCode.Cobradora;
                    contract.Undertakings.ForEach(und =>
                    {
                        percentAjust += und.PercentLiberation;
                    });

                    if (validateValue)
                    {
                        if (accounting.IsDistributionValuesOriginBase)
                            distribution.DistributionCalculationsRelease.ForEach(distlease =>
                            {
                                valueDistributionByUndertakingBaseOrigin += distlease.BaseValue;
                            });
                        else
                            valueDistributionByUndertakingBaseOrigin = (decimal)distribution.DistributionValue;

                        // Expected share is the base times 1/KeysCount for equal proportion,
                        // otherwise times the undertaking's release percentage. For example, a
                        // base of 1000 with KeysCount 3 gives 333.33…, and a gross of 333.34
                        // leaves an ajustTax of 0.0066….
                        var resulado = valueDistributionByUndertakingBaseOrigin * (accounting.IsEqualityProportion ? (1 / (decimal)undert.KeysCount) : undert.PercentLiberation);
                        var ajustTax = valueDistributionByUndertaking - resulado;

                        // The difference is absorbed only when it is within LimitaAjPROPORCAO and
                        // the summed percentages, spread over the keys, differ from an even share.
                        // The edited-regime setting replaces this rule.
                        var hasDifference = ((accounting.IsEqualityProportion) && (Math.Abs(ajustTax) <= CommonsSettings.LimitaAjPROPORCAO) && (((percentAjust / undert.KeysCount) != (1 / (decimal)undert.KeysCount))));


                        var editedReg = SboDBParams.PropertyCSF(eDBProperties.DistribEditedRegime);
                        if (editedReg)
                        {
                            hasDifference = ((resulado != valueDistributionByUndertaking) && (Math.Abs(ajustTax) <= CommonsSettings.LimitaAjPROPORCAO) && (percentAjust != 1));
                        }
                        if (hasDifference)
                            valueDistributionByUndertaking += ajustTax;

                        if (isProportionTotalDifferent && accounting.IsEqualityProportion)
                        {
                            if ((!equalityProportion || valueDistributionByUndertaking == 0) && (percentAjust == 1))
                                valueDistributionByUndertaking = resulado;

                            if (equalityProportion && valueDistributionByUndertaking != 0 && (percentAjust == 1))
                            {
                                // In the equal-proportion case the first undertaking keeps the
                                // rounding difference and is remembered in underIndex, while every
                                // later undertaking gets exactly the computed share.
                                if (underIndex == 0)
                                {
                                    valueDistributionByUndertaking += ajustTax;
                                    underIndex = undert.UndertakingId;
                                }
                                else
                                    valueDistributionByUndertaking = resulado;

                            }
                        }
                    }

                    #region Busca valores por empreendimento caso tenha percentual de Liberação abaixo de 100% na linha
                    if (calculationParam.IsByHorizontalProportion)
                    {
                        valueDistributionByBeneficiary = contractLine.BenefactorValues
                            .Where(x => x.ContractUndertakingId == undert.Id)
                            .Sum(x => x.Value);

                        // Sum over a nullable sequence returns 0 when nothing matches, never null,
                        // so this continue does not skip the scenario.
                        if (valueDistributionByBeneficiary == null)
                            continue;

                        var isFixedRentWithShare =
                            releaseTypeFixedRentIds.Contains(distributionRelease.DistributionReleaseTypeId) &&
                            distributionRelease.Description.IsValid();

                        // Regra verifica se o percentual de aluguel distribuido precisa ser recalculado no empreendimento.
                        // Como o valor distribuido para os benefeciarios do CP, poderá ser diferente do valor distribuido para o empreendimento.
                        if ((valueDistributionByUndertaking != valueDistributionByBeneficiary || isFixedRentWithShare)
                            && !accounting.IsEqualityProportion)
                        {
                            // The beneficiary's share of the distribution value is applied to this
                            // undertaking's base. For example, 400 / 1000 gives 0.4, and a base of
                            // 500 gives 200.
                            var percentDistributionValues = (decimal)valueDistributionByBeneficiary / distribution.DistributionValue;

                            if (isFixedRentWithShare)
                            {
                                // Fixed rent with a description uses the percentage from the
                                // parameters, so 25 becomes 0.25.
                                percentDistributionValues = (decimal)calculationParam.FixedRentPercentage / 100;
                            }

                            var percentCalculated = Convert.ToDecimal(distributionRelease.BaseValue) * percentDistributionValues;

                            var difference = Convert.ToDecimal(valueDistributionByUndertaking) - percentCalculated;

                            if (difference > 0)
                            {
                                var hasDifferenceUndertakingBeneficiary = (valueDistributionByUndertaking != valueDistributionByBeneficiary || isFixedRentWithShare);

                                isProportionTotalDifferent = hasDifferenceUndertakingBeneficiary && difference <= CommonsSettings.LimitaAjPROPORCAO;
                                valueDistributionByUndertaking = Convert.ToDecimal(percentCalculated);
                            }
                        }
                    }

                    if (accounting.IsEqualityProportion)
                    {
                        isProportionTotal = false;
                    }
                    var totalbase = 0.0M;
                    contract.Undertakings.ForEach(und =>
                    {
                        totalbase += und.PercentLiberation;
                    });
                    var decLib = 0.0M;
                    contract.Undertakings.ForEach(und =>
                    {
                        var DistriLibRelease = distribution.DistributionCalculationsRelease.FirstOrDefault(d => d.UndertakingId == und.UndertakingId);
                        // The loop ends holding the gross value of the last undertaking only, and
                        // it throws if that undertaking has no release.
                        decLib = (decimal)DistriLibRelease.GrossValue;
                    });
                    // With no gross value, the amount is split evenly, for example 900 across 3
                    // undertakings gives 300 each.
                    if (decLib == 0 && (accounting.IsEqualityProportion || totalbase > 1))
                        valueDistributionByUndertaking = distribution.DistributionValue / (decimal)contract.Undertakings.Count;
                    #endregion
                    decimal settingsValuePercentage = distributionAccounting.ConfigurationPercentage();

                    distributionAccounting.UndertakingId = undert.UndertakingId;
                    distributionAccounting.TransactionTypeId = (DistributionReleaseTypeEnum)distributionRelease.DistributionReleaseTypeId;
                    distributionAccounting.CreditAccount = contractLineDistributionAccouting.AccountId;
                    // Credit uses the origin base, which is 0 unless the Cobradora branch above
                    // ran.
                    distributionAccounting.TotalCredit = Math.Round(valueDistributionByUndertakingBaseOrigin * settingsValuePercentage, 2);
                    distributionAccounting.TotalDebit = Math.Round(valueDistributionByUndertaking, 2);
                    distributionAccounting.BaseValue = Math.Round(distributionRelease.BaseValue * settingsValuePercentage, 2);
                    distributionAccounting.OriginValue = valueDistributionByUndertakingBaseOrigin;
                    distributionAccounting.GrossValue = valueDistributionByUndertaking;

                    distributionAccounting.DistributionId = distribution.Id;
                    distributionAccounting.ContractId = contract.Id;
                    distributionAccounting.ContractLineId = contractLine.Id;
                    distributionAccounting.RentTypeId = contract.RentTypeId;
                    var codfunc = contract.Undertakings.Select(c => c.Undertaking.PrefixcontractLayout).First();
                    distributionAccounting.CodFunc = codfunc;
                    distributionAccounting.DocumentDate = distribution.ReferenceDate;

                    if (distributionReleaseFixedRent != null)
                        distributionAccounting.CashIncome = distributionReleaseFixedRent.GrossValue;

                    if (distributionReleaseFinancialProfitOrLoss != null)
                        distributionAccounting.GrossValue += Math.Round(distributionReleaseFinancialProfitOrLoss.GrossValue * settingsValuePercentage, 2);

                    if (distributionReleaseAccountingProfitOrLoss != null)
                        distributionAccounting.GrossValue = distributionReleaseAccountingProfitOrLoss.GrossValue;

                    distributionAccounting.PredecerssorId = distribution.Id;

                    var emp = undertakings.Where(w => w.Id == undert.UndertakingId).First();
                    if (emp.ProfitSharing != null)
                        distributionAccounting.ProfitSharing = (decimal)emp.ProfitSharing;


                    var balanceShared = CalculateApuracaoImbalance(distribution, calculationParam);
                    if (balanceShared != 0)
                    {
                        var percentDist = distribution.DistributionCalculationsRelease
                            .Where(a => a.Description == "Distribuição Base Auxiliar")
                            .First().PercentValue;

                        // The imbalance is spread by the percentage of the "Distribuição Base
                        // Auxiliar" release; First throws if that release does not exist.
                        valueDistributionByUndertaking = balanceShared * (Decimal)percentDist / 100;
                        distributionAccounting.BalanceAmount = valueDistributionByUndertaking;
                    }


                    if (accounting.IsEqualityProportion)
                    {
                        // Under equal proportion an item is added only when profit sharing exceeds
                        // the release percentage. isProportionTotal is always false by this point.
                        if (emp.ProfitSharing > undert.PercentLiberation || isProportionTotal)
                        {
                            personalizeAccountingGenerationByCalc(distributionAccounting, contractLine, distribution, calculationParam, distribution.PredecessorType == 2 || undertakings.Count > 1);

                            distributionAccountings.Add(distributionAccounting);
                        }

                        // Only the undertaking that absorbed the rounding gets the extra imbalance
                        // item. It reuses the same object that may already have been added above,
                        // so the list can hold it twice with the values from this block.
                        if (!contract.IsLight && underIndex == undert.UndertakingId)
                        {
                            var balanceSharedProportion = CalculateApuracaoImbalanceProportion(distribution, calculationParam);
                            if (balanceSharedProportion != 0)
                            {
                                var percentDist = distribution.DistributionCalculationsRelease
                                    .Where(a => a.Description == "Distribuição Base Auxiliar")
                                    .First().PercentValue;

                                valueDistributionByUndertaking = balanceSharedProportion * (Decimal)percentDist / 100;

                                distributionAccounting.CreditAccount = contractLineDistributionAccouting.AccountId;
                                distributionAccounting.TotalCredit = Math.Round(valueDistributionByUndertakingBaseOrigin * settingsValuePercentage, 2);
                                distributionAccounting.TotalDebit = Convert.ToDecimal(valueDistributionByUndertaking);
                                distributionAccounting.BaseValue = Math.Round(distributionRelease.BaseValue * settingsValuePercentage, 2);
                                distributionAccounting.OriginValue = valueDistributionByUndertakingBaseOrigin;
                                distributionAccounting.GrossValue = valueDistributionByUndertaking;
                                distributionAccounting.UndertakingId = undert.UndertakingId;
                                distributionAccounting.TransactionTypeId = (DistributionReleaseTypeEnum)distributionRelease.DistributionReleaseTypeId;

                                distributionAccounting.DistributionId = distribution.Id;
                                distributionAccounting.ContractId = contract.Id;
                                distributionAccounting.ContractLineId = contractLine.Id;
                                distributionAccounting.RentTypeId = contract.RentTypeId;
                                var codfuncImb = contract.Undertakings.Select(c => c.Undertaking.PrefixcontractLayout).First();
                                distributionAccounting.CodFunc = codfuncImb;
                                distributionAccounting.DocumentDate = distribution.ReferenceDate;

                                if (distributionReleaseFixedRent != null)
                                    distributionAccounting.CashIncome = distributionReleaseFixedRent.GrossValue;

                                if (distributionReleaseFinancialProfitOrLoss != null)
                                    distributionAccounting.GrossValue += Math.Round(distributionReleaseFinancialProfitOrLoss.GrossValue * settingsValuePercentage, 2);

                                if (distributionReleaseAccountingProfitOrLoss != null)
                                    distributionAccounting.GrossValue = distributionReleaseAccountingProfitOrLoss.GrossValue;

                                distributionAccounting.PredecerssorId = distribution.Id;
                                personalizeAccountingGenerationByCalc(distributionAccounting, contractLine, distribution, calculationParam, distribution.PredecessorType == 2 || undertakings.Count > 1);

                                distributionAccountings.Add(distributionAccounting);
                            }
                        }
                    }
                    else
                    {
                        personalizeAccountingGenerationByCalc(distributionAccounting, contractLine, distribution, calculationParam, distribution.PredecessorType == 2 || undertakings.Count > 1);
                        distributionAccountings.Add(distributionAccounting);
                    }
                }
            });

            return new Tuple<List<IDistributionAccounting>, List<DistributionCalculationPrejudice>>(distributionAccountings, listDistributionCalculationPrejudice);
        }
#endif
        #endregion
    }
}
