/*
 * Draft support for installments: table snapshots, filling a DraftInstallment from a billing
 * Installment, and its field list.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using System.Collections.Generic;
using DocumentTable = DraftDocuments.Documents.TableSnap;

namespace ContractOne.DI.Contracts.Drafts.Interfaces
{
    public interface IDraftInstallmentService
    {
        DocumentTable CreateTableSnap();
        DocumentTable CreateTableSnap(object document);
        void FillDraftInstallment(DraftInstallment draft, Installment installment);
        List<KeyValuePair<string, string>> GetFieldsInstallment();
    }
}
