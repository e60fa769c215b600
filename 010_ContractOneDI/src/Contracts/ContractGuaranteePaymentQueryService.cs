/*
 * Builds the queries behind the guarantee payment approval list. GetByFilter selects payments (T0)
 * joined to their contract (T1), adds the contract columns from GetGuaranteeJoinFields, applies
 * one condition for each filter value that is set, and sorts by Id descending. When a user name is
 * given, GetGuaranteePaymentAppSeqByUserName finds the pending approval steps whose sequence lists
 * that user's approval codes. Those steps narrow the result when pending approvals are requested.
 */
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.DI.Factory;
using Obberel.DI;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts
{
    public class ContractGuaranteePaymentQueryService
    {
        /// <summary>
        /// Returns a DataTable rather than entities. Each filter is skipped at its neutral value:
        /// StatusId equal to None, ContractId or CompanyId of zero or less, and PrjCode or
        /// SerchValue null or empty.
        /// </summary>
        public static System.Data.DataTable GetByFilter(FiltersContractApproval filter, string userName)
        {
            ContractGuaranteePayment contractGuaranteePayment = DBContractOne.CreateObject<ContractGuaranteePayment>();
            TableQuery _query = new TableQuery(contractGuaranteePayment, true, "T0");

            Contract contract = DBContractOne.CreateObject<Contract>();
            TableQuery contractQuery = new TableQuery(contract, false, "T1");

            _query.Fields.AddRange(GetGuaranteeJoinFields());
            // Joins each payment to its contract on payment ContractId equal to contract Id, so
            // contract columns can be filtered and selected.
            _query.Joins.Add(new Join(contractQuery, new WhereCollection(new QueryParam(contractGuaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.ContractId]) { Value1Column = new QueryParam(contract.Collumns[Contract.FieldsName.Id]) })));
            
            // The classification restriction applies only when both flags are on. It then adds a
            // join on the contract that is limited by userName.
            if (filter.RestrictApprovalByClassification && filter.RestrictGuaranteeByClassification)
                filter.ClassificationService.AddJoinRestrictAccessByClassification(_query, contract, userName);

            if (filter.StatusId != (int)ContractStatusEnum.None)
                _query.Where.Add(new QueryParam(contractGuaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.StatusId], eCondition.EqualTo, filter.StatusId));

            if (filter.ContractId > 0)
                _query.Where.Add(new QueryParam(contractGuaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.ContractId], eCondition.EqualTo, filter.ContractId));

            if (filter.CompanyId > 0)
                _query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.CompanyId], eCondition.EqualTo, filter.CompanyId));

            // PrjCode is compared against the contract's ProjectId column.
            if (!string.IsNullOrEmpty(filter.PrjCode))
                _query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId], eCondition.EqualTo, filter.PrjCode));

            // The search text is matched with EqualTo on AlternativeNumber and with Like on card
            // code, card name and comments. These four conditions are grouped in one collection
            // that is added to Wheres alongside the other filters.
            if (!string.IsNullOrEmpty(filter.SerchValue))
            {
                WhereCollection _joinWhere = new WhereCollection();
                _joinWhere.Relation = eRelationship.Or;

                _joinWhere.Add(new QueryParam(contractGuaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.AlternativeNumber], eCondition.EqualTo, filter.SerchValue));
                _joinWhere.Add(new QueryParam(contractGuaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.CardCode], eCondition.Like, filter.SerchValue));
                _joinWhere.Add(new QueryParam(contractGuaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.CardName], eCondition.Like, filter.SerchValue));
                _joinWhere.Add(new QueryParam(contractGuaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.Comments], eCondition.Like, filter.SerchValue));
                _joinWhere.ForEach(c => c.Relationship = eRelationship.And);
                _query.Wheres.Add(_joinWhere);
            }

            // A null or empty userName skips the approver lookup, so every payment matching the
            // other filters is returned.
            if (Verify.IsNullOrEmpty(userName) == false)
            {
                IApprovalSubstituteService approvalSubstituteService = new ApprovalSubstituteService();
                // The codes returned by the substitute service for the GuaranteePayment place are
                // the names matched against sequence users.
                List<string> _users = approvalSubstituteService.GetUserApprovalCodes(ApprovalPlaceEnum.GuaranteePayment, userName);
                List<ContractGuaranteePaymentApprovalSequence> _approvalSequencies = GetGuaranteePaymentAppSeqByUserName(_users);
                // Holds one id per pending step, so a payment can be listed more than once; the In
                // condition still matches it once.
                List<int> _contractGuaranteeId = _approvalSequencies.Select(c => c.ContractGuaranteePaymentId).ToList();

                // Restricts to those payments only when listing pending approvals. If the user has
                // no pending steps the list is empty, so no payment is returned.
                if (filter.StatusId == (int)ContractStatusEnum.PendingApproval)
                {
                    WhereCollection _joinWhere = new WhereCollection();
                    _joinWhere.Add(new QueryParam(contractGuaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.Id], eCondition.In, _contractGuaranteeId));
                    _query.Wheres.Add(_joinWhere);
                }
            }

            _query.OrderBy.Add(new OrderBy(new QueryParam(contractGuaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.Id]), eOrder.Descendent));
            
            return contractGuaranteePayment.GetData(_query);
        }

        /// <summary>
        /// Returns six contract columns: CompanyId and the five OcrCode fields. GetByFilter appends
        /// them to its select list. The list is cleared first, so no payment columns are included
        /// in what is returned.
        /// </summary>
        public static TableAdapterFieldCollection GetGuaranteeJoinFields()
        {
            var contractGuaranteePayment = DBContractOne.CreateObject<ContractGuaranteePayment>();
            var contractGuaranteeQuery = new TableQuery(contractGuaranteePayment, true, "T0");

            var contract = DBContractOne.CreateObject<Contract>();
            var contractQuery = new TableQuery(contract, false, "T1");

            contractGuaranteeQuery.Fields.Clear();
            contractGuaranteeQuery.Fields.Add(contract.Collumns[Contract.FieldsName.CompanyId]);
            contractGuaranteeQuery.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode]);
            contractGuaranteeQuery.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode2]);
            contractGuaranteeQuery.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode3]);
            contractGuaranteeQuery.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode4]);
            contractGuaranteeQuery.Fields.Add(contract.Collumns[Contract.FieldsName.OcrCode5]);

            return contractGuaranteeQuery.Fields;
        }

        /// <summary>
        /// Joins steps (T0) to their approval sequence (T1), then the sequence to its users (T2) on
        /// Id equal to SequenceId. It keeps the steps still pending whose sequence lists any of the
        /// given names.
        /// </summary>
        public static List<ContractGuaranteePaymentApprovalSequence> GetGuaranteePaymentAppSeqByUserName(List<string> userNames)
        {
            var contractGuaranteePaymentApprovalSequence = DBContractOne.CreateObject<ContractGuaranteePaymentApprovalSequence>();
            var approvalSequence = DBContractOne.CreateObject<ApprovalSequence>();
            var approvalSequenceUser = DBContractOne.CreateObject<ApprovalSequenceUser>();

            var query = new TableQuery(contractGuaranteePaymentApprovalSequence, true, "T0");

            TableQuery approvalSequenceQuery = new TableQuery(approvalSequence, false, "T1");

            query.Joins.Add(new Join(approvalSequenceQuery, new WhereCollection(new QueryParam(contractGuaranteePaymentApprovalSequence.Collumns[ContractGuaranteePaymentApprovalSequence.FieldsName.ApprovalSequenceId])
            {
                Value1Column = new QueryParam(approvalSequence.Collumns[ApprovalSequence.FieldsName.Id])
            })));

            TableQuery approvalSequenceUserQuery = new TableQuery(approvalSequenceUser, false, "T2");
            query.Joins.Add(new Join(approvalSequenceUserQuery, new WhereCollection(new QueryParam(approvalSequence.Collumns[ApprovalSequence.FieldsName.Id])
            {
                Value1Column = new QueryParam(approvalSequenceUser.Collumns[ApprovalSequenceUser.FieldsName.SequenceId])
            })));

            query.Where.Add(new QueryParam(approvalSequenceUser.Collumns[ApprovalSequenceUser.FieldsName.UserName], eCondition.In, userNames));

            // Approved, disapproved and canceled steps are excluded, so only steps still awaiting
            // action are returned.
            query.Where.Add(new QueryParam(contractGuaranteePaymentApprovalSequence.Collumns[ContractGuaranteePaymentApprovalSequence.FieldsName.StatusId], ContractStatusEnum.PendingApproval));

            List<ContractGuaranteePaymentApprovalSequence> _result = contractGuaranteePaymentApprovalSequence.FillCollection<ContractGuaranteePaymentApprovalSequence>(query);

            return _result;
        }
    }
}
