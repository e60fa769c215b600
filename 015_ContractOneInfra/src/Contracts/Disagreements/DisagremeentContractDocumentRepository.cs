/*
 * Reads the documents of a disagreement contract and projects each matching row into a new
 * DisagreementContractDocument; the mapping points that entity at a prefixed table with an
 * identity Id.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Disagreement;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Contracts.Disagreements
{
    public class DisagremeentContractDocumentRepository : BaseRepository<DisagreementContractDocument>, IDisagreementContractDocument
    {
        public DisagremeentContractDocumentRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public List<DisagreementContractDocument> GetDisagreementsContractDocuments(int disagreementContractDocumentId)
        {
            // Rows are matched on DisagreementContractId, so the argument is a disagreement
            // contract id, whatever the parameter name suggests.
            return Get(db => (from disagreementContractDocument in GetTable<DisagreementContractDocument>(db)
                              where disagreementContractDocument.DisagreementContractId == disagreementContractDocumentId
                              select new DisagreementContractDocument
                              {
                                  // Only Id, Description and Comments are copied;
                                  // DisagreementContractId and any other property stay at their
                                  // defaults in the results.
                                  Id = disagreementContractDocument.Id,
                                  Description = disagreementContractDocument.Description,
                                  Comments = disagreementContractDocument.Comments,
                              }).ToList(), null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            // The table name is AddonHelper.AddonPrefix applied to "DisagreementContractDocument",
            // the same scheme used for the attachment table.
            var DisagreementDocTable = AddonHelper.AddonPrefix(nameof(DisagreementContractDocument));
            fluentMappingBuilder
                .Entity<DisagreementContractDocument>()
                .HasTableName(DisagreementDocTable)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);
        }
    }
}
