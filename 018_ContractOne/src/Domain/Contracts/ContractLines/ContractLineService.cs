/*
 * Domain service for contract lines. It forwards persistence and balance queries to the repository
 * and loads a line's user-defined fields through the user-field service. Get is the only lookup
 * here that throws on a missing row; the sum and list calls return whatever the repository gives.
 */
using ContractOne.Common.Sbo;
using ContractOne.Domain.Contracts.ContractLines.Exceptions;
using ContractOne.Domain.Measurements.MeasurementLineGuaranteeds;
using ContractOne.Domain.UserFieldsDoc;
using System.Collections.Generic;
using DEnum = ContractOne.Domain.Contracts.ContractLines.Installments.InstallmentStatusEnum;

namespace ContractOne.Domain.Contracts.ContractLines
{
    public class ContractLineService : IContractLineService
    {
        private readonly IContractLineRepository _contractLineRepository;
        private readonly IUserFieldDService _userFieldDService;

        public ContractLineService(
            IContractLineRepository contractLineRepository,
            IUserFieldDService userFieldDService)
        {
            _contractLineRepository = contractLineRepository;
            _userFieldDService = userFieldDService;
        }

        /// <summary>
        /// Turns a null from the repository into ContractLineNotFoundException carrying the id, so
        /// callers never receive null.
        /// </summary>
        public ContractLine Get(int id)
        {
            var contractLine = _contractLineRepository.Get(id);

            if (contractLine == null)
                throw new ContractLineNotFoundException(id);

            return contractLine;
        }

        public void Add(ContractLine contractLine)
        {
            _contractLineRepository.Add(contractLine);
        }

        public void Update(ContractLine contractLine)
        {
            _contractLineRepository.Update(contractLine);
        }

        public decimal GetContractLinesSum(int contractId)
        {
            return _contractLineRepository.GetContractLinesSum(contractId);
        }

        public decimal GetInicialBalanceSumFromLines(int contractId)
        {
            return _contractLineRepository.GetInicialBalanceSumFromLines(contractId);
        }

        public decimal GetContractLineQuantityBalance(int contractLineId)
        {
            return _contractLineRepository.GetContractLineQuantityBalance(contractLineId);
        }

        public List<ContractLine> GetAllContractLinesLikendContract(int id)
            => _contractLineRepository.GetAllContractLinesLikendContract(id);

        /// <summary>
        /// Replaces rather than appends: the temp list is cleared before the fetched fields are
        /// added, so repeated calls leave only the latest fetch.
        /// </summary>
        public void FillUserFieldsTempInContractLine(ContractLine contractLine, eYesNo existOnSap)
        {
            var userFields = GetUserFieldsWithValue(contractLine.Id, existOnSap);
            contractLine.UserFieldsTemp.Clear();
            contractLine.UserFieldsTemp.AddRange(userFields);
        }

        /// <summary>
        /// Builds the lookup key from the "Id" key field with the line id, the Contract approval
        /// place and the Line document-line type. existOnSap is passed on to the user-field service
        /// unchanged.
        /// </summary>
        public List<UserFieldD> GetUserFieldsWithValue(int contractLineId, eYesNo existOnSap)
        {
            IUserFieldDWithValueParamsBuilder userFieldsWValuesBuilder = new UserFieldDWithValueParams.UserFieldDWithValueParamsBuilder();
            userFieldsWValuesBuilder
                .SetKeyFieldName("Id")
                .SetKeyValue(contractLineId)
                .SetPlace(Approvals.ApprovalPlaceEnum.Contract)
                .SetLineType(UserFieldDocumentLineTypeEnum.Line);

            return _userFieldDService.GetUserFieldsWithValue(userFieldsWValuesBuilder, existOnSap);
        }
    }
}
