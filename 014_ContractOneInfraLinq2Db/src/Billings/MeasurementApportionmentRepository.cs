/*
 * Reads and changes measurement apportionments in the logged-in company's database. It covers
 * lookups by id, contract, measurement or billing, a check for rows waiting release, and a guarded
 * status move to payment provisioned. It also finds the invoice tied to an apportionment through
 * its invoice lines. Each method passes the company database and a query lambda to the base
 * repository.
 */
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Linq2Db.Billings;

public class MeasurementApportionmentRepository(
    ITransactionControl transactionControl,
    IMappingCache mappingCache,
    ILoggedCompany loggedCompany
)
    : BaseRepository<MeasurementApportionment>(transactionControl, mappingCache),
        IMeasurementApportionmentRepository
{
    private readonly ILoggedCompany _loggedCompany = loggedCompany;

    public MeasurementApportionment? Get(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
    }

    public List<MeasurementApportionment> GetByIds(IEnumerable<int> ids)
    {
        return GetBy(_loggedCompany.CompanyDb, MeasurementApportionmentFilter.GetByIds(ids));
    }

    public List<MeasurementApportionment> GetByContractId(int contractId)
    {
        return GetBy(_loggedCompany.CompanyDb, x => x.ContractId == contractId);
    }

    public List<MeasurementApportionment> GetByMeasurementId(int measurementId)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // Ordered by id, unlike the contract and billing lookups, which leave row order to the
            // database.
            var query = GetTable<MeasurementApportionment>(db).Where(x => x.MeasurementId == measurementId)
                .OrderBy(x => x.Id);

            return query.ToList();
        });
    }

    public List<MeasurementApportionment> GetByIdsWithLines(IEnumerable<int> ids)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            var query = GetTable<MeasurementApportionment>(db)
                .LoadWith(msrApp => msrApp.Lines)
                .Where(MeasurementApportionmentFilter.GetByIds(ids));

            return query.ToList();
        });
    }

    public List<MeasurementApportionment> GetByBillingId(int billingId)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            var query = GetTable<MeasurementApportionment>(db).Where(c => c.BillingId == billingId);

            return query.ToList();
        });
    }

    public int GetInvoiceLinkedOnMeasurementApportionment(int measurementApportionmentId)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // Line and Document are both set up for the oInvoices object type before their tables
            // are taken, because the query below is built from those tables.
            Line.DefineMappingScheme(CreateMappingFromFluentMappingBuilder(_loggedCompany.CompanyDb, db), eDocObjectType.oInvoices);
            Document.DefineMappingScheme(CreateMappingFromFluentMappingBuilder(_loggedCompany.CompanyDb, db), eDocObjectType.oInvoices);

            var lines = db.GetTable<Line>();
            var documents = db.GetTable<Document>();

            var query =
                from line in lines
                join doc in documents on line.DocEntry equals doc.DocEntry
                where doc.Canceled == "N" && line.U_MsrApportmntId == measurementApportionmentId
                select line.DocEntry;

            // Only documents whose Canceled flag is "N" count. The DocEntry of a matching line is
            // returned, any one of them when several match, and 0 when none does.
            return query.FirstOrDefault();
        });
    }

    public bool ExistMeasurementApportionmentWaitingRelease(int measurementId)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            var query = db.GetTable<MeasurementApportionment>().Where(msrApp =>
                msrApp.MeasurementId == measurementId && msrApp.StatusId == (int)MeasurementApportionmentStatusEnum.WaitingRelease);

            // Any becomes an existence check: true when at least one apportionment of the
            // measurement still has WaitingRelease status.
            return query.Any();
        });
    }

    /// <summary>
    /// Conditional update: only a row still released for billing (BillingAllowed) moves to
    /// PaymentProvisioned, so a repeated or stale call changes nothing.
    /// </summary>
    public int UpdateToProvisionAllowedMeasurementApportionment(MeasurementApportionment measurementApportionment)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // The status check and both new values go into one UPDATE statement. A BillingAllowed
            // row returns 1 and takes the billing id; a second call then finds PaymentProvisioned
            // and returns 0.
            var query = GetTable<MeasurementApportionment>(db)
                .Where(x => x.Id == measurementApportionment.Id && x.StatusId == (int)MeasurementApportionmentStatusEnum.BillingAllowed)
                .Set(x => x.BillingId, measurementApportionment.BillingId)
                .Set(x => x.StatusId, (int)MeasurementApportionmentStatusEnum.PaymentProvisioned)
                .Update();
            
            // Number of rows updated; 0 means the apportionment was missing or no longer
            // released for billing.
            return query;
        });
    }

    public void Add(MeasurementApportionment measurementApportionment)
    {
        Add(_loggedCompany.CompanyDb, measurementApportionment);
    }

    public void Update(MeasurementApportionment measurementApportionment)
    {
        Update(_loggedCompany.CompanyDb, measurementApportionment);
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
