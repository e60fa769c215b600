/*
 * Cancels the approval request linked to a draft document. CancelDraftDocument reads the draft's
 * confirmation rows through GetDocConfirmationCode, which joins OWDD to ODRF on the draft entry
 * and filters by entry and object type. It throws when no row matches. It cancels the request only
 * when the first row's status is "W". DefineMappingScheme binds the two entity types to those
 * table names so the query can reach them.
 */
using ContractOne.Domain.Sbo;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Sbo;

public partial class DraftDocumentSboService : BaseRepository<object>, IDraftDocumentSboRepository
{
    private SboCompany _sboCompany;

    public DraftDocumentSboService(Domain.IConnectionControl connectionControl, SboCompany sboCompany) : base(connectionControl)
    {
        _sboCompany = sboCompany;
    }

    public void CancelDraftDocument(int draftDocumentId, int objType)
    {
       // Only the first matching row is used; any further confirmation rows for the same draft are
       // ignored.
       var docConclusion = GetDocConfirmationCode(draftDocumentId, objType).FirstOrDefault();

        if (docConclusion is null)
        {
            throw new Exception($"Documento para confirmação vinculado ao rascunho [{draftDocumentId}] não encontrado");
        }

        // Any other status returns without cancelling and without raising an error.
        if (docConclusion.Status.Equals("W"))
        {
            CancelApprovalRequest(docConclusion.WddCode);
        }
    }

    private List<DocumentsForconfirmation> GetDocConfirmationCode(int draftDocEntry, int objType)
    {
        return Get(db =>
            {
                var documentsForConfirmationTable = GetTable<DocumentsForconfirmation>(db);
                var draftTable = GetTable<Draft>(db);

                // The object type check keeps a draft entry number from matching a draft of
                // another document kind.
                return (from OWDD in documentsForConfirmationTable
                        join ODRF in draftTable
                        on OWDD.DraftEntry equals ODRF.DocEntry
                        where ODRF.DocEntry == draftDocEntry &&
                        ODRF.ObjType == objType
                        select new DocumentsForconfirmation()
                        {
                            // Only these three columns are projected; other properties of the
                            // returned objects stay at their defaults.
                            WddCode = OWDD.WddCode,
                            Status = OWDD.Status,
                            ProcesStat = OWDD.ProcesStat
                        }
                      ).ToList();
            });
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        const string documentsForConfirmationTableName = "OWDD";
        // The table names set here are what GetTable resolves the query's entities to.
        fluentMappingBuilder.Entity<DocumentsForconfirmation>()
            .HasTableName(documentsForConfirmationTableName);

        const string draftTableName = "ODRF";
        fluentMappingBuilder.Entity<Draft>()
            .HasTableName(draftTableName);
    }
}
