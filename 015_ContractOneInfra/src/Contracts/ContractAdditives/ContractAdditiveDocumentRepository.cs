/*
 * Reads and writes amendment document rows through the shared BaseRepository, using the table
 * mapping declared in DefineMappingScheme. GetDocuments returns a trimmed projection of the rows
 * for one amendment. GetByContractAdditiveDocumentId returns the full mapped rows for the same
 * filter. Add, Remove and Update hand the entity to the base overloads.
 */
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using ContractOne.Domain;
using LinqToDB;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Contracts.ContractAdditives
{
    public class ContractAdditiveDocumentRepository : BaseRepository<ContractAdditiveDocument>, IContractAdditiveDocumentRepository
    {
        public ContractAdditiveDocumentRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        /// <summary>
        /// Filters on ContractAdditiveId, not on the document Id, so docId must hold an amendment
        /// id. It returns an empty list when no row matches.
        /// </summary>
        public List<ContractAdditiveDocument> GetDocuments(int docId)
        {
            return Get<List<ContractAdditiveDocument>>(db => (from contractAdditiveDocument in GetTable<ContractAdditiveDocument>(db)
                                                              where contractAdditiveDocument.ContractAdditiveId == docId
                                                              select new ContractAdditiveDocument
                                                              {
                                                                  Id = contractAdditiveDocument.Id,
                                                                  Description = contractAdditiveDocument.Description,
                                                                  NeedAttach = contractAdditiveDocument.NeedAttach,
                                                                  NeedAttachInTheLastMeasurement = contractAdditiveDocument.NeedAttachInTheLastMeasurement,
                                                                  ArchiveId = contractAdditiveDocument.ArchiveId,
                                                              }).ToList());
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            // AddonHelper.AddonPrefix builds the physical table name from the entity name, and
            // every query and write of this repository goes through that mapped name.
            var tableName = AddonHelper.AddonPrefix("ContractAdditiveDocument");

            // Id is both key and identity, so the database generates it on insert.
            fluentMappingBuilder
                .Entity<ContractAdditiveDocument>()
                .HasTableName(tableName)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);
        }

        public void Add(ContractAdditiveDocument measurementDocument)
        {
            Add(measurementDocument, null);
        }

        public List<ContractAdditiveDocument> GetByContractAdditiveDocumentId(int contractAdditiveId)
        {
            return GetListBy(x => x.ContractAdditiveId == contractAdditiveId);
        }

        public void Remove(ContractAdditiveDocument contractAdditiveDocument)
        {
            // The entity is the second argument of the base overload here, unlike in Add and
            // Update.
            Remove(null, contractAdditiveDocument);
        }

        public void Update(ContractAdditiveDocument contractAdditiveDocument)
        {
            Update(contractAdditiveDocument, null);
        }
    }
}
