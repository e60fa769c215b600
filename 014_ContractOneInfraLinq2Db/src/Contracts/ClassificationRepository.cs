/*
 * Reads classification data for the currently logged company. It can fetch one classification by
 * id, or fetch the future-delivery invoice and sales-order flags of the classification that a
 * given contract points to. Both reads pass the company database from the injected logged-company
 * object to the base repository helpers.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Contracts;

public class ClassificationRepository : BaseRepository<Classification>, IClassificationRepository
{
    /// <summary>
    /// Supplies CompanyDb on each call, so the queries follow whichever company this object reports
    /// at that moment.
    /// </summary>
    private readonly ILoggedCompany _loggedCompany;
    
    public ClassificationRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany) : base(transactionControl,
        mappingCache)
    {
        _loggedCompany = loggedCompany;
    }
    
    public Classification? Get(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, ClassificationFilter.GetById(id));
    }

    public ClassificationAllowFutureDeliveyInvoiceDTO? GetClassificationFutureDeliveyInvoiceDTO(int contractId)
    {
       // The query is an inner join on Contract.ClassificationId. For example, contract 7 pointing
       // at classification 3 yields classification 3's id and flags. An unknown contract, or one
       // without a matching classification, gives null through FirstOrDefault.
       return Execute(_loggedCompany.CompanyDb, db => (
                from classification in GetTable<Classification>(db)
                join contract in GetTable<Contract>(db) on classification.Id equals contract.ClassificationId
                where contract.Id == contractId
                select new ClassificationAllowFutureDeliveyInvoiceDTO
                {
                    ClassificationId = classification.Id,
                    AllowFutureDeliveyInvoice = classification.AllowFutureDeliveyInvoice,
                    NotCreateSalesOrder = classification.NotCreateSalesOrder
                }
            ).FirstOrDefault());
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
        
    }
}
