/*
 * Reads the attachments of a disagreement document. GetByDisagreementDocumentId joins the
 * attachment table with the Archive table on ArchiveId and projects the attachment columns into
 * new objects. Because of that join, DefineMappingScheme maps both entities to prefixed table
 * names with identity keys.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.Disagreement;
using ContractOne.Domain.Helper;
using ContractOne.Infra.Archives;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Contracts.Disagreements
{
    public class DisagreementDocumentAttachRepository : BaseRepository<DisagreementContractDocumentAttach>,
                                                        IDisagreementContractDocumentAttach
    {
        public DisagreementDocumentAttachRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public List<DisagreementContractDocumentAttach> GetByDisagreementDocumentId(int disagreementDocId)
        {
            // This is an inner join: attachments whose ArchiveId has no matching Archive row are
            // left out, and nothing from Archive is copied into the result.
            return Get(db => (from disagreementDocumentAttach in GetTable<DisagreementContractDocumentAttach>(db)
                              join archive in GetTable<Archive>(db)
                                on disagreementDocumentAttach.ArchiveId equals archive.Id
                              where disagreementDocumentAttach.DisagreementDocumentId == disagreementDocId
                              select new DisagreementContractDocumentAttach
                              {
                                  // Only these five properties are filled; any other property of
                                  // DisagreementContractDocumentAttach keeps its default value in
                                  // the returned objects.
                                  Id = disagreementDocumentAttach.Id,
                                  FileName = disagreementDocumentAttach.FileName,
                                  ExtensionFile = disagreementDocumentAttach.ExtensionFile,
                                  ArchiveId = disagreementDocumentAttach.ArchiveId,
                                  DisagreementDocumentId = disagreementDocumentAttach.DisagreementDocumentId
                              }
                              )
                              .ToList(), null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            var DisagreementDocAttachs = AddonHelper.AddonPrefix(nameof(DisagreementContractDocumentAttach));
            fluentMappingBuilder
                .Entity<DisagreementContractDocumentAttach>()
                .HasTableName(DisagreementDocAttachs)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);

            // Archive is mapped here because the join reads its table; FileBase64String and
            // FileMemory are ignored, so they are not treated as columns.
            var archive = AddonHelper.AddonPrefix(nameof(Archive));
            fluentMappingBuilder
                .Entity<Archive>()
                .HasTableName(archive)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.FileBase64String)
                .Ignore(x => x.FileMemory);
        }
    }
}
