/*
 * Stores and queries document attachment records through LinqToDB, passing each call to the base
 * repository. GetAll filters attachments by additive document id. GetByAdditiveDocumentId filters
 * on the same id but inner-joins to the archive table, so it returns only attachments whose
 * archive row exists, and only their file name, extension and archive id. DefineMappingScheme maps
 * both the attachment entity and Archive to prefixed table names.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Helper;
using ContractOne.Infra.Archives;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Contracts.ContractAdditives
{
    public class ContractAdditiveDocumentAttachRepository : BaseRepository<ContractAdditiveDocumentAttach>, IContractAdditiveDocumentAttachRepository
    {
        public ContractAdditiveDocumentAttachRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(ContractAdditiveDocumentAttach contractAdditive)
            => Add(contractAdditive, null);

        /// <summary>
        /// Returns every attachment row with the given additive document id, with all fields filled
        /// and no check against archives.
        /// </summary>
        public List<ContractAdditiveDocumentAttach> GetAll(int AdditiveDocumentId)
            => GetListBy(x => x.AdditiveDocumentId == AdditiveDocumentId);

        public ContractAdditiveDocumentAttach GetByKey(int id)
                        => GetRecordBy(x => x.Id == id);

        public void Remove(ContractAdditiveDocumentAttach contractAdditive)
            => Remove(null, contractAdditive);

        public void Update(ContractAdditiveDocumentAttach contractAdditive)
            => Update(contractAdditive, null);

        /// <summary>
        /// Because the join is inner, an attachment whose ArchiveId matches no archive row is
        /// dropped. For example, three attachments where one points at a deleted archive yield two
        /// results here but three from GetAll.
        /// </summary>
        public List<ContractAdditiveDocumentAttach> GetByAdditiveDocumentId(int additiveDocumentId)
        => Get(db =>
           (from contractAdditiveDocumentAttach in GetTable<ContractAdditiveDocumentAttach>(db)
           join archive in GetTable<Archive>(db) on contractAdditiveDocumentAttach.ArchiveId equals archive.Id
           where contractAdditiveDocumentAttach.AdditiveDocumentId == additiveDocumentId
           select new ContractAdditiveDocumentAttach
           {
               // Only name, extension and archive id are copied, so Id and AdditiveDocumentId in
               // each result stay 0.
               FileName = contractAdditiveDocumentAttach.FileName,
               ExtensionFile = contractAdditiveDocumentAttach.ExtensionFile,
               ArchiveId = contractAdditiveDocumentAttach.ArchiveId
           }).ToList());

        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {
            var contractAdditiveDocumentAttachModel = AddonHelper.AddonPrefix("ContractAdditiveDocumentAttach");

            fluentMappingBuilder
            .Entity<ContractAdditiveDocumentAttach>()
            .HasTableName(contractAdditiveDocumentAttachModel)
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id);

            var archiveModel = AddonHelper.AddonPrefix("Archive");

            // Archive is mapped with its in-memory file content properties left out, so those
            // properties are never read from or written to table columns.
            fluentMappingBuilder
            .Entity<Archive>()
            .HasTableName(archiveModel)
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id)
                .Ignore(x => x.FileBase64String)
                .Ignore(x => x.FileMemory);
        }
    }
}
