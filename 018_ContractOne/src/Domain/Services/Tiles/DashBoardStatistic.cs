/*
 * Four integer counters for dashboard tiles: contracts, documents awaiting approval, open purchase
 * requests and requests.
 */
namespace ContractOne.Domain.Services.Tiles;

public class DashBoardStatistic
{
    public int ContractsCount { get; set; }

    public int DocumentsPendingApprovalCount { get; set; }

    public int RequestPurchaseOpen { get; set; }

    public int RequestsCount { get; set; }
}
