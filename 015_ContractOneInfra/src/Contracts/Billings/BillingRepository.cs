using ContractOne.Common.Extentions;
using ContractOne.Domain;
using ContractOne.Domain.Contracts.Billings;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Contracts.Billings;

/// <summary>
/// Billing headers (lines are saved by BillingLineRepository), and the list of billings with the
/// ERP documents made from them, as the web API's billing screen asks for it.
/// </summary>
public class BillingRepository(IConnectionControl connectionControl) : BaseRepository<Billing>(connectionControl),
    IBillingRepository
{
    public Billing Get(int id) => GetRecordBy(x => x.Id == id);

    public void Add(Billing billing) => Add(billing, null);

    public void Update(Billing billing) => Update(billing, null);

    /// <summary>
    /// Billings added from the start of StartDate's day to the end of EndDate's day; contract and
    /// status narrow the list only when given. InvoiceDocEntry is the invoice the billing made.
    /// </summary>
    public List<BillingDocumentSboDto> GetBillingDtos(BillingFilter filter)
    {
        var startDate = filter.StartDate.Date;
        var endDate = filter.EndDate.LastHour();
        var statusId = (int?)filter.BillingStatus;

        return GetWithTable(table => table
            .Where(x => x.DateAdd >= startDate && x.DateAdd <= endDate)
            .Where(x => filter.ContractId == null || x.ContractId == filter.ContractId)
            .Where(x => statusId == null || x.BillingStatusId == statusId)
            .OrderBy(x => x.Id)
            .Select(x => new BillingDocumentSboDto
            {
                Id = x.Id,
                ContractId = x.ContractId,
                DateAdd = x.DateAdd,
                BillingStatus = (BillingStatusEnum)x.BillingStatusId,
                InvoiceDocEntry = x.DocEntry,
                SalesOrderDocEntry = x.SalesOrderDocEntry,
                FutureDeliveyInvoice = x.FutureDeliveyInvoice
            })
            .ToList());
    }

    /// <summary>
    /// Billing carries its own table attributes.
    /// </summary>
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    { }
}
