/*
 * Reads document import records together with their reasons and returns them as DTOs. Both queries
 * join each DocumentImport to its DocumentImportReason rows by import Id, filter the imports, and
 * cast integer columns to enums. One query filters by alternative number only. The other filters
 * by integration source, an optional alternative number, an optional status and a document-date
 * range. Each query is written as a lambda over a ContextoDoBanco and passed to the inherited Get,
 * so nothing is queried until Get calls that lambda.
 */
using ContractOne.Domain;
using ContractOne.Domain.Importations.DocumentImports;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Importations
{
    public class DocumentImportRepository : BaseRepository<DocumentImport>, IDocumentImportRepository
    {
        /// <summary>
        /// The constructor stores nothing itself and only forwards the connection control to the
        /// base repository.
        /// </summary>
        public DocumentImportRepository(Domain.IConnectionControl connectionControl) : base(connectionControl)
        {
            
        }


        /// <summary>
        /// Returns every import whose ContractOriginId equals alternativeNumber exactly, or an
        /// empty list when none match.
        /// </summary>
        public List<DocumentImportDto> GetByAlternativeNumber(string alternativeNumber)
        {
            Func<ContextoDoBanco, List<DocumentImportDto>> query = (db) =>
            {
                var docImports = db.GetTable<DocumentImport>();
                var reasons = db.GetTable<DocumentImportReason>();

                // GroupJoin keeps imports that have no reason rows, and those get an empty Reasons
                // list rather than being dropped. The status, source, doc-ref and reason-type
                // columns are cast to enums without a range check, so an unlisted integer becomes
                // an undefined enum value instead of an error.
                var result = docImports
                    .GroupJoin(reasons, docImport => docImport.Id, docReason => docReason.DocumentImportId, (docImport, reasonGroup) => new
                    {
                        docImport,
                        reasonGroup
                    })
                    .Where(x => x.docImport.ContractOriginId == alternativeNumber)
                    .Select(x => new DocumentImportDto
                    {
                        Id = x.docImport.Id,
                        DestDocId = x.docImport.DocEntry,
                        CompanyId = x.docImport.CompanyID,
                        CardCode = x.docImport.CardCode,
                        CardName = x.docImport.CardName,
                        AlternateNumber = x.docImport.ContractOriginId,
                        IntegrationSource = (IntegrationSourceEnum)x.docImport.IntegrationSource,
                        StatusImport = (ImportStatusEnum)x.docImport.StatusImportId,
                        DocRefType = (DocRefTypeEnum)x.docImport.DocRefTypeId,
                        Reasons = x.reasonGroup.Select(r => new DocumentImportReasonDto
                        {
                            Id = r.Id,
                            DateCreate = r.DateCreate,
                            DocumentImportId = r.DocumentImportId,
                            Message = r.Message,
                            ReasonType = (ReasonTypeEnum)r.ReasonType,
                        }).ToList()
                    }).ToList();

                return result;
            };

            // The lambda is only handed over here, so any query exception surfaces inside Get.
            return Get(query);
        }


        /// <summary>
        /// Every condition is combined with AND, and a filter part is skipped when it is empty or
        /// has no value. For example, an empty AlternativeNumber with a null Status returns all
        /// imports of integrationSourceEnum whose DocDate falls between StartDate and EndDate. Both
        /// date bounds are inclusive.
        /// </summary>
        public List<DocumentImportDto> GetDocumentImportByFilter(DocumentImportFilter filter, IntegrationSourceEnum integrationSourceEnum)
        {
            // The projection is the same as in GetByAlternativeNumber, so a change to the DTO
            // shape must be made in both places.
            Func<ContextoDoBanco, List<DocumentImportDto>> query = (db) =>
            {
                var docImports = db.GetTable<DocumentImport>();
                var reasons = db.GetTable<DocumentImportReason>();

                // aplicar filtro
                var result = docImports
                    .GroupJoin(reasons, docImport => docImport.Id, docReason => docReason.DocumentImportId, (docImport, reasonGroup) => new
                    {
                        docImport,
                        reasonGroup
                    })
                    .Where(x => x.docImport.IntegrationSource == (int)integrationSourceEnum &&
                            (string.IsNullOrEmpty(filter.AlternativeNumber) || x.docImport.ContractOriginId == filter.AlternativeNumber) &&
                            (!filter.Status.HasValue || x.docImport.StatusImportId == (int)filter.Status.Value) &&
                            x.docImport.DocDate >= filter.StartDate && x.docImport.DocDate <= filter.EndDate)
                    .Select(x => new DocumentImportDto
                    {
                        Id = x.docImport.Id,
                        DestDocId = x.docImport.DocEntry,
                        CompanyId = x.docImport.CompanyID,
                        CardCode = x.docImport.CardCode,
                        CardName = x.docImport.CardName,
                        AlternateNumber = x.docImport.ContractOriginId,
                        IntegrationSource = (IntegrationSourceEnum)x.docImport.IntegrationSource,
                        StatusImport = (ImportStatusEnum)x.docImport.StatusImportId,
                        DocRefType = (DocRefTypeEnum)x.docImport.DocRefTypeId,
                        Reasons = x.reasonGroup.Select(r => new DocumentImportReasonDto
                        {
                            Id = r.Id,
                            DateCreate = r.DateCreate,
                            DocumentImportId = r.DocumentImportId,
                            Message = r.Message,
                            ReasonType = (ReasonTypeEnum)r.ReasonType,
                        }).ToList()
                    }).ToList();


                return result;
            
            };

            // As above, Get decides when and on which context the filtered query runs.
            return Get(query);
        }



        /// <summary>
        /// The override is left empty, so this repository adds no fluent mapping of its own.
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            
        }
    }
}
