/*
 * Handles drafts that go through approval. A LINQ query joins OWDD approval rows with ODRF drafts
 * to list one draft's approval requests, and CancelApprovalRequest withdraws a request through the
 * DI API. DefineMappingScheme binds those two table names to their entity types, and the query
 * depends on that binding.
 */
using ContractOne.Domain;
using ContractOne.Domain.Sbo;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using LinqToDB;
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.MarketingDocuments;

namespace ContractOne.Infra.Sbo
{
    public class DraftDocumentSboRepository : BaseRepository<Object>, IDraftDocumentSboRepository
    {
        private SboCompany _sboCompany;

        public DraftDocumentSboRepository(IConnectionControl connectionControl, SboCompany sboCompany) : base(connectionControl)
        {
            _sboCompany = sboCompany;
        }

        public List<DocumentsForconfirmation> GetDocConfirmationCode(int draftDocEntry, int objType)
        {
            return Get(db =>
            {
                var resOwdd = GetTable<DocumentsForconfirmation>(db);

                var resOdrf = GetTable<Draft>(db);

                // The inner join on DraftEntry = DocEntry is filtered by both draft entry and
                // object type, so a draft with no approval row yields an empty list. Each result
                // fills only WddCode, Status and ProcesStat; its other properties keep their
                // defaults.
                return
                    (from OWDD in resOwdd
                     join ODRF in resOdrf on OWDD.DraftEntry equals ODRF.DocEntry
                     where ODRF.DocEntry == draftDocEntry
                     && ODRF.ObjType == objType
                     select new DocumentsForconfirmation
                     {
                         WddCode = OWDD.WddCode,
                         Status = OWDD.Status,
                         ProcesStat = OWDD.ProcesStat
                     }).ToList();
            });
        }

        /// <summary>
        /// Withdraws the approval request through the DI API approval requests service, so the
        /// system applies its own cancellation rules; failures surface as exceptions.
        /// </summary>
        public void CancelApprovalRequest(int wddCode)
        {
            // The as casts yield null instead of throwing if the returned object has a different
            // type.
            var approvalRequestsService = _sboCompany.Company.GetCompanyService().GetBusinessService(SAPbobsCOM.ServiceTypes.ApprovalRequestsService) as SAPbobsCOM.ApprovalRequestsService;
            var approvalRequestParams = approvalRequestsService.GetDataInterface(SAPbobsCOM.ApprovalRequestsServiceDataInterfaces.arsApprovalRequestParams) as SAPbobsCOM.ApprovalRequestParams;
            // The code identifies the request, matching the WddCode values listed by
            // GetDocConfirmationCode.
            approvalRequestParams.Code = wddCode;
            approvalRequestsService.CancelApprovalRequest(approvalRequestParams);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            var owdd = "OWDD";
            fluentMappingBuilder.Entity<DocumentsForconfirmation>().HasTableName(owdd);

            var odrf = "ODRF";
            fluentMappingBuilder.Entity<Draft>().HasTableName(odrf);
        }

    }
}
