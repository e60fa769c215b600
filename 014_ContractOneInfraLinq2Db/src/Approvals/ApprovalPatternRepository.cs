/*
 * Keeps approval patterns in the logged-in company's database. Besides insert, update and removal,
 * callers can step through patterns by id, find the one in force for a place, and test criterion
 * text against IV_C1_RequestPurchase rows.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using ContractOne.Domain.Extensions;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Approvals;

/// <summary>
/// Repository for approval patterns in the logged company's database: inserts them, reads one by
/// id and finds the one in force for a place.
/// </summary>
public class ApprovalPatternRepository(
    ITransactionControl transactionControl,
    IMappingCache mappingCache,
    ILoggedCompany loggedCompany
)
    : BaseRepository<ApprovalPattern>(transactionControl, mappingCache), IApprovalPatternRepository
{
    private readonly ILoggedCompany _loggedCompany = loggedCompany;


    public void Add(ApprovalPattern approvalPattern)
    {
        Add(_loggedCompany.CompanyDb, approvalPattern);
    }

    public ApprovalPattern GetById(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
    }

    public ApprovalPattern GetEffectivePattern(int placeId)
    {
        // Taken once before the query, so the comparison uses the clock of the machine running
        // this code, not the database server's.
        var effectiveDate = DateTime.Now;

        // Picks the latest pattern already in force. With patterns for the place effective 10 days
        // ago, 2 days ago and tomorrow, the one from 2 days ago is returned; if none is in force
        // yet, the default value is returned.
        return Execute(_loggedCompany.CompanyDb, db => GetTable(db)
            .Where(ap => ap.PlaceId == placeId && ap.EffectiveDate <= effectiveDate)
            .OrderByDescending(ap => ap.EffectiveDate)
            .FirstOrDefault());
    }

    public List<ApprovalPattern> GetAll()
    {
        return GetAll(_loggedCompany.CompanyDb);
    }

    public ApprovalPattern First()
    {
        return Execute(_loggedCompany.CompanyDb, db => GetTable(db).OrderBy(ap => ap.Id).FirstOrDefault());
    }

    public ApprovalPattern Last()
    {
        return Execute(_loggedCompany.CompanyDb, db => GetTable(db).OrderByDescending(ap => ap.Id).FirstOrDefault());
    }

    public ApprovalPattern Next(int id)
    {
        // Next and Previous move to the nearest id above or below the given one, so gaps in ids
        // are skipped. Past either end they return the default value.
        return Execute(_loggedCompany.CompanyDb, db => GetTable(db).Where(ap => ap.Id > id).OrderBy(ap => ap.Id).FirstOrDefault());
    }

    public ApprovalPattern Previous(int id)
    {
        return Execute(_loggedCompany.CompanyDb, db => GetTable(db).Where(ap => ap.Id < id).OrderByDescending(ap => ap.Id).FirstOrDefault());
    }

    public void Update(ApprovalPattern approvalPattern)
    {
        Update(_loggedCompany.CompanyDb, approvalPattern);
    }

    public void remove(ApprovalPattern approvalPattern)
    {
        Remove(_loggedCompany.CompanyDb, approvalPattern);
    }

    /// <summary>
    /// The criterion is the query text the user writes for the pattern; it is run as it is
    /// (its @ marks dropped), so a faulty one throws.
    /// </summary>
    public void ValidateQuery(string criterion)
    {
        var query = ("SELECT COUNT(*) FROM [IV_C1_RequestPurchase] WHERE " + criterion.Replace('@', ' ')).ToSQLAnsi();

        // The count is thrown away; the call only checks that the database accepts and runs the
        // criterion.
        Execute(_loggedCompany.CompanyDb, db => db.Query<int>(query).FirstOrDefault());
    }

    public bool ValidateDocumentQuery(string criterion, int documentId)
    {
        // The criterion is wrapped in parentheses so an OR inside it cannot get around the id
        // check, and the document id is sent as a parameter.
        var query = ("SELECT COUNT(*) FROM [IV_C1_RequestPurchase] WHERE (" + criterion.Replace('@', ' ') + ") AND [Id] = @DocumentId").ToSQLAnsi();

        // COUNT(*) yields a single row, so the result is true exactly when the document matches
        // the criterion.
        return Execute(_loggedCompany.CompanyDb, db =>
            db.Query<int>(query, new DataParameter("DocumentId", documentId)).FirstOrDefault() > 0);
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
