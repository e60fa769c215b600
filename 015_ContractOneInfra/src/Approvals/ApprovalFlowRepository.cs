/*
 * Reads approval flow rows, and in one case approval pattern rows, through the DBContractOne
 * table-adapter factory. Each method creates a fresh adapter and a TableQuery, adds equality
 * filters to its Where list, and fills typed objects from the result. No state is kept between
 * calls, so the methods can be called in any order. Four of the methods filter on the same fixed
 * place id 8, held in a local named comAprovacaoId.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.Repositories;
using ContractOne.DI.Factory;
using Obberel.DI;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Approvals
{
    public class ApprovalFlowRepository : IApprovalFlowRepository
    {
        /// <summary>
        /// Returns the first flow whose Id equals id, or null through FirstOrDefault when nothing
        /// matches.
        /// </summary>
        public ApprovalFlow Get(int id)
        {
            var tableAdapter = DBContractOne.CreateObject<ApprovalFlow>();
            var query = new TableQuery(tableAdapter, false);
            query.Where.Add(new QueryParam(tableAdapter.Collumns[ApprovalFlow.FieldsName.Id], id));
            return tableAdapter.FillCollection<ApprovalFlow>(query).FirstOrDefault();
        }

        /// <summary>
        /// True when at least one flow for this document has place id 8. It uses the same two
        /// filters as GetApprovalDisagreement, which returns that row instead of a flag.
        /// </summary>
        public bool ExistModelDisagreement(int docId)
        {
            var comAprovacaoId = 8;
            var tableAdapter = DBContractOne.CreateObject<ApprovalFlow>();
            var query = new TableQuery(tableAdapter, false);
            query.Where.Add(new QueryParam(tableAdapter.Collumns[ApprovalFlow.FieldsName.PlaceId], comAprovacaoId));
            query.Where.Add(new QueryParam(tableAdapter.Collumns[ApprovalFlow.FieldsName.DocId], docId));
            return tableAdapter.FillCollection<ApprovalFlow>(query).Any();
        }

        /// <summary>
        /// Narrows the place-8 and document filters further with status id 1
        /// (aguardandoApropacaoId) and returns the first match or null. No sequence id takes part
        /// in the filter.
        /// </summary>
        public ApprovalFlow GetBySequencId(int docId)
        {
            var comAprovacaoId = 8;
            var aguardandoApropacaoId = 1;
            var tableAdapter = DBContractOne.CreateObject<ApprovalFlow>();
            var query = new TableQuery(tableAdapter, false);
            query.Where.Add(new QueryParam(tableAdapter.Collumns[ApprovalFlow.FieldsName.PlaceId], comAprovacaoId));
            query.Where.Add(new QueryParam(tableAdapter.Collumns[ApprovalFlow.FieldsName.DocId], docId));
            query.Where.Add(new QueryParam(tableAdapter.Collumns[ApprovalFlow.FieldsName.StatusId], aguardandoApropacaoId));
            return tableAdapter.FillCollection<ApprovalFlow>(query).FirstOrDefault();
        }

        /// <summary>
        /// This overload takes no document and queries ApprovalPattern, not ApprovalFlow. It
        /// reports whether any pattern exists for place id 8.
        /// </summary>
        public bool ExistModelDisagreement()
        {
            var comAprovacaoId = 8;
            var tableAdapter = DBContractOne.CreateObject<ApprovalPattern>();
            var query = new TableQuery(tableAdapter, false);
            query.Where.Add(new QueryParam(tableAdapter.Collumns[ApprovalPattern.FieldsName.PlaceId], comAprovacaoId));
            return tableAdapter.FillCollection<ApprovalPattern>(query).Any();
        }

        /// <summary>
        /// Returns the first flow row that ExistModelDisagreement(docId) would count, or null when
        /// it would return false.
        /// </summary>
        public ApprovalFlow GetApprovalDisagreement(int docId)
        {
            var comAprovacaoId = 8;
            var tableAdapter = DBContractOne.CreateObject<ApprovalFlow>();
            var query = new TableQuery(tableAdapter, false);

            query.Where.Add(new QueryParam(tableAdapter.Collumns[ApprovalFlow.FieldsName.PlaceId], comAprovacaoId));
            query.Where.Add(new QueryParam(tableAdapter.Collumns[ApprovalFlow.FieldsName.DocId], docId));

            return tableAdapter.FillCollection<ApprovalFlow>(query).FirstOrDefault();
        }

        /// <summary>
        /// Runs synchronously and returns the whole filled list, filtered by document and by the
        /// place enum's numeric value.
        /// </summary>
        public List<ApprovalFlow> GetApprovalFlowsAsync(int docId, int lineId, ApprovalPlaceEnum place)
        {
            var tableAdapter = DBContractOne.CreateObject<ApprovalFlow>();
            var query = new TableQuery(tableAdapter, false);

            query.Where.Add(new QueryParam(tableAdapter.Collumns[ApprovalFlow.FieldsName.DocId], docId));
            query.Where.Add(new QueryParam(tableAdapter.Collumns[ApprovalFlow.FieldsName.PlaceId], (int)place));
            // The line filter is added only for a positive lineId. A lineId of 0 or a negative
            // value therefore returns every line of the document at that place.
            if (lineId > 0) query.Where.Add(new QueryParam(tableAdapter.Collumns[ApprovalFlow.FieldsName.DocLineId], lineId));
            
            return tableAdapter.FillCollection<ApprovalFlow>(query);
        }
    }
}
