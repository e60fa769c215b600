using ContractOne.DI.Contracts.ContractDownPayments;
using ContractOne.DI.Contracts.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.ClassificationsUsers;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Contracts
{
    /// <summary>
    /// Service para o objeto de Adiantamento
    /// </summary>
    public class ContractDownPaymentService : IContractDownPaymentService
    {
        #region IoC

        /// <summary>
        /// Service de Origem da empresa
        /// </summary>
        private readonly ICompanySourceService _companySourceService;
        /// <summary>
        /// Repository para o objeto de Adiantamento
        /// </summary>
        private readonly IContractDownPaymentRepository _contractDownPaymentRepository;
        /// <summary>
        /// Service para o objeto de Classificações
        /// </summary>
        private readonly IClassificationService _classificationService;
        /// <summary>
        /// Service de Contrato
        /// </summary>
        private readonly IContractService _contractService;
        /// <summary>
        /// Construtor para adicionar os objetos de outras camadas
        /// </summary>
        /// <param name="companySourceService"> Service de Origem da empresa </param>
        /// <param name="contractDownPaymentRepository"> Repository para o objeto de Adiantamento </param>
        /// <param name="classificationService"> Service para o objeto de Classificações </param>
        /// <param name="contractService"> Service para o objeto de Contrato </param>
        public ContractDownPaymentService(ICompanySourceService companySourceService, IContractDownPaymentRepository contractDownPaymentRepository, IClassificationService classificationService, IContractService contractService)
        {
            _companySourceService = companySourceService;
            _contractDownPaymentRepository = contractDownPaymentRepository;
            _classificationService = classificationService;
            _contractService = contractService;
        }

        #endregion

        /// <summary>
        /// Service para adicionar um novo adiantamento
        /// </summary>
        /// <param name="downPayment"> Adiantamento </param>
        public void AddDownPayment(ContractDownPayment downPayment)
        {
            // Balance is checked before the user's classification rights, so a user without rights
            // on an over-balance advance gets the balance error first. Both checks throw, and
            // nothing is written when either fails.
            ValidDownPaymentGreaterThanBalance(downPayment);
            ValidClassificationUser(downPayment.ContractId);
            // Every new advance starts as not to be paid, whatever value the caller set.
            downPayment.IsToPay = false;
            _contractDownPaymentRepository.Add(downPayment);
        }

        /// <summary>
        /// Valida se o adiantamento ultrapassa o saldo do contrato
        /// </summary>
        /// <param name="downPayment"> Adiantamento </param>
        private void ValidDownPaymentGreaterThanBalance(ContractDownPayment downPayment)
        {
            if(IsDownPaymentGreaterThanBalance(downPayment))
                throw new Exception("Não há saldo disponível para novos adiantamentos. O somatório dos adiantamentos do contrato já comprometeu o saldo atual.".i18n());
        }

        /// <summary>
        /// Valida se o adiantamento ultrapassa o saldo do contrato e retorna "True" em caso afirmativo ou "False" em caso negativo.
        /// </summary>
        /// <param name="downPayment"> Adiantamento </param>
        public bool IsDownPaymentGreaterThanBalance(ContractDownPayment downPayment)
        {
            // The check counts the new advance on top of every advance already committed on the
            // contract, so the sum of all advances, not the new one alone, is compared to the
            // contract balance. Example: balance 1000, committed 700, new advance 300 gives 1000,
            // which passes here.
            Contract contract = _contractService.Get(downPayment.ContractId);
            decimal totalCommittedBalance = GetTotalCommittedDownPayments(downPayment.ContractId, contract.ContractTypeEnum);
            decimal balance = downPayment.DocTotal + totalCommittedBalance;

            // Strictly greater, so an advance that brings the total exactly to the balance is
            // allowed; the sibling method below uses >= for the same sum and rejects that case.
            return balance > contract.Balance;
        }

        /// <summary>
        /// Valida se o adiantamento atinge ou ultrapassa o saldo do contrato e retorna<br></br>
        /// "True" em caso afirmativo ou "False" em caso negativo
        /// </summary>
        /// <param name="downPayment"> Adiantamento </param>
        public bool IsDownPaymentGreaterOrEqualToBalance(ContractDownPayment downPayment)
        {
            Contract contract = _contractService.Get(downPayment.ContractId);
            decimal totalCommittedBalance = GetTotalCommittedDownPayments(downPayment.ContractId, contract.ContractTypeEnum);
            decimal balance = downPayment.DocTotal + totalCommittedBalance;

            // With the numbers above (1000 against 1000) this returns true while the strict check
            // returns false; callers pick the method by whether reaching the balance exactly
            // counts as full.
            return balance >= contract.Balance;
        }

        /// <summary>
        /// Método para buscar o somatório dos valores dos adiantamentos disponíveis do contrato que ainda não foram baixados
        /// </summary>
        /// <param name="contractId"> Id do Contrato </param>
        /// <param name="contractType"> Enumerador que representa o Tipo do Contrato </param>
        private decimal GetTotalCommittedDownPayments(int contractId, ContractTypeEnum contractType)
        {
            // The committed sum is read from the database of the current connection, so it only
            // covers advances in the company the session is logged into.
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            return _contractDownPaymentRepository.GetTotalCommittedBalance(companyDb, contractType, contractId);
        }
        /// <summary>
        /// Método que retorna uma listagem de Adiantamento
        /// </summary>
        /// <param name="pMeasurement">Parametro pMeasurement que é classe Measurement </param>
        /// <returns> Retorna uma lista dos Adiantamentos </returns>
        public List<ContractDownPayment> GetDownPayments(bool isByContract, Measurement pMeasurement)
        {
            string contractCardCode = _contractService.GetContractByKey(pMeasurement.ContractId).CardCode;
            var downPayments = new List<ContractDownPayment>();

            // When the measurement's card code matches the contract's, advances come from the
            // contract or the card code depending on isByContract; when it differs, only advances
            // linked to the measurement's card code are used and isByContract has no effect.
            if (contractCardCode == pMeasurement.CardCode)
                downPayments.AddRange(!isByContract ? GetAllDownPaysByCardCode(pMeasurement) : GetDownPaysByContract(pMeasurement));
            else
                downPayments.AddRange(GetDownPaymentsByMeasurementCardCode(pMeasurement));

            // Advances with company id 0 are kept for any company, so records without a company
            // are never filtered out here.
            return downPayments.Where(c => c.CompanyId == pMeasurement.CompanyId || c.CompanyId == 0).ToList();
        }

        public List<ContractDownPayment> GetDownPaymentsByMeasurementCardCode(Measurement pMeasurement)
        {
            eDocumentObjectType docObjType = ContractDownPaymentQueryService.GetDownPaymentDocObjTypeByContractType(pMeasurement.ContractId);
            List<ContractDownPaymentSboViewModel> contractDownPaymentsSboViewModel = _contractDownPaymentRepository.GetDownPaymentsByCardCode(pMeasurement, docObjType);
            var businessPlaceId = _companySourceService.GetCompanySourceInfo(pMeasurement.CompanyId);
            var downPayments = new List<ContractDownPayment>();

            foreach (ContractDownPaymentSboViewModel item in contractDownPaymentsSboViewModel)
            {
                ContractDownPayment downPayment = DBContractOne.CreateObject<ContractDownPayment>();
                var downPaymentLinked = _contractDownPaymentRepository.GetDownPaymentLinkedToDocumentByContractType(item.DocEntry, pMeasurement.ContractTypeEnum);

                // Documents with no advance linked for this contract type are skipped, so the list
                // only holds linked advances.
                if (downPaymentLinked is null)
                    continue;

                downPayments.Add(downPaymentLinked);
            }

            // Paid status is filled after the loop; DownPaymentIsPaid throws if any listed
            // document is missing, which fails the whole listing.
            downPayments.ForEach(c => c.IsPaid = DownPaymentIsPaid(c.DocEntry, docObjType));

            return downPayments;
        }

        /// <summary>
        /// Método que retorna todos os adiantamento (Disponiveis, adicionados ao contrato)
        /// </summary>
        /// <param name="pMeasurement"> Measurement que sera buscado </param>
        /// <returns> A lista de adiantamento </returns>
        public List<ContractDownPayment> GetAllDownPaysByCardCode(Measurement pMeasurement)
        {
            var businessPlaceId = _companySourceService.GetCompanySourceInfo(pMeasurement.CompanyId);
            eDocumentObjectType docObjType = ContractDownPaymentQueryService.GetDownPaymentDocObjTypeByContractType(pMeasurement.ContractId);

            var downPayments = new List<ContractDownPayment>();

            // Criado no build da história 92.782, temporariamente GetDownPaysByContract importar os adiantamentos disponiveis nos contratos e associa-los ao contrato dessa medição:
            // Ex.: o cardcode muda mas, no contrato tradicional, o adiantamento continua disponivel para o contrato.
            List<ContractDownPayment> downPaysByContract = GetDownPaysByContract(pMeasurement);

            List<ContractDownPaymentSboViewModel> contractDownPaymentsSboViewModel = _contractDownPaymentRepository.GetDownPaymentsByCardCode(pMeasurement, docObjType);

            foreach (var doc in contractDownPaymentsSboViewModel)
            {
                ContractDownPayment downPayment = DBContractOne.CreateObject<ContractDownPayment>();

                var downPaymentLinked = _contractDownPaymentRepository.GetDownPaymentLinkedToDocumentByContractType(doc.DocEntry, pMeasurement.ContractTypeEnum);

                downPayment.GroupCode = doc.GroupNum;
                downPayment.DocEntry = doc.DocEntry;
                // The foreign-currency total and paid sum are preferred; the local ones are used only
                // when the foreign total is zero.
                downPayment.DocTotal = doc.DocTotalFC == 0 ? doc.DocTotal : doc.DocTotalFC;
                downPayment.PaidSum = doc.DocTotalFC == 0 ? doc.PaidSum : doc.PaidSumFc;

                downPayment.UpdateBalance(pMeasurement.ContractTypeEnum, pMeasurement.Id);

                // A document already on the contract is re-pointed to this measurement's contract;
                // SingleOrDefault throws if the contract holds the same DocEntry twice.
                if (downPaysByContract.Exists(c => c.DocEntry == doc.DocEntry))
                {
                    downPayment.ContractId = pMeasurement.ContractId;
                    ContractDownPayment downPaysByContractInfo = downPaysByContract.Where(c => c.DocEntry == doc.DocEntry).SingleOrDefault();
                    downPayment.IsToPay = downPaysByContractInfo.IsToPay;
                    downPayment.CompanyId = downPaysByContractInfo.CompanyId;
                }
                else if (downPaymentLinked is not null)
                    downPayments.Add(downPaymentLinked);

                // A document already added as the linked advance above is not added again here;
                // otherwise it is added when measurement mode does not apply and the branch matches.
                if ((downPaymentLinked is null || downPaysByContract.Exists(c => c.DocEntry == doc.DocEntry)) && !_contractDownPaymentRepository.IsByMeasurementDownPayment(pMeasurement) && businessPlaceId.BusinessPlaceId == doc.BPLId)
                    downPayments.Add(downPayment);
            }

            downPayments.ForEach(c => c.IsPaid = DownPaymentIsPaid(c.DocEntry, docObjType));

            return downPayments;
        }

        /// <summary>
        /// Método que recebe um medição e atribui á lista de medição dessa medição
        /// </summary>
        /// <param name="pMeasurement"> Measurement a qual está adicionado </param>
        public List<ContractDownPayment> GetDownPaysByContract(Measurement pMeasurement)
        {
            Contract contract = _contractService.Get(pMeasurement.ContractId);
            eDocumentObjectType docObjType = ContractDownPaymentQueryService.GetDownPaymentDocObjTypeByContractType(contract.ContractTypeEnum);

            List<ContractDownPayment> downPayments = _contractDownPaymentRepository.GetAll(pMeasurement.ContractId);

            foreach (ContractDownPayment downPayment in downPayments)
            {
                downPayment.IsPaid = DownPaymentIsPaid(downPayment.DocEntry, docObjType);

                // The company id is compared as a decimal zero; records saved with company 0
                // inherit the contract's company before filtering.
                decimal companyIdZero = 0.0M;
                if (companyIdZero.Equals(downPayment.CompanyId))
                    downPayment.CompanyId = contract.CompanyId;
            }

            // The measurement's own document is excluded, and only fully paid advances are
            // returned.
            return downPayments.Where(c => c.DocEntry != pMeasurement.DocEntry && c.IsPaid == true).ToList();
        }

        public ContractDownPayment GetDownPaymentLinkedToDocumentByContractType(int docEntry, ContractTypeEnum contractType)
        {
            return _contractDownPaymentRepository.GetDownPaymentLinkedToDocumentByContractType(docEntry, contractType);
        }

        /// <summary>
        /// Método para validar os Adiantamentos de acordo com as configurações de acesso da classificação ao usuário
        /// </summary>
        /// <param name="contractId"> Id do contrato </param>
        public void ValidClassificationUser(int contractId)
        {
            ClassificationUserRestrictAccess classificationUserRestrictAccess = _classificationService.GetClassificationUserRestrictAccess();

            // The classification check runs only when restriction by classification is switched
            // on; otherwise any user may add or update advances.
            if (classificationUserRestrictAccess.RestrictDownPaymentByClassification)
            {
                int classificationId = _classificationService.GetClassificationIdByContractId(contractId);
                _classificationService.ValidateClassificationUser(classificationId, Connection.Instance.ConnectionParameter.UserName, @"adiantamentos");
            }
        }

        /// <summary>
        /// Metodo para verificar se o adiantamento está baixado
        /// </summary>
        /// <param name="docEntry"> Id do adiantamento </param>
        /// <param name="docObjType"> Tipo de adiantamento </param>
        /// <returns> True caso esteja baixado, false caso ainda não </returns>
        public bool DownPaymentIsPaid(int docEntry, eDocumentObjectType docObjType)
        {
            Document downPayment = new(Connection.Instance.ConnectionParameter.CompanyDb, docObjType);

            if (!_contractDownPaymentRepository.GetByKey(docEntry, downPayment))
                throw new Exception("Documento de adiantamento Nº {0} não encontrado".i18n(docEntry));

            // Paid means an exact match of paid sum and total; a partly paid or overpaid document
            // counts as not paid.
            return downPayment.PaidSum == downPayment.DocTotal;
        }

        /// <summary>
        /// Método para atualizar um Adiantamento
        /// </summary>
        /// <param name="downPayment"> Adiantamento a ser atulizado </param>
        public void UpdateDownPayment(ContractDownPayment downPayment)
        {
            // Updates check classification rights but not the balance, unlike AddDownPayment.
            ValidClassificationUser(downPayment.ContractId);
            _contractDownPaymentRepository.Update(downPayment);
        }

        public decimal GetBalance(ContractTypeEnum contractTypeEnum, int measurementIdToIgnore, int docEntry)
        {
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            return _contractDownPaymentRepository.GetBalance(companyDb, contractTypeEnum, measurementIdToIgnore, docEntry);
        }

    }
}
