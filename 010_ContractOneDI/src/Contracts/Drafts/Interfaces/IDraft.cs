/*
 * Builds a draft table either with no input or from an untyped document object; DocumentTable
 * aliases DraftDocuments.Documents.TableSnap.
 */
using ContractOne.DI.Contracts.Drafts;
using DocumentTable = DraftDocuments.Documents.TableSnap;

namespace ContractOne.DI.Contracts.Drafts.Interfaces
{
    public interface IDraft
    {
        DocumentTable CreateTableSnap();
        DocumentTable CreateTableSnap(object document);
    }
}
