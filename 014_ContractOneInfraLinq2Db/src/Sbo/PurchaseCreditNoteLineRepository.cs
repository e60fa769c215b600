/*
 * Checks the logged company's database for purchase credit note lines based on a given purchase
 * invoice.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.PurchaseCreditNotes;
using ContractOne.Infra.Linq2Db.Databases;

namespace ContractOne.Infra.Linq2Db.Sbo;

public class PurchaseCreditNoteLineRepository : BaseRepository<PurchaseCreditNoteLine>, IPurchaseCreditNoteLineRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public PurchaseCreditNoteLineRepository(
        ITransactionControl transactionControl,
        IMappingCache mappingCache,
        ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    /// <summary>
    /// True when any credit note line has BaseEntry equal to invoiceDocEntry and BaseType equal to
    /// the DI API purchase invoice object type; both are checked because the same entry number can
    /// belong to documents of other types.
    /// </summary>
    public bool ExistDevolution(int invoiceDocEntry)
    {
        return Execute(_loggedCompany.CompanyDb, db => GetTable<PurchaseCreditNoteLine>(db)
                .Any(c => c.BaseEntry == invoiceDocEntry && c.BaseType == (int)SAPbobsCOM.BoObjectTypes.oPurchaseInvoices));
    }

    protected override void DefineStructure(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
    {
        //No action necessary. This class already has the mapping defined.
    }
}
