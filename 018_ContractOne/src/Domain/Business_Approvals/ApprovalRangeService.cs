/*
 * Runs an approval range's stored query for one document and requires a 0 or 1 answer. The query
 * text has the document id put in place of the DocumentId placeholder and goes to the repository
 * through ExecuteConsult. The result comes back with that final text attached. GetQueryValue and
 * the range overload of ExecuteQuery add the 0/1 check on top; the string overload does not.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Services.Approvals;
using LinqToDB;
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.Business_Approvals
{
    public class ApprovalRangeService : IApprovalRangeService
    {
        private readonly IApprovalRangeRepository _approvalRangeRepository;
        public ApprovalRangeService(
            IApprovalRangeRepository approvalRangeRepository
            )
        {
            _approvalRangeRepository = approvalRangeRepository;
        }

        public List<ApprovalRangeType> GetTypes()
        {
            var types = _approvalRangeRepository.GetAllTypes();
            return types;
        }

        /// <summary>
        /// Returns only the Result field, so callers get 0 or 1; a null result or any other value
        /// has already thrown.
        /// </summary>
        public int GetQueryValue(ApprovalPatternRangeQueryColumn queryColumn, ApprovalRange range)
        {
            var resultQuery = ExecuteQuery(queryColumn, range);
            return resultQuery.Result;
        }

        public ApprovalPatternRangeQueryResult ExecuteQuery(ApprovalPatternRangeQueryColumn queryColumn, ApprovalRange range)
        {
            var resultOfQuery = ExecuteQuery(queryColumn, range.Query);
            ValidQueryResult(resultOfQuery);
            return resultOfQuery;
        }

        /// <summary>
        /// Null means the query gave no result. Any value other than 0 or 1, such as 2 or -1, is
        /// rejected.
        /// </summary>
        public void ValidQueryResult(ApprovalPatternRangeQueryResult queryResult)
        {
            if (queryResult == null)
                throw new Exception(MessageService.Message(MessageSystem.InvalidApprovalQuery));

            if (queryResult.Result != 0 && queryResult.Result != 1)
                throw new Exception(MessageService.Message(MessageSystem.QueryResultMustBe));
        }

        public ApprovalPatternRangeQueryResult ExecuteQuery(ApprovalPatternRangeQueryColumn queryColumn, string query)
        {
            try
            {
                // Every occurrence of the placeholder becomes the document id as text, e.g.
                // document 57 turns each placeholder into 57; QueryFinal keeps that text on the
                // result.
                var queryFinal = query.Replace(ApprovalPatternRangeQueryColumn.QueryColumns.DocumentId, queryColumn.DocumentId.To<string>());
                var resultOfQuery = _approvalRangeRepository.ExecuteConsult(queryFinal);
                resultOfQuery.QueryFinal = queryFinal;
                return resultOfQuery;
            }
            catch (LinqToDBException e)
            {
                // Only LinqToDB failures are rewrapped, with the database message passed into the
                // system message; other exceptions pass through unchanged.
                throw new Exception(MessageService.Message(MessageSystem.ErrorTryingRunQuery, e.Message));
            }
        }
    }
}
